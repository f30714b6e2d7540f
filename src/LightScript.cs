using UnityEngine;

public class LightScript : MonoBehaviour {

	private Light lighti;
	// Use this for initialization
	void Start () {
	
		lighti = GetComponent<Light> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// This is checked every frame, so a change to the setting takes effect at once. A value of
		// 0 gives hard shadows, any other value turns shadows off.
		if (GameMaster.shadowsOn == 0) {
			lighti.shadows = LightShadows.Hard;
		} else {
			lighti.shadows = LightShadows.None;
		}
	}
}
