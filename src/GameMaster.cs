using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using Ads;

/// <summary>
/// Kept across scene loads: the saved game, scene changes, music, ads and sign-in. The settings use 0
/// for on (isSoundOn, isMusicOn, shadowsOn).
/// </summary>
public class GameMaster : MonoBehaviour {

	public static int stageToLoad = 3;			// 3 river, 4 crypt, 5 beach
	public static int totalCoins;
	public static int crID;
	public static int menuPoint = 1;			// 1 the menu opens on its main screen, 2 on creature select
	public static int isSoundOn;
	public static int isMusicOn;
	public static int shadowsOn;
	public static bool gpsFirstLog;			// the automatic sign-in was tried this start
	public static bool noRate;
	public static int ratedAlready;
	public static int nrOfBootUps;

	public int score_river;
	public int score_crypt;
	public int score_beach;
	public int songToPlay;
	public AudioClip[] songs;					// 0 the menu's, then the stages'
	public bool gpsLoggedIn;
	public int gpsLogTry;
	public int adCounter;						// game overs since the last interstitial
	public int adsEvery;						// game overs between two interstitials
	public int rewCounter;
	public bool adIsReady;
	public bool adFinished;
	public bool musicWasOn;
	public float nextRewIn;
	public float rewRate;						// seconds between two videos after a run
	public float nextMenuRewIn;
	public float rewMenuRate;					// seconds between two videos in the menu

	private AudioSource music;
	private MissionProgress mpObject;
	private SceneFading sfObject;

	void Awake () {
		DontDestroyOnLoad (gameObject);
		music = GetComponent<AudioSource> ();
		mpObject = GetComponent<MissionProgress> ();
		sfObject = GetComponent<SceneFading> ();

		menuPoint = 1;
		gpsFirstLog = false;
		noRate = false;

		// load saved states
		totalCoins = PlayerPrefs.GetInt ("Coins");
		crID = PlayerPrefs.GetInt ("crid");
		score_river = PlayerPrefs.GetInt ("sRiver");
		score_crypt = PlayerPrefs.GetInt ("sCrypt");
		score_beach = PlayerPrefs.GetInt ("sBeach");
		shadowsOn = PlayerPrefs.GetInt ("Shadow");
		adCounter = PlayerPrefs.GetInt ("adCounter");
		gpsLogTry = PlayerPrefs.GetInt ("GPSlog");
		ratedAlready = PlayerPrefs.GetInt ("Rated");

		// count this start
		nrOfBootUps = PlayerPrefs.GetInt ("BootUps") + 1;
		PlayerPrefs.SetInt ("BootUps", nrOfBootUps);
	}

	void Start () {
		ChangeMusic ();
	}

	void Update () {
		music.mute = isMusicOn != 0;
		adIsReady = AdNetwork.IsVideoReady ();
	}

	public void GetMission () {
		mpObject.CurrentMission ();
	}

	public void MissionComp () {
		mpObject.MissionComplete ();
	}

	public void ToStage () {
		StartCoroutine (FadeTo (stageToLoad));
	}

	public void ToMain () {
		songToPlay = 0;
		StartCoroutine (FadeTo (1));
	}

	IEnumerator FadeTo (int scene) {
		float fadeTime = sfObject.BeginFade (1);
		yield return new WaitForSeconds (fadeTime);
		SceneManager.LoadScene (scene);
		if (scene == 1) {
			ChangeMusic ();
		}
	}

	public void ChangeMusic () {
		music.clip = songs [songToPlay];
		music.mute = isMusicOn != 0;
		music.Play ();
	}

	/// <summary>
	/// The music is muted while the video plays; the scripts that wait for adFinished turn it back on.
	/// </summary>
	public void ShowAd () {
		if (isMusicOn == 0) {
			musicWasOn = true;
			isMusicOn = 1;
		}
		AdNetwork.ShowRewardedVideo (() => {
			adFinished = true;
			nextRewIn = Time.time + rewRate;
		});
	}

	public void BannerShow () {
		AdNetwork.ShowBanner ();
	}

	public void BannerRemove () {
		AdNetwork.HideBanner ();
	}

	public void ShowGameStatic () {
		if (adCounter >= adsEvery) {
			AdNetwork.ShowInterstitial ();
			adCounter = 0;
			PlayerPrefs.SetInt ("adCounter", adCounter);
		}
	}

	public void ShowCBMore () {
		AdNetwork.ShowMoreGames ();
	}

	public void GPSLogin () {
		gpsFirstLog = true;
		Social.localUser.Authenticate ((bool success) => {
			gpsLoggedIn = success;
		});
	}

	public void AchieveScore () {
		Social.ReportProgress ("ACHIEVEMENT_ID_100M", 100, (bool success) => { });
	}

	public void AchieveSnail () {
		Social.ReportProgress ("ACHIEVEMENT_ID_CAMEL", 100, (bool success) => { });
	}

	public void RateGame () {
		GameMaster.ratedAlready = 1;
		PlayerPrefs.SetInt ("Rated", 1);
		Application.OpenURL (PleaseRate.url);
	}

	public void FBLike () {
		Application.OpenURL ("https://www.facebook.com/studio.example");
	}

	public void Exit () {
		Application.Quit ();
	}
}
