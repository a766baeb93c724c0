/*
 * Checks the first-start lock setup saved to prefs and the alternating AdMob interstitial call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void LockInAppsStoresTheLocksOnTheFirstStartOnly()
	{
		Play.Start();
		Play.Do("wait 0.1");
		Assert.Equal(new[] { 1, 0, 1, 1, 1 }, new[] { "IS_FIRST_TIME", "LEVEL_1_LOCKED", "LEVEL_2_LOCKED",
			"LEVEL_3_LOCKED", "LEVEL_4_LOCKED" }.Select(PlayerPrefs.GetInt));

		// Unlocking level 2 and restarting on the same prefs file shows that a later start does
		// not rewrite the locks.
		PlayerPrefs.SetInt("LEVEL_2_LOCKED", 0);
		Play.Start(keepPrefs: true);
		Play.Do("wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_2_LOCKED"));
	}

	[Fact]
	public void ConditionalInterstitialShowsAndLoadsInTurn()
	{
		Assert.Contains("ads: admob interstitial loaded", Play.Start() + Play.Do("wait 0.1"));
		// Three calls alternate: show, then destroy and load a new one, then show again.
		AdsController.ShowAdmobInterstitialConditionaly();
		AdsController.ShowAdmobInterstitialConditionaly();
		AdsController.ShowAdmobInterstitialConditionaly();
		Assert.Equal("ads: admob interstitial shown|ads: admob interstitial destroyed|ads: admob interstitial loaded|"
			+ "ads: admob interstitial shown",
			string.Join("|", Play.Do().Split('\n').Where(line => line.StartsWith("ads:"))));
	}
}
