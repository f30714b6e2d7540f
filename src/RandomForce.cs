using UnityEngine;

/// <summary>
/// Throws the body once on start with a random force: sideways -200 to 199, upward 600 to 699,
/// depth -20 to -49.
/// </summary>
public class RandomForce : MonoBehaviour {

	private Rigidbody rigi;

	// Use this for initialization
	void Awake () 
	{
		// Needs a Rigidbody on the same object, fetched in Awake so Start can use it.
		rigi = GetComponent<Rigidbody> ();
	}
	void Start () 
	{
		// The int overload of Random.Range excludes the max, and (-20, -50) has min above max.
		rigi.AddForce (Random.Range (-200, 200), Random.Range (600, 700), Random.Range (-20, -50));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
