/*
 * Makes its object pulse endlessly from the start: it ping-pong scales the x scale to 0.05 below
 * its starting value over 0.2 seconds.
 */
using UnityEngine;

public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Egg4 and Egg5 also pulse in y, with the x scale as the base.
		if (this.gameObject.transform.name == "Egg4" || this.gameObject.transform.name == "Egg5") {
			iTween.ScaleTo (this.gameObject, iTween.Hash ("x", this.gameObject.transform.localScale.x - 0.05, "y", this.gameObject.transform.localScale.x - 0.05, "loopType", iTween.LoopType.pingPong, "time", 0.2f, "easeType", iTween.EaseType.linear));
		} else {
			iTween.ScaleTo (this.gameObject, iTween.Hash ("x", this.gameObject.transform.localScale.x - 0.05, "loopType", iTween.LoopType.pingPong, "time", 0.2f, "easeType", iTween.EaseType.linear));
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
