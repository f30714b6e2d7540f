/*
 * Drives the menu through GameTest's text commands (click, key, wait) and checks which screens are
 * shown, what the stubs print for sounds, opened pages, ads and games-service reports, and what
 * survives a restart. Values written with Save stand for an existing saved game. A second Boot
 * restarts on the same prefs file, so whatever still holds afterwards was saved. Printed() empties
 * the captured output, so a test calls it just before the step whose lines it wants to read first.
 */
using System.IO;
using System.Linq;
using Ads;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void ButtonsAndEscapeMoveBetweenScreens ()
	{
		Boot ();
		Assert.True (Shown ("Main"));
		Run ("click MainMenu.Options", "wait 1");
		Assert.True (Shown ("Options"));
		Assert.False (Shown ("Main"));
		Run ("key Escape", "wait 1", "click MainMenu.Credits", "wait 1");
		Assert.True (Shown ("Credits"));
		Run ("click MainMenu.backCredits", "wait 1", "click MainMenu.Play", "wait 1");
		Assert.True (Shown ("WorldSelect"));
		Run ("click MainMenu.WorldRiver", "wait 1");
		Assert.True (Shown ("CreatureSelect"));
		// Escape steps back one screen, from creature select to world select; on the main screen
		// it quits.
		Run ("key Escape", "wait 1");
		Assert.True (Shown ("WorldSelect"));
		Run ("click MainMenu.backMain", "wait 1", "click MainMenu.Options", "wait 1", "click MainMenu.backOptions", "wait 1");
		Assert.True (Shown ("Main"));
		Assert.False (Engine.quit);
		Run ("key Escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BuyingAWorldSpendsItsPriceAndLastsAfterTheNextStart ()
	{
		Save ("Coins", 1500);
		Boot ();
		Run ("click MainMenu.Play", "wait 1");
		Assert.True (Shown ("CryptUnlock"));
		Run ("click MainMenu.Crypt_UnlockCreds");
		// The price shows at once in PayUpCoins, before the wait replaces the panel with
		// CryptPlay: 1500 coins less 1000 leaves 500.
		Assert.Equal ("1000", TextOf ("PayUpCoins"));
		Run ("wait 1");
		Assert.True (Shown ("CryptPlay"));
		Assert.False (Shown ("PayUpCoins"));
		Boot ();
		Run ("click MainMenu.Play", "wait 1");
		Assert.True (Shown ("CryptPlay"));
		Assert.Equal ("500", TextOf ("Coins"));
		// Printed was never called here, so the achievement line may come from either start.
		Assert.Contains ("games service: achievement ACHIEVEMENT_ID_CRYPT 100%", Printed ());
	}

	[Fact]
	public void APurchaseNeedsTheCoinsAndASecondTapChargesOnce ()
	{
		Save ("Coins", 1500);
		Boot ();
		// After two taps in a row, 1500 drops only to 500 and stBeach is 1.
		Run ("click MainMenu.Play", "wait 1", "click MainMenu.Beach_UnlockCreds", "click MainMenu.Beach_UnlockCreds", "wait 1");
		Assert.Equal (500, GameMaster.totalCoins);
		Assert.Equal (1, Script<UnlockManager> ().stBeach);
		Printed ();
		Run ("click MainMenu.Crypt_UnlockCreds", "wait 1");
		// With 500 left, the 1000-coin crypt is refused: the first printed line is the wrong
		// sound, and nothing is charged.
		Assert.Equal ("sound: wrong", Printed ().Split ('\n').First ());
		Assert.Equal (0, Script<UnlockManager> ().stCrypt);
		Assert.Equal (500, GameMaster.totalCoins);
	}

	[Fact]
	public void OnlyAnUnlockedWorldCanBePicked ()
	{
		Save ("stBeach", 1);
		Boot ();
		Run ("click MainMenu.Play", "wait 1");
		// The stage is kept first so the test can show that clicking the locked crypt changes
		// nothing.
		int stage = GameMaster.stageToLoad;
		Run ("click MainMenu.WorldCrypt", "wait 1");
		Assert.Equal (stage, GameMaster.stageToLoad);
		Assert.True (Shown ("WorldSelect"));
		Run ("click MainMenu.WorldBeach", "wait 1");
		// The beach loads stage 5; the river is 3.
		Assert.Equal (5, GameMaster.stageToLoad);
		Assert.True (Shown ("CreatureSelect"));
	}

	[Fact]
	public void PickingACreatureShowsItLockedOrUnlocked ()
	{
		Boot ();
		Run ("click MainMenu.WorldRiver", "wait 1", "click Menu.crPig", "wait 0.1");
		Assert.True (Shown ("Pig"));
		Assert.True (Shown ("UnlockButton"));
		Assert.False (Shown ("PlayButton"));
		// The saved crid reads 1 after the locked pig and 0 after the unlocked sheep.
		Assert.Equal (1, PlayerPrefs.GetInt ("crid"));
		Run ("click Menu.crCat", "click Menu.crSheep", "wait 0.1");
		Assert.True (Shown ("Sheep"));
		Assert.True (Shown ("PlayButton"));
		Assert.Equal (0, PlayerPrefs.GetInt ("crid"));
	}

	[Fact]
	public void BuyingTheCamelUnlocksItForGoodAndReportsTheAchievement ()
	{
		Save ("Coins", 500);
		Boot ();
		// 500 coins buy the camel exactly, which leaves 0.
		Run ("click MainMenu.WorldRiver", "wait 1", "click Menu.crCamel", "click Menu.UnlockCreature", "wait 0.1");
		Assert.True (Shown ("PlayButton"));
		Assert.Equal (0, GameMaster.totalCoins);
		Assert.Contains ("ACHIEVEMENT_ID_CAMEL", Printed ());
		Boot ();
		Run ("click MainMenu.WorldRiver", "wait 1");
		Assert.True (Shown ("Camel"));
		Assert.True (Shown ("PlayButton"));
	}

	[Fact]
	public void ACreatureWithoutTheCoinsStaysLocked ()
	{
		Save ("Coins", 499);
		Boot ();
		Run ("click MainMenu.WorldRiver", "wait 1", "click Menu.crDog");
		Printed ();
		Run ("click Menu.UnlockCreature", "wait 0.1");
		// 499 coins fall short, so the wrong sound is the first line printed and crDog stays 0.
		Assert.Equal ("sound: wrong", Printed ().Split ('\n').First ());
		Assert.True (Shown ("UnlockButton"));
		Assert.Equal (0, Script<UnlockManager> ().crDog);
	}

	[Fact]
	public void TheStageLoadsWithTheChosenWorldAndCreature ()
	{
		Save ("stCrypt", 1);
		Save ("crPig", 1);
		Boot ();
		Run ("click MainMenu.Play", "wait 1", "click MainMenu.WorldCrypt", "wait 1", "click Menu.crPig", "click MainMenu.butToStage", "wait 1");
		Assert.True (Shown ("Pig"));
		Assert.True (Shown ("PauseButton"));
		// The crypt plays stage song 2, and the river plays song 1.
		Assert.Contains ("music: stage song 2", Printed ());
	}

	[Fact]
	public void TheMenuVideoPays200AndHidesItsButtonForTheCooldown ()
	{
		Boot ();
		Run ("wait 0.1");
		Assert.True (Shown ("VideoButton"));
		// The video pays 200 coins. Its reward panel is gone within 3 s, and the button stays
		// hidden until the further 120 s have passed.
		Run ("click MainMenu.VideoAdGo", "wait 1");
		Assert.True (Shown ("VideoReward"));
		Assert.Equal (200, GameMaster.totalCoins);
		Run ("wait 3");
		Assert.False (Shown ("VideoReward"));
		Assert.False (Shown ("VideoButton"));
		Run ("wait 120");
		Assert.True (Shown ("VideoButton"));
	}

	[Fact]
	public void SigningOutStopsTheAutomaticSignInOfTheNextStart ()
	{
		Boot ();
		Assert.Equal ("Logout", TextOf ("Login"));
		Run ("click MainMenu.GPSButton");
		Assert.Equal ("Login", TextOf ("Login"));
		Printed ();
		// The sign-out was saved, so this start prints no sign-in and the button reads Login until
		// the leaderboard click signs in again.
		Boot ();
		Assert.DoesNotContain ("signed in", Printed ());
		Assert.Equal ("Login", TextOf ("Login"));
		Run ("click MainMenu.LeaderButton", "click MainMenu.AchieveButton");
		Assert.Equal ("Logout", TextOf ("Login"));
		Assert.Contains ("shows leaderboards", Printed ());
	}

	[Fact]
	public void LinksOpenTheirPages ()
	{
		Boot ();
		Printed ();
		Run ("click MainMenu.FaceBook", "click MainMenu.MailMe", "click MainMenu.Incompetech", "click MainMenu.PPolicy", "click MainMenu.RateButton", "click MainMenu.MoreButton");
		var opened = Printed ().Split ('\n').Where (l => l.StartsWith ("open: ") || l.StartsWith ("ad:")).ToList ();
		Assert.Equal (6, opened.Count);
		// The mail link must escape spaces as %20; a '+' in the subject fails the pattern.
		Assert.Matches ("mailto:contact@studio.example\\?subject=[^+]+%20[^+]+&body=%20", opened [1]);
		Assert.StartsWith ("open: market://", opened [4]);
		Assert.Equal ("ad: more games", opened [5].Trim ());
	}

	[Fact]
	public void TheRateDialogAsksOnTheThirdFifthAndEighthStart ()
	{
		// Eight starts run on one saved file. A start counts as asking when the rate dialog is up
		// and the main buttons are hidden.
		var asked = Enumerable.Range (1, 8).Where (start => {
			Boot ();
			return Shown ("RateDialog") && !Shown ("MainButtons");
		}).ToList ();
		Assert.Equal (new[] { 3, 5, 8 }, asked);
		Run ("click PleaseRate.NoMoreRate");
		Assert.True (Shown ("MainButtons"));
		Assert.False (Shown ("RateDialog"));
	}

	[Fact]
	public void RatingEndsTheDialogForGood ()
	{
		// Two saved starts make this Boot the third, which asks.
		Save ("BootUps", 2);
		Boot ();
		Run ("click PleaseRate.RateGO");
		Assert.Contains ("open: market://", Printed ());
		Assert.True (Shown ("MainButtons"));
		Boot ();
		// These are the fourth and fifth starts. Without the rating, the fifth would ask again.
		Boot ();
		Assert.False (Shown ("RateDialog"));
	}

	[Fact]
	public void TheShadowButtonSwitchesEveryLightAndIsSaved ()
	{
		Boot ();
		Run ("click MainMenu.Options", "wait 1", "click ShadowOption.ShadowBut", "wait 0.1");
		Assert.Equal (LightShadows.None, Script<Light> ().shadows);
		Assert.Equal ("shadows off", Script<ShadowOption> ().GetComponent<UnityEngine.UI.Image> ().sprite.name);
		// The choice is saved and applied to the light on the next start.
		Boot ();
		Run ("wait 0.1");
		Assert.Equal (LightShadows.None, Script<Light> ().shadows);
		Run ("click MainMenu.Options", "wait 1", "click ShadowOption.ShadowBut", "wait 0.1");
		Assert.Equal (LightShadows.Hard, Script<Light> ().shadows);
	}

	[Fact]
	public void ResetDeletesTheSavedGame ()
	{
		Save ("Coins", 300);
		Save ("stCrypt", 1);
		Boot ();
		// After Info, the next start has no coins and the crypt is locked again.
		Run ("click MainMenu.Info");
		Boot ();
		Assert.Equal (0, GameMaster.totalCoins);
		Assert.Equal (0, Script<UnlockManager> ().stCrypt);
	}

	[Fact]
	public void ExitQuits ()
	{
		Boot ();
		Run ("click MainMenu.Exit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void TheBannerShowsInTheMenuAndAtPauseButNotDuringARun ()
	{
		Boot ();
		Assert.True (AdNetwork.bannerShown);
		ToRiver ();
		Assert.False (AdNetwork.bannerShown);
		Run ("key Escape");
		Assert.True (AdNetwork.bannerShown);
		// The first Escape pauses, which brings the banner back, and the second resumes. The
		// banner returns at game over after the fire hit.
		Run ("key Escape", "wait 3", "hit Fire", "wait 1");
		Assert.True (AdNetwork.bannerShown);
	}
}
