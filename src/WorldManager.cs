using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns the chosen player, lays the start track, and activates pooled world blocks by tier as
/// travelDistance grows.
/// </summary>
public class WorldManager : MonoBehaviour {
	public int tierOne;							// deciding the number of worldblocks on each tier
	public int tierTwo;
	public int tierThree;
	public int maxBase;							// deciding the number of base peices
	public int minBase;
	public int currentTier;						// our current tier
	public bool doneStartin;					// start-up blocks are placed
	public static int travelDistance;			// our progress
	public GameObject[] baseBlocks;				// our base blocks
	public GameObject[] worldBlocks;			// all world blocks, covering those who are tier up, more on that down belowe
	public GameObject[] player;					// the actual shit
	public static float speed;					// the landspeed
	public float trueSpeed;						// the speed we need to have
	public static Transform endOfLine;			// end of line

	// Use this for initialization
	void Awake () {
		canSpawn = false;
		doneStartin = false;
		// GameMaster.crID must be a valid index into player.
		Instantiate (player[GameMaster.crID], new Vector3(1.3f,2.07f,-17.62f), Quaternion.identity);
	}

	void Start () {
		// timeScale is reset to 1 so WaitForSeconds and the distance timer run.
		Time.timeScale = 1;
		StartCoroutine (StageInit ());
		travelDistance = 0;
		currentTier = 1;
	}

	void DistanceCount () {
		travelDistance++;
	}

	IEnumerator StageInit () {
		// The upper bound of the int Random.Range is excluded. Three blocks come from [0,
		// minBase), and the one at z 80 comes from [minBase, length). The start blocks are 40
		// apart from z -40 to 80.
		Instantiate(baseBlocks[Random.Range(0, minBase)], new Vector3(0, 0, 0), Quaternion.identity);
		Instantiate(baseBlocks[Random.Range(0, minBase)], new Vector3(0, 0, -40), Quaternion.identity);
		Instantiate(baseBlocks[Random.Range(0, minBase)], new Vector3(0, 0, 40), Quaternion.identity);
		Instantiate(baseBlocks[Random.Range(minBase, baseBlocks.Length)], new Vector3(0, 0, 80), Quaternion.identity);
		doneStartin = true;
		canSpawn = true;
		// Speed stays 0 for 0.2 s. Distance then ticks every 0.5 s, so tier 2 at 50 comes after
		// about 25 s.
		yield return new WaitForSeconds (0.2f);
		speed = trueSpeed;
		InvokeRepeating ("DistanceCount", 0.5f, 0.5f);
	}

	void Update () {
		// Exact matches work because travelDistance only ever rises by 1.
		if (travelDistance == 50) {
			currentTier = 2;
		}
		if (travelDistance == 95) {
			currentTier = 3;
		}
		if (travelDistance == 150) {
			currentTier = 4;
		}

		if (doneStartin) {			// the start-up stuff is done
			// endOfLine must be assigned before doneStartin is true. Clearing canSpawn means one
			// block per crossing until it is set true again.
			if (endOfLine.transform.position.z <= 75f && canSpawn) {		// havent spawned when the zeta is less than 75 and we can spawn
				canSpawn = false;											// so we cant spawn again without reaching this limit again
				if(currentTier == 1) {										// if we are in tier one (difficulty one)
					// worldBlocks is ordered by tier: each tier picks from index 0 up to its count
					// (excluded), and tier 4 skips the first tierOne blocks.
					SpawnBlock(Random.Range(0, tierOne));					// spawn a random block from tier one
				}
				if(currentTier == 2) {
					SpawnBlock(Random.Range(0, tierTwo));
				}
				if(currentTier == 3) {
					SpawnBlock(Random.Range(0, tierThree));
				}
				if(currentTier == 4) {
					SpawnBlock(Random.Range(tierOne, tierThree));
				}
			}
		}
		// The >= 5 keeps the counter alive while speed is still 0 during start-up.
		if (travelDistance >= 5 && speed == 0) {	// if we hit sheit
			CancelInvoke("DistanceCount");			// stop distance count
		}
	}

	void SpawnBlock(int i) {
		// An active block is already in use, so the method picks again from the same tier's range.
		if (!worldBlocks [i].activeInHierarchy) {
			worldBlocks [i].SetActive (true);
			Debug.Log ("activating " + worldBlocks [i]);
		} else {
			Debug.Log ("Rerolling");
			if (currentTier == 1) {										// if we are in tier one (difficulty one)
				SpawnBlock(Random.Range(0, tierOne));					// spawn a random block from tier one
			}
			if (currentTier == 2) {
				SpawnBlock(Random.Range(0, tierTwo));
			}
			if (currentTier == 3) {
				SpawnBlock(Random.Range(0, tierThree));
			}
			if (currentTier == 4) {
				SpawnBlock(Random.Range(tierOne, tierThree));
			}
		}
	}

	// spawning!
	public static bool canSpawn = true;

	public void Menu () {

	}
}
