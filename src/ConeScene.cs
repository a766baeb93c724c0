/*
 * Runs the cone-making step as a chain of callbacks. Start slides the character and dialog in, the
 * dialog tween's oncomplete plays the character animation, and its completion slides both out and
 * shows a hint arrow. From there each tap, drag result or tween completion opens the next step:
 * machine, dough, a five-second clock, cover, then the two cone buttons, the last of which brings
 * NextBtn on screen. iTween oncomplete names must match methods on this object. Leaving the scene
 * reloads the AdMob interstitial.
 */
using UnityEngine;
using System.Collections;

public class ConeScene : MonoBehaviour {

	public GameObject Character;
	public GameObject Dialog;
	public GameObject Arrow;
	public GameObject ConeMachine;
	public GameObject DoughMach;
	public GameObject DoughDrag;
	public GameObject DoughBtn;
	public GameObject Clock;
	public GameObject Cover;
	public GameObject CoverDrag;
	public GameObject Cone1Btn;
	public GameObject Cone2Btn;
	public GameObject StarPar1;
	public GameObject ArrowLeft;
	public GameObject ArrowRight;


	// Use this for initialization
	void Start () {

		// Chooses the dialog sprite by system language, falling back to text-en for any language
		// not listed.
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

		// A sorting order of 20 draws the star particles above renderers with lower orders.
		StarPar1.renderer.sortingOrder = 20;

		GameManager.Instance.b_IsDoughDone = false;
		GameManager.Instance.b_IsCoverDone = false;

		// Kept disabled until ShowArrow, so the machine cannot be tapped during the intro.
		ConeMachine.GetComponent<tk2dButton>().enabled = false;
		DoughMach.SetActive (false);
		DoughBtn.SetActive (false);
		Cover.SetActive (false);
		Cone1Btn.SetActive (false);
		Cone2Btn.SetActive (false);

		// No oncomplete here; the Dialog tween, with the same delay and time, drives the next
		// step.
		iTween.MoveTo (Character, iTween.Hash ("x", -1.45f, "easeType", iTween.EaseType.easeOutQuad, "time", 1.0f, 
		                                       "delay", 0.5f, "oncomplete", "", "oncompletetarget", this.gameObject));

		iTween.MoveTo (Dialog, iTween.Hash ("y", .26f, "easeType", iTween.EaseType.easeOutElastic, "time", 1.0f, 
		                                    "delay", 0.5f, "oncomplete", "PlayAnimation", "oncompletetarget", this.gameObject));

		// show ads
		AdsHandler.Instance.ShowAdmobInterstitial ();
	}

	void PlayAnimation(){
		Character.GetComponent<tk2dSpriteAnimator>().Play();
		// Assignment replaces any earlier handler, and CharAnimComp runs once the clip finishes.
		Character.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = CharAnimComp;
	}

	void CharAnimComp(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){

		iTween.MoveTo (Character, iTween.Hash ("x", -8.92f, "easeType", iTween.EaseType.easeOutQuad, "time", 1.0f, 
		                                       "delay", 0.5f, "oncomplete", "", "oncompletetarget", this.gameObject));

		iTween.MoveTo (Dialog, iTween.Hash ("x", 7.17f, "easeType", iTween.EaseType.easeOutElastic, "time", 1.0f, 
		                                    "delay", 0.5f, "oncomplete", "ShowArrow", "oncompletetarget", this.gameObject));
		
	}

	void ShowArrow(){
		// show arrow hint lv1
		Arrow.transform.position = new Vector2 (-0.03367105f, 0.637675f);
		Arrow.AddComponent<DownArrowEffect> ();
		
		ConeMachine.GetComponent<tk2dButton>().enabled = true;
	}

	void MachineBtnUp() {
		// Removing the button and its collider makes the machine a one-time tap for the rest of
		// the scene.
		Destroy(ConeMachine.GetComponent<tk2dButton>());
		Destroy(ConeMachine.GetComponent<BoxCollider>());

		ConeMachine.GetComponent<tk2dSprite>().SetSprite(ConeMachine.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Machine Open"));

		// stop lv1 arrow hint
		iTween.Stop (Arrow);
		// The hint is put away by stopping the arrow's tween and moving it to (-10, 0). DoughBtnUp
		// repeats the same pair, and DoughInRect brings the arrow back.
		Arrow.transform.position = new Vector2 (-10f, 0);

		iTween.MoveTo (DoughDrag, iTween.Hash ("x", 3.6f, "easeType", iTween.EaseType.easeOutElastic, "time", 1.0f, "oncomplete", "", "oncompletetarget", this.gameObject));
		
		DoughMach.SetActive(true);

		// play sound
		SoundManager.Instance.PlaySound("PopSound");

	}

	/// <summary>
	/// Public, so code outside this script can run it. It hides the dragged dough, makes DoughMach
	/// fully opaque and brings back the arrow hint and DoughBtn.
	/// </summary>
	public void DoughInRect (){
		DoughDrag.SetActive (false);
		DoughMach.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		// show arrow hint lv1
		Arrow.transform.position = new Vector2 (-0.03367105f, 0.637675f);
		Arrow.AddComponent<DownArrowEffect> ();

		DoughBtn.SetActive (true);

	}

	void DoughBtnUp(){
		// Disabled first so a second tap can't start another clock.
		DoughBtn.GetComponent<tk2dButton> ().enabled = false;
		DoughMach.SetActive (false);
		ConeMachine.GetComponent<tk2dSprite>().SetSprite(ConeMachine.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Machine Close"));

		// stop lv1 arrow hint
		iTween.Stop (Arrow);
		Arrow.transform.position = new Vector2 (-10f, 0);

		iTween.MoveTo (Clock, iTween.Hash ("y", -0.9334278f, "easeType", iTween.EaseType.easeOutElastic, "time", 1.0f, "oncomplete", "StartClock", "oncompletetarget", this.gameObject));

		// play sound
		SoundManager.Instance.PlaySound("PopSound");
	}

	void StartClock(){

		// -1080 degrees over 5 seconds is three full turns per loop. StartTimer waits the same 5
		// seconds before stopping it.
		iTween.RotateTo(Clock.transform.GetChild(0).gameObject, iTween.Hash("z", -1080f, "loopType", iTween.LoopType.loop, "time", 5f, "easeType", iTween.EaseType.linear));
		SoundManager.Instance.PlaySound("ClockSound");

		StartCoroutine(StartTimer());
	}

	IEnumerator StartTimer() {
		yield return new WaitForSeconds(5f);
		SoundManager.Instance.StopSound ("ClockSound");
		iTween.Stop(Clock.transform.GetChild(0).gameObject);
		
		// Its oncomplete, ShowCone, runs only after this one-second move finishes.
		iTween.MoveTo (Clock, iTween.Hash ("y", 10.933428f, "easeType", iTween.EaseType.linear, "time", 1.0f, "oncomplete", "ShowCone", "oncompletetarget", this.gameObject));

	}

	void ShowCone(){
		
		ConeMachine.GetComponent<tk2dSprite>().SetSprite(ConeMachine.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Machine Open"));
		
		DoughMach.SetActive (true);
		DoughMach.GetComponent<tk2dSprite>().SetSprite(DoughMach.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Cone11"));

		iTween.MoveTo (CoverDrag, iTween.Hash ("x", 3.78f, "easeType", iTween.EaseType.linear, "time", 1.0f, "oncomplete", "ShowCoverHint", "oncompletetarget", this.gameObject));

		CoverDrag.AddComponent<ArrowEffect>();
		
	}

	void ShowCoverHint(){
		Cover.SetActive (true);
	}

	/// <summary>
	/// Public like DoughInRect. The arrow hints are shown and hidden by alpha, not SetActive:
	/// ArrowLeft is set to 1 here, Cone2BtnUp swaps it for ArrowRight, and Cone1BtnUp sets
	/// ArrowRight to 0.
	/// </summary>
	public void IsCoverDone(){
		CoverDrag.SetActive (false);
		Cover.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

		// start lv2 arrow hint
		Cone2Btn.SetActive (true);
		ArrowLeft.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
	}
			
	void Cone1BtnUp(){
		// The sprite id is looked up in ConeMachine's collection but set on DoughMach's sprite;
		// Cone2BtnUp does the same.
		DoughMach.GetComponent<tk2dSprite>().SetSprite(ConeMachine.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Cone13"));

		Cone1Btn.SetActive (false);

		// NextBtn is found by name and moved to (4.1, -0.08), which is what reveals it, so a scene
		// object with that exact name must exist.
		GameObject.Find ("NextBtn").transform.position = new Vector2 (4.1f, -0.08f);
		SoundManager.Instance.PlaySound ("TaskCompSound");
		StarPar1.particleSystem.Play ();

		ArrowRight.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
	}

	void Cone2BtnUp(){
		DoughMach.GetComponent<tk2dSprite>().SetSprite(ConeMachine.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Cone12"));

		Cover.SetActive (false);

		// stop lv2 arrow hint
		ArrowLeft.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		ArrowRight.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

		Cone2Btn.SetActive (false);
		Cone1Btn.SetActive (true);
	}

	void BackBtnUp(){
		// Goes to the previous build index, then loads a fresh interstitial through AdsHandler.
		// NextBtnUp and Escape in Update do the same with their own index.
		Application.LoadLevel(Application.loadedLevel - 1);

		AdsHandler.Instance.InitializeAdmobInterstitial ();
	}

	void NextBtnUp(){
		Application.LoadLevel(Application.loadedLevel + 1);

		AdsHandler.Instance.InitializeAdmobInterstitial ();
	}

	void Update(){

		// Escape acts as the back button.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
			
			AdsHandler.Instance.InitializeAdmobInterstitial ();
		}
	}

}
