/*
 * Shows and toggles the shadow setting on a UI button: Update picks the sprite from
 * GameMaster.shadowsOn each frame, and ShadowBut sets 0 when the value is 1 and 1 otherwise,
 * saving it under the "Shadow" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShadowOption : MonoBehaviour {

	Image spriti;
	public Sprite onSprite;
	public Sprite offSprite;

	GameMaster gmObject;

	void Start () {
		spriti = GetComponent<Image>();
		gmObject = GameObject.Find ("GameMaster").GetComponent<GameMaster>();
	}

	void OnEnable () {
		spriti = GetComponent<Image>();
	}

	void Update () {
		if (GameMaster.shadowsOn == 1) {
			spriti.sprite = offSprite;
		}
		if (GameMaster.shadowsOn == 0) {
			spriti.sprite = onSprite;
		}
	}

	public void ShadowBut() {
		if (GameMaster.shadowsOn == 1)
		{
			GameMaster.shadowsOn = 0;
			PlayerPrefs.SetInt ("Shadow", GameMaster.shadowsOn);
		} else {
			GameMaster.shadowsOn = 1;
			PlayerPrefs.SetInt ("Shadow", GameMaster.shadowsOn);
		}
	}
}
