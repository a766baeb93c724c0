/*
 * On first run, when IS_FIRST_TIME is missing or false, saves level 1 as unlocked and levels 2 to
 * 4 as locked.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (!PlayerPrefsX.GetBool("IS_FIRST_TIME", false))
		{
			PlayerPrefsX.SetBool("IS_FIRST_TIME", true );
			PlayerPrefsX.SetBool("LEVEL_1_LOCKED", false );
			PlayerPrefsX.SetBool("LEVEL_2_LOCKED", true );
			PlayerPrefsX.SetBool("LEVEL_3_LOCKED", true );
			PlayerPrefsX.SetBool("LEVEL_4_LOCKED", true );
		}
	}
}
