/*
 * Tilts its object 3 degrees on z, then rocks it toward -3 and back endlessly.
 */
using UnityEngine;

public class BoatEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.gameObject.transform.Rotate (new Vector3(0,0,3));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", -3f, "loopType", iTween.LoopType.pingPong, "speed", 2f, "easeType", iTween.EaseType.linear));
	}
}
