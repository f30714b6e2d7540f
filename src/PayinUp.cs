using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pop-up showing a coin amount; it removes itself after deleteTime seconds.
/// </summary>
public class PayinUp : MonoBehaviour {

	public int howMuch;
	public UnityEngine.UI.Text coinText;
	public float deleteTime;
	// Use this for initialization
	void Start () 
	{
		// Concatenating with an empty string turns the int into text, for example 500 shows as
		// "500".
		coinText.text = string.Empty+howMuch;
		Destroy (gameObject, deleteTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
