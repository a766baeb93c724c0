/*
 * Bobs the object endlessly: at start it tweens the object 0.2 units below its starting position
 * over half a second with sine easing, then ping-pongs back and forth.
 */
using UnityEngine;

public class DownArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x,
		                                                              gameObject.transform.position.y - 0.2f,
		                                                              gameObject.transform.position.z),
		                                      "easeType", iTween.EaseType.easeOutSine, 
		                                      "time", 0.5f,
		                                      "loopType", iTween.LoopType.pingPong));
	}
}
