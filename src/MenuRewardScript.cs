using UnityEngine;
using System.Collections;

/// <summary>
/// Adds a one-time 200-coin reward half a second after spawning, then removes itself 2.5 s later, 3
/// s in all.
/// </summary>
public class MenuRewardScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (GiveMoney ());
	}


	// take some time , then give the gold
	IEnumerator GiveMoney()
	{
		yield return new WaitForSeconds (0.5f);
		// Only the in-memory total changes; this script does not save it to the "Coins" pref.
		GameMaster.totalCoins = GameMaster.totalCoins + 200;
		yield return new WaitForSeconds (2.5f);
		Destroy (gameObject);
	}
	
}
