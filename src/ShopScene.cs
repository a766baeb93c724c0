/*
 * Runs the shop scene. The character and dialog slide in, the character's clip plays, and they
 * slide out; then the flavor buttons unlock through a shared GameManager flag. Each accepted
 * flavor tap takes the next of three scoop slots at once and fills it after a short delay. The
 * third slot shows NextBtn and locks the buttons. The bowl-or-cone choice from the selection scene
 * decides which container is shown and moved.
 */
using UnityEngine;
using System.Collections;

public class ShopScene : MonoBehaviour {

	public GameObject Character ;
	public GameObject Dialog ;
	public GameObject ShopKeeper ;
	public GameObject Scoop1 ;
	public GameObject Scoop2 ;
	public GameObject Scoop3 ;
	public GameObject Bowl ;
	public GameObject Cone ;
	public GameObject StarPar1 ;

	// Use this for initialization
	void Start () {

		// Same language-to-sprite choice as the mixing scene; unlisted languages get text-en.
		if (Application.systemLanguage.ToString () == "Chinese") {
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-ch"));
		}else if (Application.systemLanguage.ToString ()== "German") {
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-gmn"));
		}else if (Application.systemLanguage.ToString ()== "Indonesian") {
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-ind"));
		}else if (Application.systemLanguage.ToString ()== "Thai") {
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-thi"));
		} else {
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-en"));
		}

		// Flavor taps stay locked and all scoop slots empty until the intro finishes.
		GameManager.Instance.b_EnableShopBtns = false;
		GameManager.Instance.i_ScoopCounter = 0;
		GameManager.Instance.i_SelectedScoop1 = 0;
		GameManager.Instance.i_SelectedScoop2 = 0;
		GameManager.Instance.i_SelectedScoop3 = 0;

		StarPar1.renderer.sortingOrder = 10;

		// A selection of 1 keeps the bowl; any other value keeps the cone.
		if (GameManager.Instance.i_Selection == 1) {
			Cone.SetActive(false);
		} else {
			Bowl.SetActive(false);
		}
		iTween.MoveTo(Character, iTween.Hash("x", -0.93f, "easeType", iTween.EaseType.easeOutQuad, "time", 1f, "delay", 0.5f, "oncomplete", "", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Dialog, iTween.Hash("y", -0.66f, "easeType", iTween.EaseType.easeOutElastic, "time", 1f, "delay", 0.5f, "oncomplete", "PlayAnimation", "oncompletetarget", this.gameObject));
	}

	private void PlayAnimation(){
		Character.GetComponent<tk2dSpriteAnimator>().Play();
		Character.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = CharAnimComp;
	}

	private void CharAnimComp (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){

		iTween.MoveTo (Character, iTween.Hash ("x", -8.92f, "easeType", iTween.EaseType.easeOutQuad, "time", 1f, "delay", 0.5f, "oncomplete", "", "oncompletetarget", this.gameObject));
		// The dialog tween's oncomplete calls EnableBtns, which unlocks the flavor taps.
		iTween.MoveTo (Dialog, iTween.Hash ("x", 7.17f, "easeType", iTween.EaseType.easeOutElastic, "time", 1f, "delay", 0.5f, "oncomplete", "EnableBtns", "oncompletetarget", this.gameObject));
	}

	private void EnableBtns(){
		GameManager.Instance.b_EnableShopBtns = true;
	}

	/// <summary>
	/// A tap is accepted only with fewer than 3 scoops and unlocked buttons. The slot is counted
	/// now, not in the coroutine. For example, taps on flavors 2 then 4 give slots 1 and 2.
	/// </summary>
	private void AddSelectedFlavor(int pFlavorNum){
		if (GameManager.Instance.i_ScoopCounter < 3) {
			if(GameManager.Instance.b_EnableShopBtns == true){
				ShopKeeper.GetComponent<tk2dSpriteAnimator>().Play();
				StartCoroutine(BowlTimer(pFlavorNum, GameManager.Instance.i_ScoopCounter + 1));
				GameManager.Instance.i_ScoopCounter++;
			}
			
		}
		// Logs for every tap, including ignored ones.
		Debug.Log ("Selected Flavor IS: " + pFlavorNum);
	}

	/// <summary>
	/// Waits 0.29 seconds, then fills the slot. For example, flavor 2 in slot 1 sets
	/// i_SelectedScoop1 to 2 and shows sprite Scoop2 on object Scoop1 at full alpha.
	/// </summary>
	private IEnumerator BowlTimer(int pNum, int pSlot){
		yield return new WaitForSeconds(0.29f);

		// pSlot is the slot counted at the tap, so two quick taps fill two slots.
		switch (pSlot) {
		case 1:
			GameManager.Instance.i_SelectedScoop1 = pNum;
			GameObject.Find ("Scoop1").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Scoop1").GetComponent<tk2dSprite>().GetSpriteIdByName ("Scoop" + pNum));
			GameObject.Find ("Scoop1").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			break;
			
		case 2:
			GameManager.Instance.i_SelectedScoop2 = pNum;
			GameObject.Find ("Scoop2").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Scoop2").GetComponent<tk2dSprite>().GetSpriteIdByName ("Scoop" + pNum));
			GameObject.Find ("Scoop2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			break;
		case 3:
			GameManager.Instance.i_SelectedScoop3 = pNum;
			GameObject.Find ("Scoop3").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Scoop3").GetComponent<tk2dSprite>().GetSpriteIdByName ("Scoop" + pNum));
			GameObject.Find ("Scoop3").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			// Filling slot 3 ends the shop: NextBtn moves into view, taps lock, and the sounds and
			// stars play.
			GameObject.Find("NextBtn").transform.position = new Vector2(4.24f, 0);
			GameManager.Instance.b_EnableShopBtns = false;
			SoundManager.Instance.PlaySound ("Bingo");
			SoundManager.Instance.PlaySound ("TaskCompSound");
			StarPar1.particleSystem.Play ();
			break;
		}
		
		// The chosen container jumps off screen to x -10 for one second, then returns to its fixed
		// spot.
		if (GameManager.Instance.i_Selection == 1) {
			Bowl.transform.position = new Vector2 (-10f, 0f);
		} else {
			Cone.transform.position = new Vector2 (-10f, 0f);
		}


		yield return new WaitForSeconds(1f);
		
		if (GameManager.Instance.i_Selection == 1) {
			Bowl.transform.position = new Vector2 (-2.996624f, 0.4786275f);
		} else {
			Cone.transform.position = new Vector2 (-2.996624f, 0.4786275f);
		}
	}



	/// <summary>
	/// Flavor buttons 1 to 4 pass their number, which also picks the Scoop sprite name.
	/// </summary>
	private void Flavor1BtnUp(){
		AddSelectedFlavor(1);
	}

	private void Flavor2BtnUp(){
		AddSelectedFlavor(2);
	}

	private void Flavor3BtnUp(){
		AddSelectedFlavor(3);
	}

	private void Flavor4BtnUp(){
		AddSelectedFlavor(4);
	}

	/// <summary>
	/// Back and Next step by build index.
	/// </summary>
	private void BackBtnUp(){
		Application.LoadLevel (Application.loadedLevel - 1);
	}
	
	private void NextBtnUp(){
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel-1);
		}
	}
}
