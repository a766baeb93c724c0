/*
 * Runs the flavor step. The character and dialog slide in and out as in the cone scene, then a
 * hint arrow enables the flavor button. Tapping it spins the button, starts four particle streams
 * and scales Flv1 to Flv4 up over four seconds. A coroutine of the same length then stops the
 * particles and moves NextBtn on screen. Back, Next and Escape load the adjacent build index.
 */
using UnityEngine;
using System.Collections;

public class FlavorScene : MonoBehaviour {

	public GameObject ChocPar;
	public GameObject PurplePar;
	public GameObject VenPar;
	public GameObject GreenPar;
	public GameObject BtnFlavor;
	public GameObject Character;
	public GameObject Dialog;
	public GameObject Arrow;
	public GameObject BackBtn;
	public GameObject NextBtn;
	public GameObject StarPar1;
	public GameObject FlavorBtn;


	// Use this for initialization
	void Start () {

		// Picks the dialog sprite by system language, with text-en for any other.
		if(Application.systemLanguage.ToString() == "Chinese")
		{
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-ch"));
		}
		else if(Application.systemLanguage.ToString() == "German")
		{
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-gmn"));
		}
		else if(Application.systemLanguage.ToString() == "Indonesian")
		{
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-ind"));
		}
		else if(Application.systemLanguage.ToString() == "Thai")
		{
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-thi"));
		}
		else
		{
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-en"));
		}

		// Stars at order 20 draw above the four flavor particles at order 2.
		StarPar1.renderer.sortingOrder = 20;

		ChocPar.renderer.sortingOrder = 2;
		PurplePar.renderer.sortingOrder = 2;
		VenPar.renderer.sortingOrder = 2;
		GreenPar.renderer.sortingOrder = 2;

		// Disabled until ShowArrow, so the button can't be used during the intro.
		FlavorBtn.GetComponent<tk2dButton>().enabled = false;

		iTween.MoveTo (Character, iTween.Hash ("x", -1.61f, "easeType", iTween.EaseType.easeOutQuad, "time", 1.0f, 
		                                       "delay", 0.5f, "oncomplete", "", "oncompletetarget", this.gameObject));

		// This tween's oncomplete starts the chain; the Character move above calls nothing.
		iTween.MoveTo (Dialog, iTween.Hash ("y", -0.29f, "easeType", iTween.EaseType.easeOutElastic, "time", 1.0f, 
		                                    "delay", 0.5f, "oncomplete", "PlayAnimation", "oncompletetarget", this.gameObject));
	}
	
	void PlayAnimation(){
		Character.GetComponent<tk2dSpriteAnimator>().Play();
		Character.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = CharAnimComp;
	}

	void CharAnimComp(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){

		iTween.MoveTo (Character, iTween.Hash ("x", -8.92f, "easeType", iTween.EaseType.easeOutQuad, "time", 1.0f, 
		                                       "delay", 0.5f, "oncomplete", "", "oncompletetarget", this.gameObject));
		
		iTween.MoveTo (Dialog, iTween.Hash ("x", 7.17f, "easeType", iTween.EaseType.easeOutElastic, "time", 1.0f, 
		                                    "delay", 0.5f, "oncomplete", "ShowArrow", "oncompletetarget", this.gameObject));
	}

	void ShowArrow(){
		// show arrow hint
		Arrow.transform.position = new Vector2 (1.706f, 2.553f);
		Arrow.AddComponent<DownArrowEffect>();

		FlavorBtn.GetComponent<tk2dButton> ().enabled = true;
	}

	void FlavorBtnUp(){
		// BtnFlavor and FlavorBtn are separate fields: this line disables BtnFlavor's button,
		// while ShowArrow enabled FlavorBtn's.
		BtnFlavor.GetComponent<tk2dButton>().enabled = false;

		iTween.RotateTo(BtnFlavor, iTween.Hash("z", -200f, "loopType", iTween.LoopType.none, "speed", 100f, "easeType", iTween.EaseType.linear));

		ChocPar.particleSystem.Play ();
		PurplePar.particleSystem.Play ();
		VenPar.particleSystem.Play ();
		GreenPar.particleSystem.Play ();

		StartCoroutine (StartTimer ());

		// stop arrow hint
		iTween.Stop (Arrow);
		// The arrow is stopped, then moved to (10, 0) to put the hint away.
		Arrow.transform.position = new Vector2 (10f, 0);

		// Each ScaleTo runs 4 seconds, matching the wait in StartTimer, so the particles stop as
		// the scaling ends.
		iTween.ScaleTo (GameObject.Find ("Flv1"), iTween.Hash("scale", new Vector3(1f, 1f), "easetype", iTween.EaseType.linear, "time", 4f));

		iTween.ScaleTo (GameObject.Find ("Flv2"), iTween.Hash("scale", new Vector3(1f, 1f), "easetype", iTween.EaseType.linear, "time", 4f));

		iTween.ScaleTo (GameObject.Find ("Flv3"), iTween.Hash("scale", new Vector3(1f, 1f), "easetype", iTween.EaseType.linear, "time", 4f));

		iTween.ScaleTo (GameObject.Find ("Flv4"), iTween.Hash("scale", new Vector3(1f, 1f), "easetype", iTween.EaseType.linear, "time", 4f));
	}

	IEnumerator StartTimer()
	{
		yield return new WaitForSeconds(4f);

		ChocPar.particleSystem.Stop ();
		PurplePar.particleSystem.Stop ();
		VenPar.particleSystem.Stop ();
		GreenPar.particleSystem.Stop ();
		
		// Moving NextBtn to (4.2, 0.43) is what makes it reachable; until then it stays where the
		// scene placed it.
		NextBtn.transform.position = new Vector2 (4.2f, 0.43f);

		SoundManager.Instance.PlaySound ("TaskCompSound");
		StarPar1.particleSystem.Play ();

	}

	void BackBtnUp(){
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	void NextBtnUp(){
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	// Update is called once per frame
	void Update () {
		// Escape does what BackBtnUp does.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
}
