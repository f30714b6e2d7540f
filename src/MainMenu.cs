/*
 * Main menu controller for a scene: it switches between main, world select, creature select,
 * options and credits panels, sells world unlocks for coins, and forwards social, rating and
 * rewarded-video actions to the GameMaster object. Update rebuilds button states every frame from
 * GameMaster statics and UnlockManager fields, so other methods only change that state. Each panel
 * change plays an "out" animator trigger, waits half a second in a coroutine, then swaps panels,
 * sets currentPosition and fires the matching "in" trigger. Sounds play only while
 * GameMaster.isSoundOn is 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UI = UnityEngine.UI;
using GooglePlayGames;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Panel currently shown and used by Escape: 1 main, 2 world select, 3 creature select, 4
	/// options, 5 credits.
	/// </summary>
	public int currentPosition;
	public UI.Text coinCounter;
	public GameObject mainMenu;
	public GameObject options;
	public GameObject worldSel;
	public GameObject credits;
	public GameObject creatureSel;
	public GameObject rateButton;
	public AudioClip buttonSound;
	public AudioClip buttonWrong;
	public AudioClip buttonUnlock;

	public UI.Image butCrypt;
	public UI.Image butBeach;
	public Color enabledCol;
	public Color disabledCol;
	public GameObject cryptPlay;
	public GameObject cryptUnlock;
	public GameObject beachPlay;
	public GameObject beachUnlock;
	/// <summary>
	/// Coin costs compared against GameMaster.totalCoins both for the unlock button sprite and for
	/// the purchase itself.
	/// </summary>
	public int priceCrypt;
	public int priceBeach;
	public GameObject payUpPref;
	public UI.Image unCryptBut;
	public UI.Image unBeachBut;
	public UI.Image unCreatureBut;
	public Sprite spriteEnabled;
	public Sprite spriteDisabled;

	public UI.Text loginText;
	public UI.Text loginTextOptions;

	public GameObject videoAdButton;
	public GameObject videoAdCanvas;

	private Animator anim;
	/// <summary>
	/// Both lookups find the object named "GameMaster", so Start fails if that object or either
	/// component is absent.
	/// </summary>
	private GameMaster gmObject;
	private UnlockManager umObject;

	void Start () {
		gmObject = GameObject.Find ("GameMaster").GetComponent<GameMaster> ();
		umObject = GameObject.Find ("GameMaster").GetComponent<UnlockManager> ();
		anim = GetComponent<Animator>();

		gmObject.BannerShow ();
		
		// menuPoint 1 opens the main menu and 2 reopens creature select; any other value activates
		// no panel and leaves currentPosition at its serialized value.
		if (GameMaster.menuPoint == 1) {
			currentPosition = 1;
			mainMenu.SetActive (true);
			anim.SetTrigger ("MainI");
		}

		if (GameMaster.menuPoint == 2) {
			currentPosition = 3;
			creatureSel.SetActive (true);
			anim.SetTrigger ("CreatureI");
		}


		// Automatic sign-in happens only while no attempt has been recorded and the first-login
		// flag is false; GPSButton sets gpsLogTry to 1 on sign-out, which stops this path.
		if (gmObject.gpsLogTry == 0 && GameMaster.gpsFirstLog == false) {
			gmObject.GPSLogin ();
		}

	}

	void Update () {

		// video ad
		if (gmObject.adIsReady && Time.time > gmObject.nextMenuRewIn) {
			videoAdButton.SetActive (true);
		}
		else {
			videoAdButton.SetActive (false);
		}


		// gpsLogin
		if (gmObject.gpsLoggedIn) {
			loginText.text = ("Logout");
			loginTextOptions.text = ("Logout");
		}
		else {
			loginText.text = ("Login");
			loginTextOptions.text = ("Login");
		}
			
		// coinCounter
		coinCounter.text = "" + GameMaster.totalCoins;

		// cryptKeys 
		if (umObject.stCrypt == 1) {
			butCrypt.color = enabledCol;
			cryptPlay.SetActive (true);
			cryptUnlock.SetActive (false);
		} 
		else {
			butCrypt.color = disabledCol;
			cryptPlay.SetActive (false);
			cryptUnlock.SetActive (true);
		}

		// BeachKeys 
		if (umObject.stBeach == 1) {
			butBeach.color = enabledCol;
			beachPlay.SetActive (true);
			beachUnlock.SetActive (false);
		} 
		else {
			butBeach.color = disabledCol;
			beachPlay.SetActive (false);
			beachUnlock.SetActive (true);
		}

		// Unlocker buttons
		if (GameMaster.totalCoins >= priceCrypt) {
			unCryptBut.sprite = spriteEnabled;
		}
		else {
			unCryptBut.sprite = spriteDisabled;
		}

		if (GameMaster.totalCoins >= priceBeach) {
			unBeachBut.sprite = spriteEnabled;
		}
		else {
			unBeachBut.sprite = spriteDisabled;
		}

		// The creature unlock price is fixed at 500 here rather than taken from a field.
		if (GameMaster.totalCoins >= 500) {
			unCreatureBut.sprite = spriteEnabled;
		}
		else {
			unCreatureBut.sprite = spriteDisabled;
		}


		// escape
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (currentPosition == 1) {Exit ();}
			if (currentPosition == 2) {backMain ();}
			if (currentPosition == 3) {backWorld ();}
			if (currentPosition == 4) {backOptions ();}
			if (currentPosition == 5) {backCredits ();}
		}

	}



	public void NoAds()
	{


	}

	public void FaceBook(){
		gmObject.FBLike ();
	}

	public void Play(){
		StartCoroutine ( butPlay () );

		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}
	IEnumerator butPlay () {
		anim.SetTrigger ("MainO");
		yield return new WaitForSeconds (.5f);

		mainMenu.SetActive (false);
		worldSel.SetActive (true);
		currentPosition = 2;
		anim.SetTrigger ("WorldI");
	}

	public void Credits(){
		StartCoroutine (butCredits ());

		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}
	IEnumerator butCredits () {
		anim.SetTrigger ("MainO");
		yield return new WaitForSeconds (.5f);

		credits.SetActive (true);
		mainMenu.SetActive (false);
		currentPosition = 5;
		anim.SetTrigger ("CreditsI");

	}

	public void Options(){
		StartCoroutine (butOptions ());

		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}
	IEnumerator butOptions () {
		anim.SetTrigger ("MainO");
		yield return new WaitForSeconds (.5f);

		options.SetActive (true);
		mainMenu.SetActive (false);
		currentPosition = 4;
		anim.SetTrigger ("OptionI");
	}

	public void Info(){
		PlayerPrefs.DeleteAll ();
	}

	public void Exit(){
		gmObject.Exit ();
	}

	public void WorldRiver(){
		StartCoroutine ( butWorld () );
		GameMaster.stageToLoad = 3;

		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}

	}
	/// <summary>
	/// Setting state 2 before the delayed UnlockCrypt stops a second tap from paying again, since
	/// the purchase needs state 0; e.g. 750 coins and price 500 leave 250, saved under "Coins" at
	/// once.
	/// </summary>
	public void Crypt_UnlockCreds(){

		if (umObject.stCrypt == 0) {
			if (GameMaster.totalCoins >= priceCrypt) {
				umObject.stCrypt = 2;
				GameMaster.totalCoins -= priceCrypt;
				PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);
				StartCoroutine (UnlockCrypt ());
				Instantiate (payUpPref, transform.position, Quaternion.identity);


				if (GameMaster.isSoundOn == 0) {
					AudioSource.PlayClipAtPoint (buttonUnlock, Vector3.zero);
					AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
				}
			} else {
				if (GameMaster.isSoundOn == 0) {
					AudioSource.PlayClipAtPoint (buttonWrong, Vector3.zero);
				}
			}
		}
	}

	public void Crypt_UnlockCash(){

	}
	/// <summary>
	/// Only an unlocked world (state 1) moves on to creature select; WorldRiver has no such check.
	/// </summary>
	public void WorldCrypt(){
		if (umObject.stCrypt == 1) {
			StartCoroutine (butWorld ());
			GameMaster.stageToLoad = 4;

			if (GameMaster.isSoundOn == 0) {
				AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
			}
		}
	}

	/// <summary>
	/// After 0.2 s the state becomes 1, is saved as "stCrypt", and the achievement is reported with
	/// an empty callback.
	/// </summary>
	IEnumerator UnlockCrypt () {
		yield return new WaitForSeconds (0.2F);
		umObject.stCrypt = 1;
		PlayerPrefs.SetInt ("stCrypt", 1);
		Social.ReportProgress("ACHIEVEMENT_ID_CRYPT", 100, (bool success) => { });
	}



	/// <summary>
	/// Same flow as Crypt_UnlockCreds, using stBeach, priceBeach and the "stBeach" key.
	/// </summary>
	public void Beach_UnlockCreds(){

		if (umObject.stBeach == 0) {
			if (GameMaster.totalCoins >= priceBeach) {
				umObject.stBeach = 2;
				GameMaster.totalCoins -= priceBeach;
				PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);
				StartCoroutine (UnlockBeach ());
				Instantiate (payUpPref, transform.position, Quaternion.identity);

				if (GameMaster.isSoundOn == 0) {
					AudioSource.PlayClipAtPoint (buttonUnlock, Vector3.zero);
					AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
				}

			} else {
				if (GameMaster.isSoundOn == 0) {
					AudioSource.PlayClipAtPoint (buttonWrong, Vector3.zero);
				}
			}
		}
	}

	public void Beach_UnlockCash(){

	}
	public void WorldBeach(){
		if (umObject.stBeach == 1) {
			StartCoroutine (butWorld ());
			GameMaster.stageToLoad = 5;

			if (GameMaster.isSoundOn == 0) {
				AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
			}
		}
	}

	IEnumerator UnlockBeach () {
		yield return new WaitForSeconds (0.2F);
		umObject.stBeach = 1;
		PlayerPrefs.SetInt ("stBeach", 1);
		Social.ReportProgress("ACHIEVEMENT_ID_BEACH", 100, (bool success) => { });
	}


	/// <summary>
	/// Shared by all three world buttons; stageToLoad is set by the caller right after this
	/// coroutine starts, and it is read later through GameMaster.ToStage.
	/// </summary>
	IEnumerator butWorld () {
		anim.SetTrigger ("WorldO");
		yield return new WaitForSeconds (.5f);

		worldSel.SetActive (false);
		creatureSel.SetActive (true);
		currentPosition = 3;
		anim.SetTrigger ("CreatureI");
	}

	public void backMain(){
		StartCoroutine (butBackMain ());

		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}
	IEnumerator butBackMain () {
		anim.SetTrigger ("WorldO");
		yield return new WaitForSeconds (.5f);

		worldSel.SetActive (false);
		mainMenu.SetActive (true);
		currentPosition = 1;
		anim.SetTrigger ("MainI");

	}

	public void backWorld(){
		StartCoroutine (butBackWorld ());

		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}
	IEnumerator butBackWorld () {
		anim.SetTrigger ("CreatureO");
		yield return new WaitForSeconds (.5f);

		worldSel.SetActive (true);
		creatureSel.SetActive (false);
		currentPosition = 2;
		anim.SetTrigger ("WorldI");

	}

	public void backOptions(){
		StartCoroutine (butBackOptions ());

		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}
	IEnumerator butBackOptions () {
		anim.SetTrigger ("OptionO");
		yield return new WaitForSeconds (.5f);

		options.SetActive (false);
		mainMenu.SetActive (true);
		currentPosition = 1;
		anim.SetTrigger ("MainI");
	}

	public void backCredits(){
		StartCoroutine (butBackCredits ());

		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}
	IEnumerator butBackCredits () {
		anim.SetTrigger ("CreditsO");
		yield return new WaitForSeconds (.5f);

		credits.SetActive (false);
		mainMenu.SetActive (true);
		currentPosition = 1;
		anim.SetTrigger ("MainI");
	}

	/// <summary>
	/// Loads the stage chosen earlier by one of the world buttons.
	/// </summary>
	public void butToStage(){
		gmObject.ToStage ();
		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	public void MailMe()
	{
		string email = "contact@studio.example";
		string subject = MyEscapeURL("Cuby Creatures");
		string body = MyEscapeURL(" ");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void Incompetech() {
		Application.OpenURL("http://incompetech.com/");
	}

	public void PPolicy() {
		Application.OpenURL("http://studio.example/privacy/privacy-policy.html");
	}

	public void RateButton () {
		gmObject.RateGame ();
		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	public void MoreButton () {
		gmObject.ShowCBMore ();
		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	public void LeaderButton () {
		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
		// GPSLogin is started but not awaited, so the leaderboard UI is requested straight away
		// whether or not sign-in has finished.
		if (gmObject.gpsLoggedIn == false) {
			gmObject.GPSLogin ();
		}
		Social.ShowLeaderboardUI ();
	}

	public void AchieveButton () {
		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
		if (gmObject.gpsLoggedIn == false) {
			gmObject.GPSLogin ();
		}
		Social.ShowAchievementsUI();
	}


	public void GPSButton () {
		if ( GameMaster.isSoundOn == 0 ) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}

		// Signing out also records gpsLogTry = 1 and saves "GPSlog" as 1.
		if (gmObject.gpsLoggedIn == true) {
			PlayGamesPlatform.Instance.SignOut ();
			gmObject.gpsLoggedIn = false;
			gmObject.gpsLogTry = 1;
			PlayerPrefs.SetInt ("GPSlog", 1);
		} 
		else {
			gmObject.GPSLogin ();
		}
	}



	//////////////////////////////////////////////////////////////////////////////// ads
	public void VideoAdGo(){

		StartCoroutine (AdHandle ());
		// Hidden at once so the ad cannot be started twice before the cooldown set in AdHandle
		// takes effect.
		videoAdButton.SetActive (false);

	}
	IEnumerator AdHandle(){
		gmObject.ShowAd ();
		// Cooldown starts when the ad is shown, not when it ends.
		gmObject.nextMenuRewIn = Time.time + gmObject.rewMenuRate;
		// Polls once per frame until GameMaster reports the ad finished; if that flag never
		// becomes true, the coroutine keeps waiting.
		while (gmObject.adFinished == false) {
			yield return null;
		}
		yield return new WaitForSeconds(0.1F);
		videoAdCanvas.SetActive (true);
		GameMaster.isMusicOn = 0;

		// Cleared here so the next ad's wait starts from false; the reward canvas then stays up
		// for 2.2 s.
		gmObject.adFinished = false;
		yield return new WaitForSeconds(2.2F);
		videoAdCanvas.SetActive (false);

	}
		
}
