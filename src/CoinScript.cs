using UnityEngine;

/// <summary>
/// A coin on a world block: the player touching it collects it.
/// </summary>
public class CoinScript : MonoBehaviour {

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			// PlayerControls plays the coin sound
			PlayerControls.coinCollected = true;
			GameMaster.totalCoins++;
			gameObject.SetActive (false);
		}
	}
}
