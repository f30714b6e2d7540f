/*
 * Turns trigger contacts into static hit flags that other scripts read. Entering a collider tagged
 * World, Pit, Water, Fire or Spike sets the matching flag and destroys this object. Start clears
 * every flag, because static values outlive the scene.
 */
using UnityEngine;

public class KillCollider : MonoBehaviour {

	public static bool hitWorld = false;
	public static bool hitSpike = false;
	public static bool hitWater = false;
	public static bool hitFire = false;
	public static bool hitPit = false;
	/// <summary>
	/// Set by the first Pit, Water, Fire or Spike hit so later enters are ignored; World hits do
	/// not set it.
	/// </summary>
	bool cantHit = false;

	// Use this for initialization
	void Start () {
	
		hitPit = false;
		hitWorld = false;
		hitWater = false;
		hitSpike = false;
		hitFire = false;
		cantHit = false;
	}

	void OnTriggerEnter(Collider other)
	{
		// World contacts are ignored once a pit was hit, so a pit fall is not also read as a world
		// hit.
		if (other.gameObject.tag == "World" && cantHit == false && hitPit == false) {
			hitWorld = true;
			Destroy (gameObject);
		}

		// Destroy is deferred to the end of the frame, so later checks in this call still run;
		// cantHit keeps a second hazard flag from being set.
		if (other.gameObject.tag == "Pit" && cantHit == false) {
			hitPit = true;
			cantHit = true;
			Destroy (gameObject);
		}

		if (other.gameObject.tag == "Water" && cantHit == false) {
			hitWater = true;
			cantHit = true;
			Destroy (gameObject);
		}

		if (other.gameObject.tag == "Fire" && cantHit == false) {
			hitFire = true;
			cantHit = true;
			Destroy (gameObject);
		}

		if (other.gameObject.tag == "Spike" && cantHit == false) {
			hitSpike = true;
			cantHit = true;
			Destroy (gameObject);
		}



	}

	void OnTriggerExit(Collider other)
	{
		// There is no exit case for pits: hitPit stays set until PlayerControls handles the death.
		if (other.gameObject.tag == "World") {
			hitWorld = false;
		}
		if (other.gameObject.tag == "Water") {
			hitWater = false;
		}
		if (other.gameObject.tag == "Fire") {
			hitFire = false;
		}
		if (other.gameObject.tag == "Spike") {
			hitSpike = false;
		}
	}
}
