/*
 * Sets up the main menu: it shows the title for the device language, starts the background music,
 * and plays the logo only on the first entry in a run. On later entries it goes straight to the
 * menu animation. StartMenuObjects begins a chain of iTween oncomplete callbacks: shutter up, the
 * truck drives toward the viewer and then away, shutter down, character and title in, and finally
 * the three buttons grow. The buttons get their tk2dButton components only in AddBtn, at the end
 * of that chain, so nothing can be clicked before the animation completes.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GameObject Truck,Shutter,Character,Title_En,Title_Ch,Title_Ind,Title_Thi,Wheel1,Wheel2,Hand;
	void Start () {
		// German has no title of its own here and falls through to the English title.
		if(Application.systemLanguage.ToString()=="Chinese"){
			Title_Ch.SetActive(true);}
		else if(Application.systemLanguage.ToString()=="Indonesian"){
			Title_Ind.SetActive(true);}
		else if(Application.systemLanguage.ToString()=="Thai"){
			Title_Thi.SetActive(true);}
		else{
			Title_En.SetActive(true);}
		// Checking isPlaying keeps the music from restarting when the menu is entered again.
		if(!GameObject.Find("BgSound").audio.isPlaying)
			GameObject.Find("BgSound").audio.Play();
		// b_IsFirstTime stays false until the logo has played once. It is set true before the logo
		// starts, so later entries take the branch below.
		if(!GameManager.Instance.b_IsFirstTime){
			GameManager.Instance.b_IsFirstTime=true;
			GameObject.Find("LogoObject").GetComponent<Logo>().StartLogo();
		}
		else{
			// Without the logo, MainMenu is placed directly at the origin, the spot LoadNextObject
			// would have tweened it to.
			GameObject.Find("MainMenu").transform.position=new Vector2(0f,0f);
			StartMenuObjects();
		}
	}
	public void StartMenuObjects(){
		iTween.MoveTo(Shutter,iTween.Hash("y",2.09f,"easeType",iTween.EaseType.linear,"time",1f,"delay",0.5f,"oncomplete","StartTruckMovement","oncompletetarget",gameObject) );
		SoundManager.Instance.PlaySound("SteelDoor");
	}
	void StartTruckMovement(){
		iTween.MoveTo(Truck,iTween.Hash("x",0.02f,"easeType",iTween.EaseType.linear,"time",2f,"delay",0.5f,"oncomplete","ChangeTruckSprite","oncompletetarget",gameObject) );
	}
	void ChangeTruckSprite(){
		SoundManager.Instance.PlaySound("HornSound");
		Truck.GetComponent<tk2dSprite>().SetSprite(Truck.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Ice cream truck Front"));
		Truck.GetComponent<tk2dSprite>().SortingOrder=3;
		iTween.MoveTo(Truck,iTween.Hash("y",-1.45f,"easeType",iTween.EaseType.linear,"time",2f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		// Move and scale share the 2-second duration; only the scale tween's completion advances
		// to ShowTruckSideView.
		iTween.ScaleTo(Truck,iTween.Hash("scale",new Vector3(1.5f,1.5f,0f),"easeType",iTween.EaseType.linear,"time",2f,"oncomplete","ShowTruckSideView","oncompletetarget",gameObject));
	}
	void ShowTruckSideView(){
		Truck.GetComponent<tk2dSprite>().SetSprite(Truck.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Ice cream truck"));
		iTween.MoveTo(Truck,iTween.Hash("x",9f,"easeType",iTween.EaseType.linear,"time",2f,"oncomplete","MoveShutterDown","oncompletetarget",gameObject));
	}
	void MoveShutterDown(){
		SoundManager.Instance.PlaySound("SteelDoor");
		iTween.MoveTo(Shutter,iTween.Hash("y",-0.5f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete","MoveCharIn","oncompletetarget",gameObject));
	}
	void MoveCharIn(){
		iTween.MoveTo(Character,iTween.Hash("x",3.33f,"easeType",iTween.EaseType.easeOutQuad,"time",1f,"oncomplete","MoveTitleIn","oncompletetarget",gameObject));
	}
	void MoveTitleIn(){
		// The hand swings back and forth between its current angle and 25 degrees for as long as
		// the scene runs.
		iTween.RotateTo(Hand,iTween.Hash("z",25f,"loopType",iTween.LoopType.pingPong,"speed",45f,"easeType",iTween.EaseType.linear));
		// Same language test as in Start, so the title that was activated is the one that moves
		// in.
		if(Application.systemLanguage.ToString()=="Chinese"){
			iTween.MoveTo(Title_Ch,iTween.Hash("y",1.13f,"easeType",iTween.EaseType.easeOutQuad,"time",1f,"oncomplete","ShowPlayBtn","oncompletetarget",gameObject));}
		else if(Application.systemLanguage.ToString()=="Indonesian"){
			iTween.MoveTo(Title_Ind,iTween.Hash("y",1.13f,"easeType",iTween.EaseType.easeOutQuad,"time",1f,"oncomplete","ShowPlayBtn","oncompletetarget",gameObject));}
		else if(Application.systemLanguage.ToString()=="Thai"){
			iTween.MoveTo(Title_Thi,iTween.Hash("y",1.13f,"easeType",iTween.EaseType.easeOutQuad,"time",1f,"oncomplete","ShowPlayBtn","oncompletetarget",gameObject));}
		else{
			iTween.MoveTo(Title_En,iTween.Hash("y",1.13f,"easeType",iTween.EaseType.easeOutQuad,"time",1f,"oncomplete","ShowPlayBtn","oncompletetarget",gameObject));}
		Wheel1.AddComponent<LoopRotate>();
		Wheel2.AddComponent<LoopRotate>();
	}
	void ShowPlayBtn(){
		// Only BtnPlay's tween carries a callback; BtnFun and BtnRate grow alongside it over the
		// same second.
		iTween.ScaleTo(GameObject.Find("BtnPlay"),iTween.Hash("scale",new Vector3(1f,1f,0f),"easeType",iTween.EaseType.easeOutElastic,"time",1f,"oncomplete","AddBtn","oncompletetarget",gameObject));
		iTween.ScaleTo(GameObject.Find("BtnFun"),iTween.Hash("scale",new Vector3(1f,1f,0f),"easeType",iTween.EaseType.easeOutElastic,"time",1f));
		iTween.ScaleTo(GameObject.Find("BtnRate"),iTween.Hash("scale",new Vector3(1f,1f,0f),"easeType",iTween.EaseType.easeOutElastic,"time",1f));
	}
	void AddBtn(){
		GameObject.Find("BtnFun").AddComponent<ArrowEffect>();
		GameObject.Find("BtnRate").AddComponent<ArrowEffect>();
		GameObject.Find("BtnPlay").AddComponent<ScaleBtnEffect>();
		GameObject.Find("BtnPlay").AddComponent<tk2dButton>();
		GameObject.Find("BtnPlay").GetComponent<tk2dButton>().viewCamera=tk2dCamera.Instance.camera;
		// tk2dButton invokes the ActionUp method by name on targetObject, so LoadNextLevel,
		// RateUsBtn and MoreFunBtn must exist on a component of MenuObj, which Logo shows holds
		// MainMenu.
		GameObject.Find("BtnPlay").GetComponent<tk2dButton>().targetObject=GameObject.Find("MenuObj");
		GameObject.Find("BtnPlay").GetComponent<tk2dButton>().ActionUp="LoadNextLevel";
		GameObject.Find("BtnRate").AddComponent<tk2dButton>();
		GameObject.Find("BtnRate").GetComponent<tk2dButton>().viewCamera=tk2dCamera.Instance.camera;
		GameObject.Find("BtnRate").GetComponent<tk2dButton>().targetObject=GameObject.Find("MenuObj");
		GameObject.Find("BtnRate").GetComponent<tk2dButton>().ActionUp="RateUsBtn";
		GameObject.Find("BtnFun").AddComponent<tk2dButton>();
		GameObject.Find("BtnFun").GetComponent<tk2dButton>().viewCamera=tk2dCamera.Instance.camera;
		GameObject.Find("BtnFun").GetComponent<tk2dButton>().targetObject=GameObject.Find("MenuObj");
		GameObject.Find("BtnFun").GetComponent<tk2dButton>().ActionUp="MoreFunBtn";
	}
	void LoadNextLevel(){
		// Presses are ignored while b_ExitDialogEnable is set.
		if(!GameManager.Instance.b_ExitDialogEnable){
			GameObject.Find("PopSound").audio.Play();
			// Loads build index 1, the scene after this one in build order.
			Application.LoadLevel(1);
		}
	}
	void RateUsBtn(){
		GameObject.Find("PopSound").audio.Play();
		AdsHandler.Instance.RateUs();
	}
	void MoreFunBtn(){
		GameObject.Find("PopSound").audio.Play();
		AdsHandler.Instance.LoadMoreFun();
	}
}
