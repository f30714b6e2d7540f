using UnityEngine;

/// <summary>
/// Spins around the Y axis at speed degrees per second.
/// </summary>
public class Rotate : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Scaling by deltaTime keeps the spin rate the same at any frame rate.
		transform.Rotate (0 , speed * Time.deltaTime , 0);
	}
}
