/*
 * Reports whether a side trigger touches "World"-tagged objects through static rHit and lHit,
 * which PlayerControls reads to block lane changes; beRight picks the flag, and exit clears it.
 */
using UnityEngine;

public class SideCollider : MonoBehaviour {
	public bool beRight;
	public static bool rHit;
	public static bool lHit;

	// Use this for initialization
	void Start () {
		rHit = false;
		lHit = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "World") {
			if (beRight) {
				rHit = true;
			} else {
				lHit = true;
			}
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "World") {
			if (beRight) {
				rHit = false;
			} else {
				lHit = false;
			}
		}
	}
}
