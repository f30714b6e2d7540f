using UnityEngine;

/// <summary>
/// The creature select board: shows the creature that GameMaster.crID names, with its play button
/// when it is unlocked and its unlock button when it is not. Setting doPop plays the pop once.
/// </summary>
public class CreaturePreview : MonoBehaviour {

	public bool crIsUnlocked;
	public static bool doPop;
	public GameObject[] creatures;		// one for each creature id
	public GameObject playButton;
	public GameObject unlockButton;
	private Animator anim;

	void Awake () {
		anim = GetComponent<Animator> ();
	}

	void Update () {
		for (int i = 0; i < creatures.Length; i++) {
			creatures [i].SetActive (i == GameMaster.crID);
		}
		playButton.SetActive (crIsUnlocked);
		unlockButton.SetActive (!crIsUnlocked);

		if (doPop) {
			doPop = false;
			anim.SetTrigger ("Pop");
		}
	}
}
