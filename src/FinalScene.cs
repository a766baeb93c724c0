/*
 * Plays the closing scene. It shows either the bowl or the cone based on GameManager's selection,
 * sets the three scoop sprites, then chains the car arriving, the door animation, the character
 * stepping out and the end buttons dropping in. A Chartboost interstitial is shown at start, and
 * the end buttons go home, replay, or open the store through AdsHandler.
 */
using UnityEngine;

public class FinalScene : MonoBehaviour {

	public GameObject Cone;
	public GameObject Bowl;
	public GameObject Character;
	public GameObject Car;
	public GameObject FinalPar;


	// Use this for initialization
	void Start () {

		// Selection 1 hides the cone and keeps the bowl; any other value hides the bowl.
		if(GameManager.Instance.i_Selection == 1){
			Cone.SetActive(false);
		}
		else{
			Bowl.SetActive(false);
		}

		// Order 10 draws the end particles above lower-ordered renderers.
		FinalPar.renderer.sortingOrder = 10;

		// Flavour values are turned into sprite names, e.g. scoop value 3 gives "cream3", so each
		// value needs a matching sprite.
		GameObject.Find ("Cream1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find("Cream1").GetComponent<tk2dSprite>().GetSpriteIdByName("cream"+GameManager.Instance.i_SelectedScoop1.ToString()));
		GameObject.Find ("Cream2").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find("Cream2").GetComponent<tk2dSprite>().GetSpriteIdByName("cream"+GameManager.Instance.i_SelectedScoop2.ToString()));
		GameObject.Find ("Cream3").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find("Cream3").GetComponent<tk2dSprite>().GetSpriteIdByName("cream"+GameManager.Instance.i_SelectedScoop3.ToString()));

		iTween.MoveTo (Car, iTween.Hash ("y", 3.72f, "easeType", iTween.EaseType.easeOutQuad, "time", 1.0f, 
		                                    "delay", 0.5f, "oncomplete", "OpenDoor", "oncompletetarget", this.gameObject));

		SoundManager.Instance.PlaySound("Brakes");

		// Shows the interstitial that AdsHandler.InitializeChartboost cached at the default
		// location.
		AdsHandler.Instance.ShowChartboost ();
	}
	
	void OpenDoor(){
		SoundManager.Instance.PlaySound("DoorSound");

		Car.GetComponent<tk2dSpriteAnimator>().Play();
		// MoveCharacter runs when the door clip finishes, and its tween's oncomplete calls
		// MoveBtnIn.
		Car.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = MoveCharacter;
	}

	void MoveCharacter(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){
		iTween.MoveTo (Character, iTween.Hash ("x", -3.33f, "easeType", iTween.EaseType.easeOutQuad, "time", .5f, "oncomplete", "MoveBtnIn", "oncompletetarget", this.gameObject));
	}

	void MoveBtnIn(){
		SoundManager.Instance.PlaySound("YeeWithClap");

		// The three buttons share one move but start at 0.5, 1.5 and 2 seconds, so they drop in
		// one after another. Each button is found by name.
		iTween.MoveTo (GameObject.Find ("BtnRate"), iTween.Hash ("y", 2.22f, "easeType", iTween.EaseType.easeOutQuad, "time", 1.0f, 
		                                    "delay", 0.5f, "oncomplete", "", "oncompletetarget", this.gameObject));

		iTween.MoveTo (GameObject.Find ("BtnHome"), iTween.Hash ("y", 2.22f, "easeType", iTween.EaseType.easeOutQuad, "time", 1.0f, 
		                                    "delay", 1.5f, "oncomplete", "", "oncompletetarget", this.gameObject));

		iTween.MoveTo (GameObject.Find ("BtnReplay"), iTween.Hash ("y", 2.22f, "easeType", iTween.EaseType.easeOutQuad, "time", 1.0f, 
		                                    "delay", 2f, "oncomplete", "", "oncompletetarget", this.gameObject));

		FinalPar.particleSystem.Play ();
	}

	void HomeBtnUp(){
		// Build index 0 goes home; ReplayBtnUp loads index 1.
		Application.LoadLevel(0);
	}

	void RateBtnUp(){
		AdsHandler.Instance.RateUs ();
	}

	void ReplayBtnUp(){
		Application.LoadLevel(1);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
