/*
 * Drives the title screen through the Play helper: the studio logo on a first start, the menu
 * slide-in and its buttons, a return from the last step that skips the logo and keeps one
 * background sound, and the exit dialog opened with Escape. Each test starts a fresh game, types
 * commands and checks printed lines, sprite names and object transforms.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Seventeen seconds of play. The button tests show this is long enough for the logo and menu
	/// to finish, just under the 17.25 s (0.75 + 3.5 + 13) that the first test waits.
	/// </summary>
	const string Intro = "wait 17";

	[Fact]
	public void FirstVisitRunsTheLogoThenTheMenuAndASecondVisitSkipsTheLogo()
	{
		// The start output is joined with the first 0.75 s, so each one-time start message is
		// counted once across both.
		string said = Play.Start() + Play.Do("wait 0.75");
		Assert.Equal(1, PlayerPrefs.GetInt("IS_FIRST_TIME"));
		foreach (var once in new[] { "sound: BgSound", "ads: chartboost interstitial cached", "ads: admob banner loaded",
			"ads: admob banner shown", "ads: admob interstitial loaded", "analytics: started" })
			Assert.Equal(1, Play.Count(said, once));
		// At 0.75 s the Kids logo is full size and the Studio logo is still hidden at scale 0.
		Assert.Equal(1f, Play.Named("Kids").transform.localScale.x, 3);
		Assert.Equal(0f, Play.Named("Studio").transform.localScale.x, 3);

		said = Play.Do("wait 3.5");
		Assert.Equal(0f, Play.Named("MainMenu").transform.position.y, 3);
		Assert.Contains("sound: SteelDoor", said);
		// Mid-intro, BtnPlay has no tk2dButton yet, so a tap cannot start the game early.
		Assert.Null(Play.Named("BtnPlay").GetComponent<tk2dButton>());

		Play.Do("wait 13");
		Assert.Equal("Ice cream truck", Play.Sprite("Truck"));
		Assert.Equal(9f, Play.Named("Truck").transform.position.x, 3);
		Assert.Equal(1.13f, Play.Named("Title_En").transform.position.y, 3);
		Assert.False(Play.Named("Title_Ch").activeSelf);
		Assert.Equal("LoadNextLevel", Play.Named("BtnPlay").GetComponent<tk2dButton>().ActionUp);

		// A return from scene 8 through BtnHome is the second visit. The logo stays at scale 0 and
		// the door sound plays again, but no second BgSound object, music start or banner appears.
		Application.LoadLevel(8);
		said = Play.Do("wait 6", "tap BtnHome", "wait 0.5");
		Assert.Contains("scene 0: MainMenu", said);
		Assert.Equal(0f, Play.Named("Kids").transform.localScale.x, 3);
		Assert.Contains("sound: SteelDoor", said);
		Assert.DoesNotContain("sound: BgSound", said);
		Assert.DoesNotContain("ads: admob banner", said);
		Assert.Single(Engine.objects.FindAll(o => o.name == "BgSound"));
		Assert.True(Play.Named("BgSound").audio.isPlaying);
	}

	[Fact]
	public void MenuButtonsPlayRateAndOpenThePublisherPage()
	{
		Play.Start();
		Play.Do(Intro);
		Assert.Contains("open: market://details?id=", Play.Do("tap BtnRate"));
		Assert.Contains("open: market://search?q=pub:", Play.Do("tap BtnFun"));
		Assert.Contains("scene 1: MixingScene", Play.Do("tap BtnPlay"));
	}

	[Fact]
	public void MenuButtonsDoNothingWhileTheExitDialogIsOpen()
	{
		Play.Start();
		string said = Play.Do(Intro, "key Escape", "wait 0.5", "tap BtnRate", "tap BtnFun", "tap BtnPlay", "wait 0.5");
		Assert.DoesNotContain("open:", said);
		Assert.DoesNotContain("scene 1", said);
	}

	[Fact]
	public void ExitDialogSlidesInInTheOsLanguageAndNoAndYesAnswerIt()
	{
		// The LANG value picks the dialog art, here the German sprite. Until Escape is pressed,
		// the dialog waits off screen at x = 10.
		Play.Start("de_DE.UTF-8");
		Play.Do("wait 0.1");
		Assert.Equal("exit-gmn", Play.Sprite("Dialog"));
		Assert.Equal(10f, Play.Named("ExitDialog").transform.position.x);

		Play.Do("key Escape", "wait 0.5");
		Assert.Equal(0f, Play.Named("ExitDialog").transform.position.x, 3);
		Play.Do("tap BtnNo", "wait 0.5");
		Assert.Equal(10f, Play.Named("ExitDialog").transform.position.x, 3);

		// Yes quits: the last line printed is quit, and the engine's quit flag is set.
		string said = Play.Do("key Escape", "wait 0.5", "tap BtnYes");
		Assert.EndsWith("quit\n", said);
		Assert.True(Engine.quit);
	}
}
