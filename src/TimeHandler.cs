using UnityEngine;

public class TimeHandler : MonoBehaviour {

	private tk2dTextMesh timer;

	public float f_Munites;
	public float f_Miliseconds;
	/// <summary>
	/// The timer starts at 0:50 by default.
	/// </summary>
	public float f_Seconds = 50;

	// Use this for initialization
	void Start () {
		timer = gameObject.GetComponent<tk2dTextMesh>();
	}

	// Update is called once per frame
	void Update () {
		if(GameManager.Instance.b_IsTimeEnable)
		{
			//  counting miliseconds
			if(f_Miliseconds <= 0)
			{
				// counting seconds
				// counting munites
				if(f_Seconds <= 0)
				{
					f_Munites --;
					f_Seconds = 59;
				}
				else if(f_Seconds >= 0)
				{
					f_Seconds --;
				}
				f_Miliseconds = 100;
			}
			
			// count the miliseconds
			f_Miliseconds -= Time.deltaTime * 100;
			
			// if the timer is over
			if(f_Munites < 1 && f_Seconds < 1 && f_Miliseconds < 1)
			{
				GameManager.Instance.b_IsTimeEnable = false;
			}
			
			// Seconds take two digits, so five seconds shows as "0:05".
			timer.text = string.Format ("{0}:{1:00}", f_Munites, f_Seconds);
		}
	}
}
