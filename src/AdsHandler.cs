using UnityEngine;
using ChartboostSDK;
using GoogleMobileAds.Api;

/// <summary>
/// Plain lazy singleton, not a MonoBehaviour; its state lasts across scene loads for the life of
/// the process.
/// </summary>
public class AdsHandler {

	private static AdsHandler instance;

	public bool FirstTimeFlag = false;
	
	public string lcAdmobBanner;
	public string lcAdmobIntstl;
	
	public string lcLbAlert;
	public string lcLbIntstl;
	
	public string lcHeyzapPubId;

	public bool FirstSceneAdsShuffle = false;
	public bool FirstSceneAdsFlag = false;
	public bool LastSceneAdsShuffle = false;
	public bool LastSceneAdsFlag = false;

	public bool HeyzapAdsFlag = false;
	

	// Builder Admob banner
	private BannerView banner;

	// Builder Admob interstitial
	public InterstitialAd interstitial;

	/// <summary>
	/// Starts true because InitializeAds already loads an interstitial before the first conditional
	/// show.
	/// </summary>
	public bool AdmobAdsFlag = true; // for condition show Admob Interstitial
		
	#region Singleton pattern
	private AdsHandler () {}
	
	/// <summary>
	/// Not thread-safe; it is only used from Unity's main thread here.
	/// </summary>
	public static AdsHandler Instance {
		
		get {
			
			if (instance == null) {
				instance = new AdsHandler();
			}
			
			return instance;
		}
	}
	#endregion

	/// <summary>
	/// run on start game, initial all ads
	/// </summary>
	public void InitializeAds(){
		// Banner and interstitial read lcAdmobBanner and lcAdmobIntstl, so those must be assigned
		// before this runs, as AdsController.Start does.
		InitializeChartboost();
		InitializeAdmobBanner();
		InitializeAdmobInterstitial();
		InitializeUnityAnalytics();
	}

	// Unity Analytics
	void InitializeUnityAnalytics(){
		UnityEngine.Cloud.Analytics.UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_PROJECT_ID");
	}

	// Chartboost
	public void InitializeChartboost(){
		Chartboost.cacheInterstitial(CBLocation.Default);
	}
	
	public void ShowChartboost()
	{
		Chartboost.showInterstitial(CBLocation.Default);
	}

	// Admob banner
	public void InitializeAdmobBanner(){
		// Each call creates a new BannerView and overwrites the field; the earlier view is not
		// destroyed here.
		banner = new BannerView(lcAdmobBanner, AdSize.SmartBanner, AdPosition.Bottom);
		// Load a banner ad.

		banner.LoadAd(createAdRequest());
		banner.Show();

	}

	// Admob interstitial
	public void InitializeAdmobInterstitial(){
		// Destroys and replaces any previous interstitial; call this after a show so the next show
		// has a loaded ad.
		if (interstitial != null)
			interstitial.Destroy();
		interstitial = new InterstitialAd(lcAdmobIntstl);
		interstitial.LoadAd(createAdRequest());
	}

	public void ShowAdmobInterstitial(){
		// Throws if no interstitial has been initialized yet, because the field is still null.
		interstitial.Show();
	}

	// Create an empty ad request.
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder().Build();		
	}

	public void VisibleAdmob(){
		banner.Show();
	}

	public void HideAdmob(){
		banner.Hide();
	}

	// Leadbolt
	public void ShowLeadboltAlert(){
		AdController.initAdWithSectionId(lcLbAlert, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}

	public void ShowLeadboltInterstitial(){
		AdController.initAdWithSectionId(lcLbIntstl, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}

	// Google Analytic
	public void StartGoogleAnalyticSession()
	{
	}
	
	public void EndGoogleAnalyticSession()
	{
	}
	
	public void LogScreenGoogleAnalytic(string screenName)
	{
	}
	
	public void LogEventGoogleAnalytic(string eventName)
	{
	}	

	// rateus btn
	public void RateUs(){
		// Store links are ignored while the exit dialog is open, so taps behind it do nothing.
		if(!GameManager.Instance.b_ExitDialogEnable)
		{
			Application.OpenURL("market://details?id=com.jalvanex.icecream.factory");
			UnityEngine.Cloud.Analytics.UnityAnalytics.CustomEvent ("Rate Us Btn Up", null);
		}

	}

	// additional appz
	public void LoadMoreFun(){
		if(!GameManager.Instance.b_ExitDialogEnable)
		{
			Application.OpenURL("market://search?q=pub:Kids Fun Studio");
			UnityEngine.Cloud.Analytics.UnityAnalytics.CustomEvent ("More Fun Btn Up", null);
		}

	}

}
