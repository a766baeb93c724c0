/*
 * Rotates the object about a named axis with iTween after a half-second delay, then removes this
 * component once the rotation time has passed. The static isSlideEffectDone flag is false from the
 * start of the coroutine until the rotateDone callback runs, so other code can wait for the slide
 * to end.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {

	static public bool isSlideEffectDone = true;

	float angle, time, speed;
	string axis;

	public SlideEffect(float angle, float time, float speed, string axis){
		this.angle = angle;
		this.time = time;
		this.axis = axis;
		this.speed = speed;
	}

	// Use this for initialization
	void Start () {
	}

	IEnumerator slideEffect(float angle, float time, float speed, string axis) {
		isSlideEffectDone = false;
		yield return new WaitForSeconds(0.5f); 

		iTween.RotateTo(gameObject, iTween.Hash(axis, angle, 
		                                        "time", time,
		                                        "speed", speed,
		                                        "onComplete", "rotateDone",
		                                        "onCompleteTarget", gameObject));

		// Waiting the full tween time before destroying keeps the component alive through the
		// rotation.
		yield return new WaitForSeconds(time); 

		Destroy (gameObject.GetComponent<SlideEffect> ());
	}

	public static void rotateDone() {
		isSlideEffectDone = true;
	}

	~ SlideEffect() {
		angle = 0;
		speed = 0;
		time = 0;
		axis = null;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
