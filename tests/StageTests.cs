/*
 * Plays a stage through GameTest's commands. "wait" advances game time, "key" and "swipe" feed
 * input, and "hit" names a tag such as Coin, Water or Spike. The tests read
 * WorldManager.travelDistance, GameMaster's statics and the saved values to check distance, tiers,
 * missions, rewards and death. They also read the stub output for sounds, ads and games-service
 * reports. Most tests enter through ToRiver, which already waits one second in the stage, so the
 * later waits add to that.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	[Fact]
	public void TheWorldRunsTowardThePlayerFromAPoolAndTheHudCountsTheDistance ()
	{
		// A saved best of 40 m, so the Best label shows the saved value and not the run's
		// distance.
		Save ("sRiver", 40);
		Boot ();
		ToRiver ();
		Assert.Contains ("music: stage song 1", Printed ());
		Run ("wait 10.1");
		// After the 10.1 s wait the distance is expected at 19 to 21 m, roughly 2 m a second.
		Assert.InRange (WorldManager.travelDistance, 19, 21);
		Assert.Equal (WorldManager.travelDistance + " m", TextOf ("Distance"));
		Assert.Equal ("Best: 40 m", TextOf ("Best"));
		var blocks = Script<WorldManager> ().worldBlocks.Where (b => b.activeInHierarchy).OrderBy (b => b.transform.position.z).ToList ();
		Assert.InRange (blocks.Count, 1, 4);
		float z = blocks.Last ().transform.position.z;
		Run ("wait 0.5");
		// Half a second later the farthest block's z has dropped by 14, which is 28 units a second
		// toward the player, to one decimal.
		Assert.Equal (z - 14, blocks.Last ().transform.position.z, 1);
		Printed ();
		// Over 30 s of coin hits, the output must never say nothing to hit.
		for (int i = 0; i < 60; i++)
			Run ("hit Coin", "wait 0.5");
		Assert.DoesNotContain ("nothing to hit", Printed ());
	}

	[Fact]
	public void TheTierRisesWithTheDistance ()
	{
		Boot ();
		ToRiver ();
		// The waits add up to 26, 49 and 77 s for tiers 2, 3 and 4.
		Run ("wait 26");
		Assert.Equal (2, Script<WorldManager> ().currentTier);
		Run ("wait 23");
		Assert.Equal (3, Script<WorldManager> ().currentTier);
		Run ("wait 28");
		Assert.Equal (4, Script<WorldManager> ().currentTier);
	}

	[Fact]
	public void KeysAndSwipesChangeLaneAndJump ()
	{
		Boot ();
		ToRiver ();
		var player = Script<PlayerControls> ().transform;
		Run ("key A", "wait 1");
		Assert.Equal (-1.3f, player.position.x, 1);
		// The player starts at 1.3, and key A reaches -1.3, so lanes are 2.6 apart. Two right
		// swipes reach 3.9, and the test expects key D to leave x there.
		Run ("swipe right", "wait 1", "swipe right", "wait 1", "key D", "wait 1");
		Assert.Equal (3.9f, player.position.x, 1);
		Run ("swipe left", "wait 1");
		Assert.Equal (1.3f, player.position.x, 1);
		Printed ();
		Run ("swipe up", "key W", "wait 0.1");
		Assert.Equal (2, Regex.Matches (Printed (), "sound: jump").Count);
	}

	[Fact]
	public void NoJumpInTheAirAndNoMoveIntoAWall ()
	{
		Boot ();
		ToRiver ();
		var player = Script<PlayerControls> ();
		// The statics are set directly. With grounded false, Jump leaves doJump unset; with lHit
		// true, key A leaves x at the starting 1.3.
		GrounderScript.grounded = false;
		player.Jump ();
		Assert.False (player.doJump);
		SideCollider.lHit = true;
		Run ("key A", "wait 1");
		Assert.Equal (1.3f, player.transform.position.x, 1);
	}

	[Fact]
	public void ATouchedCoinIsCollected ()
	{
		Boot ();
		ToRiver ();
		Run ("wait 3");
		// The coin is found before the hit, since the test then checks that it is inactive.
		var coin = GameObject.Find ("Coin");
		Run ("hit Coin");
		Assert.False (coin.activeInHierarchy);
		Assert.Equal ("1", TextOf ("Coins"));
		Assert.Contains ("sound: collectCoin", Printed ());
	}

	[Fact]
	public void DyingEndsTheRunOnceAndPaysAMetreACoin ()
	{
		Boot ();
		ToRiver ();
		Run ("wait 8", "hit Water");
		int distance = WorldManager.travelDistance;
		Assert.True (Shown ("WaterCorpse"));
		Run ("wait 3");
		Assert.True (Shown ("GameOverScreen"));
		Assert.Equal (distance.ToString (), TextOf ("DistReward"));
		Assert.Equal (distance, WorldManager.travelDistance);
		var printed = Printed ();
		// Each death effect happens once. A fresh start is signed in, so the score goes to the
		// river leaderboard.
		Assert.Single (Regex.Matches (printed, "sound: hitWater"));
		Assert.Single (Regex.Matches (printed, "analytics: gameover creature=0 score=" + distance));
		Assert.Contains ("games service: score " + distance + " to LEADERBOARD_ID_RIVER", printed);
		Boot ();
		// After a restart, the coins and the river best both equal the distance, one coin per
		// metre.
		Assert.Equal (distance, GameMaster.totalCoins);
		Assert.Equal (distance, Script<GameMaster> ().score_river);
	}

	[Fact]
	public void EachObstacleShowsItsCorpse ()
	{
		Boot ();
		ToRiver ();
		foreach (var (tag, corpse) in new[] { ("World", "SmashCorpse"), ("Spike", "SpikeCorpse"), ("Fire", "FireCorpse"), ("Pit", "PitCorpse") }) {
			Run ("wait 3", "hit " + tag);
			Assert.True (Shown (corpse));
			// Restart between obstacles so each hit kills a fresh run.
			Run ("click HUD_Manager.Restart", "wait 1");
		}
	}

	[Fact]
	public void AShortRunKeepsTheBestAndASignedOutPlayerReportsNothing ()
	{
		Save ("sRiver", 500);
		Save ("GPSlog", 1);
		Boot ();
		ToRiver ();
		Run ("wait 3", "hit Pit", "wait 3", "key Escape");
		// After death, Escape opens no pause screen. The 500 m best stays, and with GPSlog 1
		// nothing reaches the games service.
		Assert.False (Shown ("PauseScreen"));
		Assert.Equal (500, PlayerPrefs.GetInt ("sRiver"));
		Assert.DoesNotContain ("games service", Printed ());
	}

	[Fact]
	public void A100MetreRunReportsTheAchievement ()
	{
		Boot ();
		ToRiver ();
		Run ("wait 48", "hit Spike", "wait 3");
		Assert.DoesNotContain ("ACHIEVEMENT_ID_100M", Printed ());
		// At about 2 m a second, 48 s falls short of 100 m. The restarted run starts from 0 and
		// passes it in 52 s.
		Run ("click HUD_Manager.Restart", "wait 52", "hit Spike", "wait 3");
		Assert.Contains ("games service: achievement ACHIEVEMENT_ID_100M 100%", Printed ());
	}

	[Fact]
	public void ReachingTheGoalPaysThePrizeOnceAndMovesToTheNextMission ()
	{
		Boot ();
		ToRiver ();
		// Goals seen are 50 m for mission 0, 100 for 1 and 150 for 2.
		Assert.Equal ("Run 50 m", TextOf ("MissionGoal"));
		Run ("wait 28");
		// Reaching 50 m pays 50 coins and saves mRiver as 1.
		Assert.Equal (50, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("mRiver"));
		Assert.Equal ("Run 100 m", TextOf ("MissionGoal"));
		Assert.Equal ("100", TextOf ("MissionReward"));
	}

	[Fact]
	public void EachStageKeepsItsOwnMission ()
	{
		Save ("mRiver", 2);
		Save ("stCrypt", 1);
		Boot ();
		Run ("click MainMenu.WorldCrypt", "click MainMenu.butToStage", "wait 1");
		// The crypt has no saved mission, so it starts at 50 m while the river keeps its mission
		// 2.
		Assert.Equal ("Run 50 m", TextOf ("MissionGoal"));
		Run ("click HUD_Manager.Menu", "wait 1");
		ToRiver ();
		Assert.Equal ("Run 150 m", TextOf ("MissionGoal"));
	}

	[Fact]
	public void PauseStopsTimeAndTheDistance ()
	{
		Boot ();
		ToRiver ();
		Run ("wait 3", "key Escape");
		int distance = WorldManager.travelDistance;
		Assert.True (Shown ("PauseScreen"));
		Run ("wait 5", "click HUD_Manager.Settings");
		// Five paused seconds add no distance.
		Assert.Equal (distance, WorldManager.travelDistance);
		Assert.True (Shown ("OptionsScreen"));
		Run ("click HUD_Manager.Settings");
		Assert.False (Shown ("OptionsScreen"));
		Run ("click HUD_Manager.Settings", "click HUD_Manager.Pause", "wait 2");
		Assert.False (Shown ("OptionsScreen"));
		Assert.False (Shown ("PauseScreen"));
		// The last Settings click closes options, and Pause then resumes the run.
		Assert.True (WorldManager.travelDistance > distance);
	}

	[Fact]
	public void AfterTheRunEveryThirdLeavingShowsAnInterstitial ()
	{
		Boot ();
		ToRiver ();
		Run ("wait 3", "hit Fire", "wait 3", "click HUD_Manager.Restart", "wait 1");
		Assert.True (Shown ("PauseButton"));
		Assert.InRange (WorldManager.travelDistance, 0, 1);
		Run ("wait 3", "hit Fire", "wait 3", "click HUD_Manager.Menu", "wait 1");
		Assert.True (Shown ("Main"));
		// Leaving after a run via Restart, then Menu, shows no interstitial. The third leaving
		// shows one and resets adCounter to 0.
		Assert.DoesNotContain ("interstitial", Printed ());
		ToRiver ();
		Run ("wait 3", "hit Fire", "wait 3", "click HUD_Manager.CreatureSel", "wait 1");
		Assert.True (Shown ("CreatureSelect"));
		Assert.Contains ("ad: interstitial", Printed ());
		Assert.Equal (0, PlayerPrefs.GetInt ("adCounter"));
	}

	[Fact]
	public void TheVideoAfterTheRunPays500AndWaitsForItsCooldown ()
	{
		Boot ();
		ToRiver ();
		Run ("wait 3", "hit Spike", "wait 3");
		int coins = GameMaster.totalCoins;
		Assert.True (Shown ("VideoBanner"));
		Run ("click HUD_Manager.VideoAD", "wait 1");
		Assert.True (Shown ("RewardScreen"));
		Assert.Equal (coins + 500, PlayerPrefs.GetInt ("Coins"));
		// While the reward shows, isMusicOn reads 0.
		Assert.Equal (0, GameMaster.isMusicOn);
		Run ("click HUD_Manager.CloseReward");
		Assert.True (Shown ("GameOverScreen"));
		Assert.False (Shown ("RewardScreen"));
		Assert.False (Shown ("VideoBanner"));
		Run ("click HUD_Manager.Restart", "wait 4", "hit Spike", "wait 3");
		// The second run's banner stays hidden because the cooldown has not passed.
		Assert.False (Shown ("VideoBanner"));
	}

	[Fact]
	public void ThePresentPays120To159 ()
	{
		Boot ();
		ToRiver ();
		Run ("wait 3", "hit Spike", "wait 3");
		int coins = GameMaster.totalCoins;
		Run ("click HUD_Manager.Present", "wait 1");
		Assert.False (Shown ("GameOverScreen"));
		// The present's coins fall between 120 and 159, and PresentScreenCoins shows the same sum.
		Assert.InRange (GameMaster.totalCoins - coins, 120, 159);
		Assert.Equal ((GameMaster.totalCoins - coins).ToString (), TextOf ("PresentScreenCoins"));
		Run ("click HUD_Manager.ClosePresent");
		Assert.True (Shown ("GameOverScreen"));
		Assert.False (Shown ("PresentScreen"));
	}

	[Fact]
	public void TheHudButtonsSignInBeforeTheLeaderboard ()
	{
		Save ("GPSlog", 1);
		Boot ();
		ToRiver ();
		Printed ();
		Run ("click HUD_Manager.LeaderButton", "click HUD_Manager.AchieveButton", "click HUD_Manager.FaceLike", "click HUD_Manager.MoreGames", "click HUD_Manager.RateGame");
		// The HUD's leaderboard click first signs in, which GPSlog 1 had skipped at start, then
		// shows the river board.
		Assert.Matches ("signed in\n(.|\n)*shows leaderboard LEADERBOARD_ID_RIVER(.|\n)*shows achievements(.|\n)*open: https://www.facebook.com/studio.example(.|\n)*ad: more games(.|\n)*open: market://", Printed ());
		Assert.Equal (1, PlayerPrefs.GetInt ("Rated"));
	}

	[Fact]
	public void ASceneChangeFadesOutAndTheNewSceneFadesIn ()
	{
		Boot ();
		Run ("wait 2");
		Assert.Equal (0f, GUI.color.a);
		Run ("click MainMenu.butToStage", "wait 0.5");
		// Half a second into the change, alpha is 0.3 to 0.6 and the menu is still shown.
		Assert.InRange (GUI.color.a, 0.3f, 0.6f);
		Assert.True (Shown ("Main"));
		Run ("wait 2");
		Assert.False (Shown ("Main"));
		Assert.Equal (0f, GUI.color.a);
	}

	[Fact]
	public void TheOtherSceneScriptsRun ()
	{
		Boot ();
		Run ("wait 0.1");
		Assert.False (Shown ("NoAds"));
		ToRiver ();
		Run ("wait 3");
		Assert.StartsWith ("Time: ", TextOf ("Debug"));
		var coin = Engine.Objects ().Where (o => o.name == "Coin" && o.activeInHierarchy).OrderBy (o => o.transform.position.z).Last ().transform;
		float angle = coin.eulerAngles.y;
		Run ("wait 1");
		// The farthest coin turns 90 degrees in one second.
		Assert.InRange (coin.eulerAngles.y - angle, 89.9f, 90.1f);
		Run ("hit Spike");
		Assert.True (Shown ("Piece"));
	}
}
