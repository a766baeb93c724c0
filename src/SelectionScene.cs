/*
 * Lets the player pick bowl (1) or cone (2), stores the choice in GameManager and loads the next
 * scene. An interstitial ad shows on start.
 */
using UnityEngine;

public class SelectionScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdsHandler.Instance.ShowAdmobInterstitial();

	}

	private void SelectionBtnUp(int pNum){
		GameManager.Instance.i_Selection = pNum;
		Application.LoadLevel (Application.loadedLevel + 1);
		AdsHandler.Instance.InitializeAdmobInterstitial ();
	}

	private void BowlBtnUp(){
		SelectionBtnUp(1);
	}

	private void ConeBtnUp(){
		SelectionBtnUp(2);
	}

	// Update is called once per frame
	void Update () {
		// Escape goes back one build index.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel-1);
			AdsHandler.Instance.InitializeAdmobInterstitial ();
		}
	}
}
