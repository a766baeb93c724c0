/*
 * Plays the making steps, scenes 1 to 5, through typed taps, drags, holds and waits: mixing and
 * the machine with its timer, filling four boxes, the freezer, the flavours, grinding and the
 * cone. The tests also check that buttons are dead before their step begins, and that Back, Escape
 * and a held Escape each leave for the scene before exactly once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StepTests
{
	/// <summary>
	/// One spoonful dragged from the spoon. Five are needed to end the cream step.
	/// </summary>
	const string Spoonful = "drag Spoon 0 0.8 2.7 3";

	/// <summary>Plays the mixing step from the switch to the machine's start.</summary>
	static string StartMachine()
	{
		Play.Enter(1);
		string said = Play.Do("wait 0.1", "tap Switch", "wait 6");
		for (int i = 0; i < 5; i++)
			said += Play.Do(Spoonful, "wait 1");
		// Bowl, Sugar and BtnOn each come after a wait of 1 s or 7 s, so the step before has
		// ended. BtnOn, tapped last, starts the machine.
		return said + Play.Do("wait 1", "tap Bowl", "wait 7", "tap Sugar", "wait 7", "tap BtnOn");
	}

	[Fact]
	public void MixingRunsFromTheSwitchThroughTheBoxesToNext()
	{
		string said = StartMachine();
		Assert.Equal("light on", Play.Sprite("Light"));
		Assert.Equal(5, Play.Count(said, "sound: BowlSound"));
		// Once the machine has started, the bowl's contents are scaled down to 0.
		Assert.Equal(0f, Play.Named("CreamInBowl").transform.localScale.y, 3);
		Assert.Equal(0f, Play.Named("InBowl").transform.localScale.x);
		Assert.Contains("sound: SugarPouring", said);

		// Eight seconds later the first box has moved in to x ≈ 1.1857 under the filler.
		Play.Do("wait 8");
		Assert.Equal(1.185709f, Play.Named("Box1").transform.position.x, 3);
		said = "";
		for (int box = 1; box <= 4; box++)
		{
			// Holding BtnFill for 2 s leaves the cream short of full, and 1.5 s more fills it: 3.5
			// s per box in all.
			Play.Do("hold BtnFill 2", "wait 0.2");
			Assert.True(Play.Named("Cream" + box).transform.localScale.y < 1f);
			said += Play.Do("hold BtnFill 1.5", "wait 1");
			Assert.True(Play.Named("Cream" + box).transform.localScale.y >= 1f);
		}
		// After the fourth box the row ends at x = -10, GreatJob plays once, and NextBtn leads to
		// the freezer.
		Assert.Equal(-10f, Play.Named("Box4").transform.position.x, 3);
		Assert.Equal(1, Play.Count(said, "sound: GreatJob"));
		Assert.Contains("scene 2: FreezerScene", Play.Do("tap NextBtn"));
	}

	[Fact]
	public void TimerCountsDownWithTwoDigitsWhileTheMachineRunsAndStopsAtZero()
	{
		Play.Enter(1);
		Play.Do("wait 10");
		// Before BtnOn is tapped, the timer shows nothing, even after 10 s.
		Assert.Equal("", Play.Named("Timer").GetComponent<tk2dTextMesh>().text);

		StartMachine();
		Play.Do("wait 45");
		// 45 s after BtnOn the timer reads 0:05, minutes then two-digit seconds. Six seconds more
		// reach 0:00, where it stops and clears b_IsTimeEnable.
		Assert.Equal("0:05", Play.Named("Timer").GetComponent<tk2dTextMesh>().text);
		Play.Do("wait 6");
		Assert.Equal("0:00", Play.Named("Timer").GetComponent<tk2dTextMesh>().text);
		Assert.False(GameManager.Instance.b_IsTimeEnable);
	}

	[Fact]
	public void OnlyTheFifthSpoonfulEndsTheCreamStep()
	{
		Play.Enter(1);
		Play.Do("wait 0.1", "tap Switch", "wait 6");
		// Four spoonfuls keep the spoon draggable and the cream bowl at x = -2.58. The fifth plays
		// TaskCompSound, removes Drag, and moves the spoon and bowl on.
		for (int i = 0; i < 4; i++)
			Play.Do(Spoonful);
		Assert.NotNull(Play.Named("Spoon").GetComponent<Drag>());
		Assert.Equal(-2.58f, Play.Named("CreamBowl").transform.position.x, 3);

		Assert.Contains("sound: TaskCompSound", Play.Do(Spoonful, "wait 1"));
		Assert.Null(Play.Named("Spoon").GetComponent<Drag>());
		Assert.Equal(0.4236012f, Play.Named("Spoon").transform.position.x, 3);
		Assert.Equal(0.7885599f, Play.Named("Bowl").transform.position.x, 3);
	}

	[Fact]
	public void DisabledButtonsDoNothing()
	{
		Play.Enter(1);
		Play.Do("wait 0.1");
		// Before their steps, BtnOn and BtnFill print nothing and change no state.
		Assert.Equal("", Play.Do("tap BtnOn", "hold BtnFill 1", "wait 1"));
		Assert.False(GameManager.Instance.b_IsTimeEnable);
		Assert.False(Play.Named("ParFilling").activeSelf);

		Play.Enter(2);
		// BtnMirror tapped at 0.1 s, before the freezer intro ends, stays at x = -2.43. The next
		// test taps it at 4.6 s.
		Play.Do("wait 0.1", "tap BtnMirror", "wait 2");
		Assert.Equal(-2.43f, Play.Named("BtnMirror").transform.position.x, 3);
	}

	[Fact]
	public void FreezerTakesTheFourBoxesThenClosesAndShowsNext()
	{
		Play.Enter(2);
		Play.Do("wait 4.6", "tap BtnMirror", "wait 2.5");
		string said = "";
		for (int box = 1; box <= 4; box++)
		{
			Assert.Equal(3f, Play.Named("CreamBox" + box).transform.position.x, 3);
			// Each box is dropped at (-2, 0.8) and settles at y = -2, after which the next box is
			// at x = 3.
			said += Play.Do("drag CreamBox" + box + " -2 0.8", "wait 2.5");
			Assert.Equal(-2f, Play.Named("CreamBox" + box).transform.position.y, 3);
		}
		Assert.Equal(-2.43f, Play.Named("BtnMirror").transform.position.x, 3);
		Assert.Contains("sound: GreatJob", said);
		Assert.Contains("scene 3: FlavorScene", Play.Do("tap NextBtn"));
	}

	[Fact]
	public void BoxLetGoOutsideTheFreezerGoesBack()
	{
		Play.Enter(2);
		// A release at (-3, -2), outside the freezer, sends the box back to (3, -1.56), still
		// draggable, and the second box stays off screen.
		Play.Do("wait 4.6", "tap BtnMirror", "wait 2.5", "drag CreamBox1 -1 -2.5 -3 -2");
		Assert.Equal(3f, Play.Named("CreamBox1").transform.position.x, 3);
		Assert.Equal(-1.56f, Play.Named("CreamBox1").transform.position.y, 3);
		Assert.NotNull(Play.Named("CreamBox1").GetComponent<Drag>());
		Assert.Equal(10f, Play.Named("CreamBox2").transform.position.x);
	}

	[Fact]
	public void FlavourButtonRunsTheStreamsAndGrowsTheFlavours()
	{
		Play.Enter(3);
		Play.Do("wait 4.6", "tap FlavorBtn", "wait 2");
		// The streams play for about 4 s: running at 2 s and stopped at 4.1 s, by which time all
		// four flavours are at full scale.
		Assert.True(Play.Named("ChocPar").particleSystem.isPlaying);
		Assert.Equal(10f, Play.Named("NextBtn").transform.position.x);
		string said = Play.Do("wait 2.1");
		Assert.False(Play.Named("ChocPar").particleSystem.isPlaying);
		Assert.All(new[] { "Flv1", "Flv2", "Flv3", "Flv4" }, flv => Assert.Equal(1f, Play.Named(flv).transform.localScale.x, 3));
		Assert.Contains("sound: TaskCompSound", said);
		Assert.Contains("scene 4: GrandingScene", Play.Do("tap NextBtn"));
	}

	[Fact]
	public void GrindingPoursTheSugarRunsTheClockAndShowsThePowder()
	{
		Play.Enter(4);
		// The grinding scene's interstitial shows within the first 6.1 s. The powder is still at
		// scale 0 ten seconds after the packet tap and at full scale 6 s later.
		Assert.Contains("ads: admob interstitial shown", Play.Do("wait 6.1"));
		string said = Play.Do("tap Packet", "wait 10");
		Assert.Contains("sound: SugarPouring", said);
		Assert.Contains("sound: ClockSound", said);
		Assert.Equal(0f, Play.Named("Powder").transform.localScale.x);
		said = Play.Do("wait 6");
		Assert.Equal(1f, Play.Named("Powder").transform.localScale.x);
		Assert.Contains("sound: Excellant", said);
		said = Play.Do("tap NextBtn");
		Assert.Contains("scene 5: ConeScene", said);
		Assert.Contains("ads: admob interstitial loaded", said);
	}

	[Fact]
	public void ConeIsBakedCoveredAndShaped()
	{
		Play.Enter(5);
		Assert.Contains("ads: admob interstitial shown", Play.Do("wait 4.6"));
		// Each drag to (0, 0) puts the dough or the cover in place before its button is tapped.
		// The cover waits off screen until the baking ends.
		Play.Do("tap ConeMachine", "wait 1.5", "drag DoughDrag 0 0", "tap DoughBtn", "wait 3");
		Assert.Equal("Machine Close", Play.Sprite("ConeMachine"));
		Assert.Equal(10f, Play.Named("CoverDrag").transform.position.x);
		Play.Do("wait 5.5", "drag CoverDrag 0 0", "tap Cone2Btn");
		// Cone2Btn alone does not bring NextBtn in; Cone1Btn tapped after it sets Cone13.
		Assert.Equal("Cone12", Play.Sprite("DoughMach"));
		Assert.Equal(10f, Play.Named("NextBtn").transform.position.x);
		Play.Do("tap Cone1Btn");
		Assert.Equal("Cone13", Play.Sprite("DoughMach"));
		string said = Play.Do("tap NextBtn");
		Assert.Contains("scene 6: SelectionScene", said);
		Assert.Contains("ads: admob interstitial loaded", said);
	}

	[Fact]
	public void BackAndEscapeGoToTheStepBefore()
	{
		// Scene 6 is left out here; its Escape goes to scene 5, as OrderTests shows.
		foreach (int level in new[] { 1, 2, 3, 4, 5, 7 })
		{
			Play.Enter(level);
			Assert.Contains("scene " + (level - 1) + ":", Play.Do("wait 0.1", "tap BackBtn"));
			Application.LoadLevel(level);
			string said = Play.Do("wait 0.1", "key Escape");
			Assert.Contains("scene " + (level - 1) + ":", said);
			// Only leaving scenes 4 and 5 loads an interstitial.
			Assert.Equal(level == 4 || level == 5, said.Contains("ads: admob interstitial loaded"));
		}
		foreach (int level in new[] { 1, 2, 3, 4, 5, 6, 7 })
		{
			Play.Enter(level);
			Play.Do("wait 0.1");
			// Escape held for 0.2 s spans several frames but must load just one scene and at most
			// one interstitial.
			string said = Play.HoldEscape("0.2");
			Assert.Equal(1, Play.Count(said, "scene "));
			Assert.True(Play.Count(said, "ads: admob interstitial loaded") <= 1);
		}
	}
}
