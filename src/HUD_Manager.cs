/*
 * Runs the in-game HUD for one run. Each frame it copies mission, coin and distance values from
 * static fields on MissionProgress, GameMaster and WorldManager into Text elements. It also raises
 * the local best score as the distance passes it and watches the static isDead flag to start the
 * game-over sequence. Start must run first: it finds the SoundSource and GameMaster objects by
 * name, resets the run flags and world speed, and picks the best score and music for stage 3, 4 or
 * 5. Public button handlers send menu, ad, leaderboard and pause actions to the GameMaster.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;

public class HUD_Manager : MonoBehaviour
{
	public int bestScore;
	public int stageNr;
	public int coinAmount;
	/// <summary>
	/// Static so other scripts can signal a death; Update clears it as soon as it sees it, so each
	/// set starts GameOver once.
	/// </summary>
	public static bool isDead = false;

	public GameObject backdrop;
	public GameObject pauseScreen;
	public GameObject pauseButton;
	public GameObject gameOverScreen;
	public GameObject videoAdBanner;
	public GameObject presentBanner;
	public GameObject rewardScreen;
	public GameObject presentScreen;
	public GameObject optionsScreen;
	[HideInInspector]
	public bool optionsIsActive = false;

	public Text distanceCounter;
	public Text distanceBest;
	public Text coinCounter;
	[HideInInspector]
	public bool canPause = true;

	[HideInInspector]
	public bool paused = false;
	[HideInInspector]
	public bool adWatched = false;
	[HideInInspector]
	public bool gotPresent = false;

	public Text distReward;

	public GameObject missionStuff;
	public Text missionGoal;
	public Text missionReward;
	/// <summary>
	/// Stops the mission reward coroutine from starting again while it runs; GetMissionReward sets
	/// it back to true after MissionComp.
	/// </summary>
	bool canMission;
	public GameObject rewardObj;
	public Animator mGoalAni;
	public Animator mRewardAni;

	GameMaster gmObject;
	SoundSourceScript ssObject;

	void Awake ()
	{
	}

	void Start () {
		// Only stages 3, 4 and 5 get a stored best score and music below; any other stage keeps
		// whatever bestScore already holds.
		stageNr = GameMaster.stageToLoad;
		canMission = true;
		canPause = true;

		ssObject = GameObject.Find ("SoundSource").GetComponent<SoundSourceScript>();
		gmObject = GameObject.Find ("GameMaster").GetComponent<GameMaster>();

		gmObject.GetMission ();
		gmObject.BannerRemove ();
		isDead = false;
		gmObject.BannerRemove ();
		gotPresent = false;
		WorldManager.speed = -28f;
		adWatched = false;
		optionsScreen.SetActive (false);
		optionsIsActive = false;

		if (stageNr == 3) {
			bestScore = gmObject.score_river;
			gmObject.songToPlay = 1;
			gmObject.ChangeMusic();
				}
		if (stageNr == 4) {
			bestScore = gmObject.score_crypt;
			gmObject.songToPlay = 2;
			gmObject.ChangeMusic();
		}
		if (stageNr == 5) {
			bestScore = gmObject.score_beach;
			gmObject.songToPlay = 1;
			gmObject.ChangeMusic();
		}
	}

	void Update()
	{
		missionGoal.text = "" + MissionProgress.missionDescription;
		missionReward.text = "" + MissionProgress.priceToWin;

		coinCounter.text = "" + GameMaster.totalCoins;

		distanceCounter.text = "" + WorldManager.travelDistance + " m";
		// The label is written before bestScore is raised below, so when a run passes the record
		// it lags one frame: with a best of 120 and a distance of 121, it shows 120 this frame and
		// 121 the next.
		distanceBest.text = "Best: " + bestScore + " m";

		if (WorldManager.travelDistance >= bestScore) {
			bestScore = WorldManager.travelDistance;
		}

		if (isDead) 
		{
			// Cleared before the coroutine starts so the next frame does not start a second
			// GameOver.
			isDead= false;
			StartCoroutine (GameOver ());
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Pause ();
		}

		if (adWatched) {
			videoAdBanner.SetActive (false);
		}

		// Fires on a frame where the distance equals the goal exactly; canMission blocks repeats
		// while the distance stays on that value.
		if (WorldManager.travelDistance == MissionProgress.whatsTheGoal && canMission) {

			canMission = false;
			mGoalAni.SetTrigger ("Goal");
			StartCoroutine (GetMissionReward ());
		}
	}

	/// <summary>
	/// Waits use scaled time, so while paused (timeScale 0) the sequence holds. After 1 s it plays
	/// the cash sound and adds priceToWin to the coins, saves them 0.3 s later, then hides and
	/// reshows rewardObj around asking GameMaster for the next mission.
	/// </summary>
	IEnumerator GetMissionReward()
	{
		mRewardAni.SetTrigger ("Goal");
		yield return new WaitForSeconds (1f);
		ssObject.SCash ();
		GameMaster.totalCoins = GameMaster.totalCoins + MissionProgress.priceToWin;
		yield return new WaitForSeconds (0.3f);
		PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);
		rewardObj.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		gmObject.MissionComp ();
		canMission = true;
		yield return new WaitForSeconds (0.1f);
		rewardObj.SetActive (true);
	}

	/// <summary>
	/// Saves stage results and coins at once, then shows the game-over screen after 1.4 s, may
	/// offer the video ad, and finally credits the distance as coins.
	/// </summary>
	IEnumerator GameOver()
	{
		gmObject.BannerShow ();

		missionStuff.SetActive (false);
		canPause = false;
		UnityAnalytics.CustomEvent ("gameover", new Dictionary<string, object>
			{
				{ "creature", GameMaster.crID},
				{ "score", WorldManager.travelDistance}
			});
		if (stageNr == 3) {
			// bestScore already includes this run if it beat the record, because Update raises it
			// every frame.
			PlayerPrefs.SetInt ("sRiver", bestScore);
			gmObject.score_river = bestScore;

			if (gmObject.gpsLoggedIn) {
				Social.ReportScore (WorldManager.travelDistance, "LEADERBOARD_ID_RIVER", (bool success) => {


				});
				// Runs of 100 m or more also trigger the score achievement, but only when signed
				// in.
				if (WorldManager.travelDistance >= 100) {

					gmObject.AchieveScore ();
				}
			}
		}

		if (stageNr == 4) {
			PlayerPrefs.SetInt ("sCrypt", bestScore);
			gmObject.score_crypt = bestScore;

			if (gmObject.gpsLoggedIn) {
				Social.ReportScore (WorldManager.travelDistance, "LEADERBOARD_ID_CRYPT", (bool success) => {


				});

				if (WorldManager.travelDistance >= 100) {
					gmObject.AchieveScore ();
				}

			}

		}

		if (stageNr == 5) {
			PlayerPrefs.SetInt ("sBeach", bestScore);
			gmObject.score_beach = bestScore;

			if (gmObject.gpsLoggedIn) {
				Social.ReportScore (WorldManager.travelDistance, "LEADERBOARD_ID_BEACH", (bool success) => {


				});

				if (WorldManager.travelDistance >= 100) {
					gmObject.AchieveScore ();
				}

			}

		}

		PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);
		gmObject.adCounter++;
		gmObject.rewCounter++;
		// Both counters are raised, but only adCounter is written to PlayerPrefs here.
		PlayerPrefs.SetInt ("adCounter", gmObject.adCounter);

		yield return new WaitForSeconds (1.4f);
		gameOverScreen.SetActive (true);
		distReward.text = "" + WorldManager.travelDistance;
		yield return new WaitForSeconds (0.3f);
		// The ad is offered only if GameMaster has one ready, none was watched this run, and
		// Time.time has passed nextRewIn.
		if (gmObject.adIsReady && adWatched == false && Time.time > gmObject.nextRewIn) {
			videoAdBanner.SetActive (true);
		}

		yield return new WaitForSeconds (0.6f);
		ssObject.SCash ();

		// One coin per metre: a 250 m run adds 250 coins.
		GameMaster.totalCoins = GameMaster.totalCoins + WorldManager.travelDistance;
		PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);
		yield return new WaitForSeconds (0.6f);
	}

	public void FaceLike()
	{
		gmObject.FBLike ();
	}

	public void MoreGames()
	{
		gmObject.ShowCBMore ();
	}

	public void RateGame()
	{
		gmObject.RateGame ();
	}

	public void Restart()
	{
		gmObject.ShowGameStatic ();
		gmObject.ToStage ();
		// timeScale is set back to 1 because Pause may have left it at 0.
		Time.timeScale = 1f;
		paused = false;
	}

	public void Menu()
	{
		gmObject.ShowGameStatic ();
		// menuPoint tells the main menu which screen to open: 1 here, 2 from CreatureSel.
		GameMaster.menuPoint = 1;
		gmObject.ToMain ();
		Time.timeScale = 1f;
		paused = false;
	}

	public void CreatureSel()
	{
		gmObject.ShowGameStatic ();
		GameMaster.menuPoint = 2;
		gmObject.ToMain ();
		Time.timeScale = 1f;
		paused = false;
	}

	public void VideoAD()
	{
		StartCoroutine (AdHandle ());
	}

	/// <summary>
	/// Polls adFinished once per frame until GameMaster reports the ad is done. It then shows the
	/// reward screen and resets the flag so a later ad can be awaited.
	/// </summary>
	IEnumerator AdHandle()
	{
		gmObject.ShowAd ();
		while (gmObject.adFinished == false) {
			yield return null;
		}

		rewardScreen.SetActive (true);
		adWatched = true;

		if (gmObject.musicWasOn) {
			GameMaster.isMusicOn = 0;
			gmObject.musicWasOn = false;
		}

		gmObject.adFinished = false;
	
	}

	public void Present()
	{
		backdrop.SetActive (true);
		gameOverScreen.SetActive (false);
		presentScreen.SetActive (true);
	}

	public void CloseReward()
	{
		backdrop.SetActive (false);
		gameOverScreen.SetActive (true);
		rewardScreen.SetActive (false);
	}

	public void ClosePresent()
	{
		backdrop.SetActive (false);
		gameOverScreen.SetActive (true);
		presentScreen.SetActive (false);
	}

	public void Settings()
	{
		if (optionsIsActive) {
			optionsScreen.SetActive (false);
			optionsIsActive = false;
		} else {
			optionsScreen.SetActive (true);
			optionsIsActive = true;
		}
	}

	public void LeaderButton()
	{
		// Login is requested and the leaderboard is shown in the same call, without waiting for
		// the login to finish.
		if (gmObject.gpsLoggedIn == false) {
			gmObject.GPSLogin ();
		}

		if (stageNr == 3) {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_RIVER");
		}

		if (stageNr == 4) {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_CRYPT");
		}

		if (stageNr == 5) {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID_BEACH");
		}

	}


	public void AchieveButton()
	{

		if (gmObject.gpsLoggedIn == false) {
			gmObject.GPSLogin ();
		}

		Social.ShowAchievementsUI ();


	}

	/// <summary>
	/// Toggles pause. After game over canPause is false, so Escape and the button do nothing.
	/// Unpausing also closes the options screen.
	/// </summary>
	public void Pause ()
	{
		if (canPause) {

			if (paused == false) {
				gmObject.BannerShow ();
				Time.timeScale = 0f;
				paused = true;
				pauseButton.SetActive (false);
				pauseScreen.SetActive (true);
			} else {
				gmObject.BannerRemove ();
				Time.timeScale = 1f;
				paused = false;
				pauseButton.SetActive (true);
				pauseScreen.SetActive (false);
				optionsScreen.SetActive (false);
				optionsIsActive = false;
			}
		}
	}
}
