/*
 * Plays the studio logo. Three name sprites pop to full scale one after another, then the hat
 * animation plays. When it ends, the MainMenu object slides to the origin and StartMenuObjects is
 * called on the MainMenu component of MenuObj. Each step is chained through iTween oncomplete
 * callbacks on this object, and nothing starts until StartLogo is called.
 */
using UnityEngine;

public class Logo : MonoBehaviour {
	
	void Start () {
	
	}
	public void StartLogo(){
		iTween.ScaleTo(GameObject.Find("Kids"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","ScaleFun","oncompletetarget",gameObject));
	}
	void ScaleFun(){
		iTween.ScaleTo(GameObject.Find("Fun"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","ScaleStudio","oncompletetarget",gameObject));
	}
	void ScaleStudio(){
		iTween.ScaleTo(GameObject.Find("Studio"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","AnimHat","oncompletetarget",gameObject));
	}
	void AnimHat(){
		GameObject.Find("HatAnim").GetComponent<tk2dSpriteAnimator>().Play();
		// Assigning with = replaces any earlier completion handler on the hat animator.
		GameObject.Find("HatAnim").GetComponent<tk2dSpriteAnimator>().AnimationCompleted=LoadNextObject;
	}
	void LoadNextObject(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){
		iTween.MoveTo(GameObject.Find("MainMenu"),iTween.Hash("position",new Vector3(0f,0f,0f),"easeType",iTween.EaseType.linear,"time",1f,"oncomplete","StartMenu","oncompletetarget",gameObject));
	}
	void StartMenu(){
		GameObject.Find("MenuObj").GetComponent<MainMenu>().StartMenuObjects();
	}

}
