using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Character select screen: each cr* method stores its id in GameMaster.crID and in the "crid"
/// pref, then shows the preview as locked or unlocked from the matching UnlockManager flag.
/// </summary>
public class Menu : MonoBehaviour {


	private GameMaster gmObject;
	private UnlockManager umObject;
	public CreaturePreview crPreview;
	public Light spLight;
	public Animator Lighti;
	public ParticleSystem unlockParticle;
	public GameObject payUpTeil;
	public AudioClip buttonSound;
	public AudioClip buttonWrong;
	public AudioClip buttonUnlock;


	// Use this for initialization
	void Start () 
	{
		// get objects
		gmObject = GameObject.Find ("GameMaster").GetComponent<GameMaster> ();
		// Both components must sit on the one object named "GameMaster", or the unlock checks
		// below hit a null reference.
		umObject = GameObject.Find ("GameMaster").GetComponent<UnlockManager> ();

		// define selected creature by CrID 
		if (GameMaster.crID == 0) {
			// Sheep is always unlocked, so id 0 never reads an UnlockManager flag.
			crSheep ();
		}
		// Each branch re-runs the select method for the saved id so the preview, light and pop
		// match on load. An id outside 0 to 14 selects nothing.
		if (GameMaster.crID == 1) {
			crPig ();
		}
		if (GameMaster.crID == 2) {
			crPenguin ();
		}
		if (GameMaster.crID == 3) {
			crCock ();
		}
		if (GameMaster.crID == 4) {
			crCow ();
		}
		if (GameMaster.crID == 5) {
			crChick ();
		}
		if (GameMaster.crID == 6) {
			crHorse ();
		}
		if (GameMaster.crID == 7) {
			crRabbit ();
		}
		if (GameMaster.crID == 8) {
			crUnicorn ();
		}
		if (GameMaster.crID == 9) {
			crCamel ();
		}
		if (GameMaster.crID == 10) {
			crDog ();
		}
		if (GameMaster.crID == 11) {
			crMouse ();
		}
		if (GameMaster.crID == 12) {
			crGhost ();
		}
		if (GameMaster.crID == 13) {
			crMonkey ();
		}
		if (GameMaster.crID == 14) {
			crCat ();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}


//
// begin creatures
//	
	public void crSheep()
	{
		// set cr id and is active
		GameMaster.crID = 0;
		// The id is saved even when the creature is locked, so a locked creature can be the stored
		// pick.
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		crPreview.crIsUnlocked = true;
		// animator set cr LED
		Lighti.SetInteger ("Light", 8);
		// board pop animation
		CreaturePreview.doPop = true;

	}
//
	public void crPig()
	{	
		// set cr id
		GameMaster.crID = 1;
		// Saved before the lock check, so browsing to a locked creature still overwrites the last
		// unlocked choice.
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crPig == 1) 
		{
			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;

		} 
		else 
		{
			// Light value 0 marks locked and 8 marks unlocked; no pop plays for a locked creature.
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
//
	public void crPenguin()
	{
		// set cr id
		GameMaster.crID = 2;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crPenguin == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;

		} 
		else 
		{
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		
		}
	}
//
	public void crUnicorn()
	{
		// set cr id
		GameMaster.crID = 8;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crUnicorn == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;

		} 
		else 
		{
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);

		}
	}
//
	public void crRabbit()
	{
		// set cr id
		GameMaster.crID = 7;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crRabbit == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;

		} 
		else 
		{

			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crHorse()
	{
		// set cr id
		GameMaster.crID = 6;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);


		// is unlocked check
		if (umObject.crHorse == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;
		} 
		else 
		{
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crCow()
	{
		// set cr id
		GameMaster.crID = 4;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crCow == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;
		} 
		else 
		{

			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);

		}
	}
	public void crCock()
	{
		// set cr id
		GameMaster.crID = 3;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crCock == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;
		} 
		else 
		{

			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);

		}
	}
	public void crDog()
	{
		// set cr id
		GameMaster.crID = 10;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crDog == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;
		} 
		else 
		{
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crChick()
	{
		// set cr id
		GameMaster.crID = 5;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crChicken == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;
		} 
		else 
		{

			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
public void crMouse()
	{
		// set cr id
		GameMaster.crID = 11;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crMouse == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;
		} 
		else 
		{

			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);

		}
	}
	public void crCamel()
	{
		// set cr id
		GameMaster.crID = 9;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crCamel == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;
		} 
		else 
		{
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crGhost()
	{
		// set cr id
		GameMaster.crID = 12;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crGhost == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;
		} 
		else 
		{
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crMonkey()
	{

		// set cr id
		GameMaster.crID = 13;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crMonkey == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;
		} 
		else 
		{
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}

	}
	public void crCat()
	{
		// set cr id!!!
		GameMaster.crID = 14;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);

		// is unlocked check
		if (umObject.crCat == 1) {

			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// board pop animation
			CreaturePreview.doPop = true;
		} 
		else 
		{

			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
// end of creature calls

// ----------------------------


	public void UnlockCreatureCash()
	{
	}

//
// Price Unlock
//	

	public void UnlockCreature()
	{    		
		// is enougth coin ? -> add Creature
		if (GameMaster.totalCoins >= 500) {
			
			// sub coins
			GameMaster.totalCoins = GameMaster.totalCoins - 500;
			
			// creature to unlock
			// is unlocked
			crPreview.crIsUnlocked = true;
			// animator set cr LED
			Lighti.SetInteger ("Light", 8);
			// Effects and the coin save run before the per-creature flag is written below.
			unlockParticle.Play ();
			// save active coins
			PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);
			// creature pay up
			Instantiate (payUpTeil, transform.position, Quaternion.identity);		
			// board pop
			CreaturePreview.doPop = true;		

			// play sound
			// buy sound
			if (GameMaster.isSoundOn == 0) {
				// isSoundOn uses 0 to mean sound on; every sound in this class checks it that way.
				AudioSource.PlayClipAtPoint (buttonUnlock, Vector3.zero, 1f);
			}
				
			// save unlock!!! ( I know , cheap and uneffecting! )

			// Piggy
			if (GameMaster.crID == 1) {
			umObject.crPig = 1;
			PlayerPrefs.SetInt ("crPig", 1);
			} 
			// penguin
			if (GameMaster.crID == 2) {
			umObject.crPenguin = 1;	
			PlayerPrefs.SetInt ("crPenguin", 1);
			} 
			// cock
			if (GameMaster.crID == 3) {
			umObject.crCock = 1;	
			PlayerPrefs.SetInt ("crCock", 1);
			}
			// Cow
			if (GameMaster.crID == 4) {
			umObject.crCow = 1;	
			PlayerPrefs.SetInt ("crCow", 1);
			} 
			// chicken
			if (GameMaster.crID == 5) {
			umObject.crChicken = 1;
			PlayerPrefs.SetInt ("crChicken", 1);
			} 
			//Horse
			if (GameMaster.crID == 6) {
			umObject.crHorse = 1;	
			PlayerPrefs.SetInt ("crHorse", 1);
			} 
			//Rabbit
			if (GameMaster.crID == 7) {
			umObject.crRabbit = 1;
			PlayerPrefs.SetInt ("crRabbit", 1);
			}
			// Unicorn!
			if (GameMaster.crID == 8) {
			umObject.crUnicorn = 1;
			PlayerPrefs.SetInt ("crUnicorn", 1);
			} 
			// Camel
			if (GameMaster.crID == 9) {
			umObject.crCamel = 1;	
			PlayerPrefs.SetInt ("crCamel", 1);
			// Only buying the camel triggers this achievement call.
			gmObject.AchieveSnail ();
			} 
			// dog
			if (GameMaster.crID == 10) {
			umObject.crDog = 1;
			PlayerPrefs.SetInt ("crDog", 1);
			} 
			// Mouse
			if (GameMaster.crID == 11) {
			umObject.crMouse = 1;	
			PlayerPrefs.SetInt ("crMouse", 1);
			} 
			// geist
			if (GameMaster.crID == 12) {
			umObject.crGhost = 1;	
			PlayerPrefs.SetInt ("crGhost", 1);
			}
			// monkey!
			if (GameMaster.crID == 13) {
			umObject.crMonkey = 1;	
			PlayerPrefs.SetInt ("crMonkey", 1);
			} 
			// cat
			if (GameMaster.crID == 14) {
			umObject.crCat = 1;
			PlayerPrefs.SetInt ("crCat", 1);
			} 

		}
		else
		{
			// Not enough coins: nothing changes, and only the error sound plays.
			if (GameMaster.isSoundOn == 0) {
			AudioSource.PlayClipAtPoint (buttonWrong, Vector3.zero, 1f);
			}
		}

	}
}
