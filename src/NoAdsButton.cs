using UnityEngine;

// destroy the no-ads button
public class NoAdsButton : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{ 
		// Removes the object as soon as it starts, so the button never stays on screen.
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

}
