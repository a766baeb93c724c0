/*
 * Keeps a single sound-controller object alive across scene loads. A later copy destroys itself in
 * Awake, so Instance stays the first one.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {

	private static BgSoundController instance = null;

	public static BgSoundController Instance
	{
		get {
			return instance;
		}
	}

	private void Awake()
	{
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad (this.gameObject);
		Debug.Log ("ON AWAKE SOUND CONTROLER");
	}
}
