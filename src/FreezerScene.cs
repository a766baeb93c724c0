/*
 * Runs a step where four cream boxes are dropped into a freezer. Start localizes the dialog and
 * slides the character and dialog in. Each later step starts the next through iTween oncomplete
 * callbacks, which call the named method on this object: the dialog's arrival plays the character
 * animation, and its end sends both out and shows the arrow and mirror button. A button press
 * begins the box sequence, which MoveBoxInFreezer drives. Progress is kept in
 * GameManager.Instance.i_FreezerBoxCounter, shared with whatever calls MoveBoxInFreezer.
 */
using UnityEngine;

public class FreezerScene : MonoBehaviour {

	public GameObject StarPar, Character,Dialog,BtnMirror,Arrow,CreamBox1,CreamBox2,CreamBox3,CreamBox4,NextBtn,BackBtn;
	void Start () {
		// Picks the dialog sprite by device language; any language not listed falls back to the
		// "text-en" sprite.
		if(Application.systemLanguage.ToString()=="Chinese")
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-ch"));
		else if(Application.systemLanguage.ToString()=="German")
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-gmn"));
		else if(Application.systemLanguage.ToString()=="Indonesian")
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-ind"));
		else if(Application.systemLanguage.ToString()=="Thai")
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-thi"));
		else
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-en"));

		// Reset on each scene start because the counter lives on the shared GameManager, so a
		// count from an earlier visit would otherwise carry over.
		GameManager.Instance.i_FreezerBoxCounter=1;
		StarPar.renderer.sortingOrder=10;
		iTween.MoveTo(Character,iTween.Hash("x",-1.89f,"easeType",iTween.EaseType.easeOutQuad,"time",1f,"delay",0.5f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		iTween.MoveTo(Dialog,iTween.Hash("y",-0.5f,"easeType",iTween.EaseType.easeOutElastic,"time",1f,"delay",0.5f,"oncomplete","PlayAnimation","oncompletetarget",gameObject));
		// Kept disabled until ShowArrow, so the button cannot be pressed while the intro is still
		// playing.
		BtnMirror.GetComponent<tk2dButton>().enabled=false;
	}
	void PlayAnimation(){
		Character.GetComponent<tk2dSpriteAnimator>().Play();
		// Assigning with = replaces any earlier completion handler, so CharAnimComp is the only
		// reaction when the clip ends.
		Character.GetComponent<tk2dSpriteAnimator>().AnimationCompleted=CharAnimComp;
	}
	void CharAnimComp(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){
		iTween.MoveTo(Character,iTween.Hash("x",-8.92f,"easeType",iTween.EaseType.easeOutQuad,"time",1f,"delay",0.5f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		iTween.MoveTo(Dialog,iTween.Hash("y",10.17f,"easeType",iTween.EaseType.easeOutElastic,"time",1f,"delay",0.5f,"oncomplete","ShowArrow","oncompletetarget",gameObject));
	}
	void ShowArrow(){
		Arrow.transform.position=new Vector2(-1.63f,0.99f);
		Arrow.AddComponent<DownArrowEffect>();
		BtnMirror.GetComponent<tk2dButton>().enabled=true;
	}

	void MirrorBtnDown(){
		// Disabled first so a second press during the tween cannot start the box sequence twice.
		BtnMirror.GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(BtnMirror,iTween.Hash("x",1.33f,"easeType",iTween.EaseType.easeOutQuad,"time",1f,"oncomplete","MoveBox1In","oncompletetarget",gameObject));
	}
	void MoveBox1In(){
		iTween.MoveTo(CreamBox1,iTween.Hash("x",3f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		CreamBox1.AddComponent<ArrowEffect>();
	}
	/// <summary>
	/// The counter starts at 1, so four drops take it to 2, 3, 4 and 5. The drop that reaches 5
	/// ends in CloseFreezer; the others end in MoveBoxIn, which brings the next box. Example: after
	/// the first box the counter is 2, so CreamBox2 slides in.
	/// </summary>
	public void MoveBoxInFreezer(GameObject pCreamBox){
		GameManager.Instance.i_FreezerBoxCounter++;
		// Snaps the box to a fixed spot above the drop point before the downward tween, wherever
		// it was released.
		pCreamBox.transform.position=new Vector3(-2.58f,0.6928959f,0f);
		if(GameManager.Instance.i_FreezerBoxCounter==5)
			iTween.MoveTo(pCreamBox,iTween.Hash("y",-2f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete","CloseFreezer","oncompletetarget",gameObject));
		else
			iTween.MoveTo(pCreamBox,iTween.Hash("y",-2f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete","MoveBoxIn","oncompletetarget",gameObject));
	}
	void MoveBoxIn(){
		// Values other than 2 to 4 do nothing here; a counter of 5 never arrives, because that
		// drop calls CloseFreezer instead.
		switch(GameManager.Instance.i_FreezerBoxCounter){
		case 2:
			iTween.MoveTo(CreamBox2,iTween.Hash("x",3f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
			break;
		case 3:
			iTween.MoveTo(CreamBox3,iTween.Hash("x",3f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
			break;
		case 4:
			iTween.MoveTo(CreamBox4,iTween.Hash("x",3f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
			// With the last box on its way in, the arrow hint is stopped and hidden.
			iTween.Stop(Arrow);
			Arrow.SetActive(false);
			break;
		}
	}
	void CloseFreezer(){
		iTween.MoveTo(BtnMirror,iTween.Hash("x",-2.43f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete","ShowNextBtn","oncompletetarget",gameObject));
	}
	void ShowNextBtn(){
		NextBtn.transform.position=new Vector2(4.15f,1.61f);
		SoundManager.Instance.PlaySound("GreatJob");
		SoundManager.Instance.PlaySound("TaskCompSound");
		StarPar.particleSystem.Play();
	}

	void BackBtnUp(){
		// Scene order in the build defines back and next: one index down or one index up.
		Application.LoadLevel(Application.loadedLevel-1);
	}
	void NextBtnUp(){
		Application.LoadLevel(Application.loadedLevel+1);
	}
	void Update(){
		// On Android the back key reports as Escape, so it steps back one scene, the same as
		// BackBtnUp.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
}
