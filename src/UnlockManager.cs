using UnityEngine;

/// <summary>
/// What the player has bought. Worlds: 0 locked, 2 being bought, 1 unlocked; creatures: 1 unlocked.
/// MainMenu and Menu save each under its own name; they are loaded back here at the start.
/// </summary>
public class UnlockManager : MonoBehaviour {

	public int stCrypt;
	public int stBeach;
	public int crPig;
	public int crPenguin;
	public int crCock;
	public int crCow;
	public int crChicken;
	public int crHorse;
	public int crRabbit;
	public int crUnicorn;
	public int crCamel;
	public int crDog;
	public int crMouse;
	public int crGhost;
	public int crMonkey;
	public int crCat;

	// Awake, so the menus find the unlocks in place when they start
	void Awake () {
		stCrypt = PlayerPrefs.GetInt ("stCrypt");
		stBeach = PlayerPrefs.GetInt ("stBeach");
		crPig = PlayerPrefs.GetInt ("crPig");
		crPenguin = PlayerPrefs.GetInt ("crPenguin");
		crCock = PlayerPrefs.GetInt ("crCock");
		crCow = PlayerPrefs.GetInt ("crCow");
		crChicken = PlayerPrefs.GetInt ("crChicken");
		crHorse = PlayerPrefs.GetInt ("crHorse");
		crRabbit = PlayerPrefs.GetInt ("crRabbit");
		crUnicorn = PlayerPrefs.GetInt ("crUnicorn");
		crCamel = PlayerPrefs.GetInt ("crCamel");
		crDog = PlayerPrefs.GetInt ("crDog");
		crMouse = PlayerPrefs.GetInt ("crMouse");
		crGhost = PlayerPrefs.GetInt ("crGhost");
		crMonkey = PlayerPrefs.GetInt ("crMonkey");
		crCat = PlayerPrefs.GetInt ("crCat");
	}
}
