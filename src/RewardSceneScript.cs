/*
 * Grants coins when enabled: a fixed 500 when isReward is set, otherwise a random present amount
 * shown in coinText. Each grant coroutine plays the cash sound, adds to the shared static
 * GameMaster.totalCoins, then saves it under "Coins". The button handlers then leave for the stage
 * or main scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardSceneScript : MonoBehaviour
{
    private GameMaster gmObject;
    public Text coinText;
    public bool isReward;
    private int presentWorth;
    private SoundSourceScript ssObject;

    void OnEnable()
    {
        // Both objects are looked up by name, so they must exist in the scene when this is
        // enabled; each re-enable grants coins again.
        ssObject = GameObject.Find("SoundSource").GetComponent<SoundSourceScript>();
        gmObject = GameObject.Find("GameMaster").GetComponent<GameMaster>(); //ゲームマスター
        if (isReward)
        {
            StartCoroutine(GiveMoney());
        }
        else
        {
            // Integer Random.Range excludes its maximum, so the worth is 120 to 159.
            presentWorth = Random.Range(120, 160);
            coinText.text = "" + presentWorth;
            StartCoroutine(GivePresent());
        }
    }

    IEnumerator GivePresent()
    {
        yield return new WaitForSeconds(0.6f);
        ssObject.SCash();
        yield return new WaitForSeconds(0.2f);
        GameMaster.totalCoins += presentWorth;
        yield return new WaitForSeconds(0.1f);
        // The total is saved about 0.9 s after enabling; disabling the object before then stops
        // the coroutine.
        PlayerPrefs.SetInt("Coins", GameMaster.totalCoins);
    }

    IEnumerator GiveMoney()
    {
        yield return new WaitForSeconds(0.6f);
        ssObject.SCash();
        yield return new WaitForSeconds(0.2f);
        GameMaster.totalCoins += 500;
        yield return new WaitForSeconds(0.1f);
        PlayerPrefs.SetInt("Coins", GameMaster.totalCoins);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Play()
    {
        gmObject.ToStage(); //ステージシーンへ
    }

    public void Creature()
    {
        GameMaster.menuPoint = 2; //メインシーンの図鑑画面へ
        gmObject.ToMain();
    }

    public void Home()
    {
        // menuPoint is set before ToMain so the main scene can pick the screen to open.
        GameMaster.menuPoint = 1; //メインシーンのメニュー画面へ
        gmObject.ToMain();
    }
}
