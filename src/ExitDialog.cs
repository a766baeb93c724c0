/*
 * Shows a quit-confirmation dialog whose sprite is chosen by system language. Escape slides it to
 * the origin and sets GameManager's b_ExitDialogEnable, which AdsHandler's RateUs and LoadMoreFun
 * check before opening a store page. BtnNo clears the flag and slides the dialog back to x 10;
 * BtnYes quits.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour {

	public GameObject Dialog;

	// Use this for initialization
	void Start () {

		if(Application.systemLanguage.ToString() == "Chinese")
		{
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("exit-ch"));
		}
		else if(Application.systemLanguage.ToString() == "German")
		{
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("exit-gmn"));
		}
		else if(Application.systemLanguage.ToString() == "Thai")
		{
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("exit-thi"));
		}
		else if(Application.systemLanguage.ToString() == "Indonesian")
		{
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("exit-ind"));
		}
		else
		{
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("exit-en"));
		}
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so the move tween is started again on
		// each of those frames.
		if(Input.GetKey(KeyCode.Escape))
		{
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "easeType", iTween.EaseType.easeOutQuad, "time", 0.3f,"oncomplete", "", "oncompletetarget", this.gameObject));
			GameManager.Instance.b_ExitDialogEnable = true;
		}
	}

	void BtnYes(){
		Application.Quit();
	}

	/// <summary>
	/// The flag is cleared before the slide starts, so the store buttons work again at once.
	/// </summary>
	void BtnNo(){
		GameManager.Instance.b_ExitDialogEnable = false;
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(10, 0, 0), "easeType", iTween.EaseType.easeOutQuad, "time", 0.3f,"oncomplete", "", "oncompletetarget", this.gameObject));
	}
}
