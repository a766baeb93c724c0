// Stand-in for the Google Mobile Ads SDK: it prints what an ad would do and shows nothing.
using System;

namespace GoogleMobileAds.Api
{
	public sealed class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public sealed class AdRequest
	{
		public sealed class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public sealed class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request) { Console.WriteLine("ads: admob banner loaded"); }

		public void Show() { Console.WriteLine("ads: admob banner shown"); }

		public void Hide() { Console.WriteLine("ads: admob banner hidden"); }
	}

	/// <summary>An ad that was shown must be loaded again before it shows again.</summary>
	public sealed class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("ads: admob interstitial loaded");
		}

		public void Show()
		{
			Console.WriteLine(loaded ? "ads: admob interstitial shown" : "ads: admob interstitial not loaded, nothing shown");
			loaded = false;
		}

		public void Destroy()
		{
			loaded = false;
			Console.WriteLine("ads: admob interstitial destroyed");
		}
	}
}
