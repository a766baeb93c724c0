/*
 * Lazily created singleton that plays or stops the AudioSource on a scene object found by name,
 * skipping the call when the sound is already in the requested state.
 */
using UnityEngine;

public class SoundManager {
	
	private static SoundManager instance;
	
	private SoundManager(){}
	
	public static SoundManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SoundManager();
			}
			return instance;
		}
	}

	public void PlaySound(string pName)
	{
		if( !GameObject.Find (pName).audio.isPlaying )
		{
			GameObject.Find (pName).audio.Play();
		}
	}
	
	public void StopSound(string pName)
	{
		if( GameObject.Find (pName).audio.isPlaying )
		{
			GameObject.Find (pName).audio.Stop();
		}
	}
}
