/*
 * Spins the object endlessly about z, rotating linearly toward -1080 degrees at speed 45.
 */
using UnityEngine;
 
public class LoopRotate : MonoBehaviour {

	void Start () {
		gameObject.transform.Rotate(new Vector3(0,0,0));
		
		iTween.RotateTo(gameObject, iTween.Hash("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));
 
	}
	
	void Update () 
	{
	}
}
