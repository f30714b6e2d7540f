using UnityEngine;

/// <summary>
/// A world block moving toward the player at WorldManager.speed. A base block becomes the end of the
/// line when it is laid, so the last one laid (at z 80) is the first end. A pooled block that
/// WorldManager activates joins on at the end of the line, becomes the new end and lets WorldManager
/// spawn again; once behind the player it goes inactive, back into the pool, and it comes back with
/// all its coins.
/// </summary>
public class BlockScript : MonoBehaviour {

	public bool pooled;			// one of WorldManager.worldBlocks, not a base block
	public Transform farEnd;	// where the next block joins on
	public float behindZ;		// farEnd behind this z: the block has passed the player

	void OnEnable () {
		if (pooled) {
			transform.position = WorldManager.endOfLine.position;
			WorldManager.canSpawn = true;
		}
		WorldManager.endOfLine = farEnd;
		foreach (var coin in GetComponentsInChildren<CoinScript> (true))
			coin.gameObject.SetActive (true);
	}

	void Update () {
		transform.position = transform.position + new Vector3 (0, 0, WorldManager.speed * Time.deltaTime);

		if (farEnd.position.z < behindZ) {
			gameObject.SetActive (false);
		}
	}
}
