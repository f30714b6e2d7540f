using UnityEngine;
using UnityEngine.SceneManagement;

public class PleaseRate : MonoBehaviour {

	private Animator anim;
	public GameObject mainM;
	// the store page, also opened by GameMaster.RateGame
	public const string url = "market://details?id=com.ixnolia.CubyCreaturesRunning";

	// Use this for initialization
	void Awake () 
	{
		anim = GetComponent<Animator> ();

		// if is false also open is false then show rate
		if (GameMaster.noRate == false && GameMaster.ratedAlready == 0) 
		{
		if (GameMaster.nrOfBootUps == 3 || GameMaster.nrOfBootUps == 5 || GameMaster.nrOfBootUps == 8) {
			anim.SetTrigger ("Dialog");
			// pause main buttons
			mainM.SetActive (false);
		} 
		else
		{
			gameObject.SetActive (false);
		}
		} 
		else
		{
			gameObject.SetActive (false);
		}
	}

	void Update()
	{
		if (GameMaster.noRate == false && GameMaster.ratedAlready == 0) 
		{
			if (GameMaster.nrOfBootUps == 3 || GameMaster.nrOfBootUps == 5 || GameMaster.nrOfBootUps == 8) {
				
				// pause main buttons
				mainM.SetActive (false);
			} 
		}
		else
		{
			// resume main buttons
			mainM.SetActive (true);
		}
	}

	// no more?
	public void NoMoreRate()
	{
		GameMaster.noRate = true;
		gameObject.SetActive (false);
		mainM.SetActive (true);
	}

	// open the store page
	public void RateGO()
	{
		GameMaster.ratedAlready = 1;
		PlayerPrefs.SetInt ("Rated" , 1);
		#if UNITY_EDITOR
		Debug.Log ("hide me in the editor");
		#else
		Application.OpenURL(url);
		#endif
	}
}
