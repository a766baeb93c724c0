/*
 * Passes the ad unit IDs set on this scene object to the AdsHandler singleton and starts the ad
 * SDKs once. Its static methods let scene scripts show ads through AdsHandler, with a debug log.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {

	public string AdmobBanner = string.Empty;
	public string AdmobIntstl = string.Empty;
	public string LbAlert = string.Empty;
	public string LbIntstl = string.Empty;

	/// <summary>
	/// The IDs must be copied before InitializeAds, because the banner and interstitial are built
	/// from them. FirstTimeFlag lives on the static singleton, so later Start calls only copy the
	/// IDs.
	/// </summary>
	void Start () {
		AdsHandler.Instance.lcAdmobBanner = AdmobBanner;
		AdsHandler.Instance.lcAdmobIntstl = AdmobIntstl;
		AdsHandler.Instance.lcLbAlert = LbAlert;
		AdsHandler.Instance.lcLbIntstl = LbIntstl;

			if(!AdsHandler.Instance.FirstTimeFlag)
			{
				AdsHandler.Instance.InitializeAds();
				AdsHandler.Instance.FirstTimeFlag = true;
			}
	}

	public static void showChartboost(){

		AdsHandler.Instance.ShowChartboost ();
		Debug.Log ("Show Chartboost Called!");

	}
	/// <summary>
	/// Alternates between two actions: with AdmobAdsFlag true the ad is shown, and on the next call
	/// it is reloaded instead. Calls 1, 2 and 3 therefore show, reload, show.
	/// </summary>
	public static void ShowAdmobInterstitialConditionaly(){

		if(AdsHandler.Instance.AdmobAdsFlag)
		{
			Debug.Log("Show Admob Interstitial Called!");
			AdsHandler.Instance.ShowAdmobInterstitial();
			AdsHandler.Instance.AdmobAdsFlag = !AdsHandler.Instance.AdmobAdsFlag;
		}
		else
		{
			AdsHandler.Instance.InitializeAdmobInterstitial();
			AdsHandler.Instance.AdmobAdsFlag = !AdsHandler.Instance.AdmobAdsFlag;
		}

	}
	
	public static void ShowAdmobInterstitial(){
		
		Debug.Log ("Show Admob Interstitial Called!");
		AdsHandler.Instance.ShowAdmobInterstitial();
	}
	
	public static void showLeadboltAlert()
	{
		
		AdsHandler.Instance.ShowLeadboltAlert ();
		Debug.Log ("Show LeadboltAlert Called!");
	}

	public static void ShowLeadboltInterstitial(){

		Debug.Log ("Show LeadboltInterstitial Called!");
		AdsHandler.Instance.ShowLeadboltInterstitial();
	}

}
