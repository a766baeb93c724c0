/*
 * Covers the last three steps: choosing cone or bowl, filling three scoops in the shop, and the
 * final delivery with its home, replay and rate buttons. Scene 6 shows an AdMob interstitial on
 * entry and loads the next one on leaving, and the final scene shows a Chartboost one. Scoop state
 * is read from GameManager.Instance as well as from sprites and alpha.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OrderTests
{
	[Fact]
	public void SelectionShowsTheInterstitialAndKeepsTheChosenContainer()
	{
		Play.Enter(6);
		// Entering the selection scene shows the interstitial; leaving it loads a fresh one.
		Assert.Contains("ads: admob interstitial shown", Play.Do("wait 0.1"));
		string said = Play.Do("tap BtnCone", "wait 0.1");
		Assert.Contains("scene 7: ShopScene", said);
		Assert.Contains("ads: admob interstitial loaded", said);
		Assert.True(Play.Named("Cone").activeSelf);
		Assert.False(Play.Named("Bowl").activeSelf);

		// The scene is reloaded to pick the bowl, showing that the new choice replaces the earlier
		// one rather than adding to it.
		Application.LoadLevel(6);
		Play.Do("wait 0.1", "tap BtnBowl", "wait 0.1");
		Assert.False(Play.Named("Cone").activeSelf);
		Assert.True(Play.Named("Bowl").activeSelf);

		Application.LoadLevel(6);
		// Escape from selection goes back to the cone step, scene 5.
		Assert.Contains("scene 5: ConeScene", Play.Do("wait 0.1", "key Escape"));
	}

	[Fact]
	public void ShopFillsThreeScoopsAfterTheIntroAndThenShowsNext()
	{
		Play.Enter(7);
		// A tap at 0.5 s falls within the shop intro and is ignored, so the first scoop stays
		// transparent.
		Play.Do("wait 0.5", "tap BtnFlavor2", "wait 1");
		Assert.Equal(0f, Play.Named("Scoop1").GetComponent<tk2dSprite>().color.a);

		// Once the intro is over (4.5 s in), the first tapped flavour fills Scoop1 with its
		// sprite. NextBtn stays off screen at x = 10 while scoops remain.
		Play.Do("wait 3", "tap BtnFlavor4", "wait 0.5");
		Assert.Equal("Scoop4", Play.Sprite("Scoop1"));
		Assert.Equal(1f, Play.Named("Scoop1").GetComponent<tk2dSprite>().color.a);
		Assert.Equal(10f, Play.Named("NextBtn").transform.position.x);

		string said = Play.Do("tap BtnFlavor1", "wait 0.5", "tap BtnFlavor3", "wait 0.5");
		Assert.Equal(new[] { "Scoop4", "Scoop1", "Scoop3" }, new[] { "Scoop1", "Scoop2", "Scoop3" }.Select(Play.Sprite));
		Assert.Contains("sound: Bingo", said);
		// The third scoop plays Bingo and slides NextBtn in to x = 4.24.
		Assert.Equal(4.24f, Play.Named("NextBtn").transform.position.x);

		// A fourth tap is ignored: the counter stays at 3 and the third scoop keeps its flavour.
		Play.Do("tap BtnFlavor2", "wait 0.5");
		Assert.Equal(3, GameManager.Instance.i_ScoopCounter);
		Assert.Equal("Scoop3", Play.Sprite("Scoop3"));
		Assert.Contains("scene 8: FinalScene", Play.Do("tap NextBtn"));
	}

	[Fact]
	public void TwoQuickTapsFillTwoScoops()
	{
		Play.Enter(7);
		// Taps with no wait between them both count, and the unfilled third scoop reads 0.
		Play.Do("wait 4.5", "tap BtnFlavor1", "tap BtnFlavor2", "wait 0.5");
		Assert.Equal(new[] { 1, 2, 0 }, new[] { GameManager.Instance.i_SelectedScoop1,
			GameManager.Instance.i_SelectedScoop2, GameManager.Instance.i_SelectedScoop3 });
		Assert.Equal("Scoop2", Play.Sprite("Scoop2"));
	}

	[Fact]
	public void FinalDeliversTheOrderAndItsButtonsLeadHomeReplayAndRate()
	{
		Play.Enter(7);
		Play.Do("wait 4.5", "tap BtnFlavor1", "wait 0.5", "tap BtnFlavor2", "wait 0.5", "tap BtnFlavor4", "wait 0.5");
		string said = Play.Do("tap NextBtn", "wait 0.1");
		Assert.Contains("ads: chartboost interstitial shown", said);
		// The chosen flavours 1, 2 and 4 become the cream sprites in order, and the bowl stays
		// hidden.
		Assert.Equal(new[] { "cream1", "cream2", "cream4" }, new[] { "Cream1", "Cream2", "Cream3" }.Select(Play.Sprite));
		Assert.False(Play.Named("Bowl").activeSelf);

		// After 6 s the car, character and replay button have reached their places, and the door
		// and cheer sounds have played.
		said = Play.Do("wait 6");
		Assert.Equal(3.72f, Play.Named("Car").transform.position.y, 3);
		Assert.Contains("sound: DoorSound", said);
		Assert.Contains("sound: YeeWithClap", said);
		Assert.Equal(-3.33f, Play.Named("Character").transform.position.x, 3);
		Assert.Equal(2.22f, Play.Named("BtnReplay").transform.position.y, 3);

		Assert.Contains("open: market://details?id=", Play.Do("tap BtnRate"));
		Assert.Contains("scene 1: MixingScene", Play.Do("tap BtnReplay"));
		Application.LoadLevel(8);
		Assert.Contains("scene 0: MainMenu", Play.Do("wait 6", "tap BtnHome"));
	}
}
