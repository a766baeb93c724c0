/*
 * Pulses the object: it grows by 0.1 in x and y over half a second with elastic easing, then
 * shrinks back and repeats forever.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x", gameObject.transform.localScale.x + 0.1 ,
		                                       "y", gameObject.transform.localScale.y + 0.1,
		                                       "time", 0.5f,
		                                       "easetype", iTween.EaseType.easeOutElastic,
		                                       "loopType", iTween.LoopType.pingPong));
	}
}
