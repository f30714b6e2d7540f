using UnityEngine;
using UnityEngine.UI;

public class TimerDebug : MonoBehaviour
{	/*usage:
	 * add to a canvas, enable on debug in inspector
	 *   |---Debug Text---|
	 * 
	 * trying to debug:
	 * 		timey wimey stuff
	 */
	Text texti;

	GameMaster gmObject;

	void Start () {
		gmObject = GameObject.Find ("GameMaster").GetComponent<GameMaster>();
		texti = GetComponent<Text>();
	}

	/// <summary>
	/// Needs a Text on this object and a "GameMaster" object. The text is rewritten every frame.
	/// </summary>
	void Update () {
		texti.text = "Time: " + Time.time + "|   next: " + gmObject.nextRewIn;
	}
}
