/*
 * Revive offer shown after the player dies. After timeris seconds, a clock image drains over
 * duration seconds; when it runs out, or the background is tapped, the offer hides and
 * GameManager.GameOver runs. Paying 5 fangs or watching an ad revives the player. Each failure
 * stops the clock and shows its own pop-up, and once both have failed a combined pop-up shows and
 * the game ends 2 s later. OnDisable resets the flags and pop-ups for the next showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReviveManager : MonoBehaviour {

    public Image ClockImg;
    public float duration = 5.0f;
    public float timeris;
    private float smoothness = 0.03f;
    /// <summary>
    /// Set in Start to the instance whose Start ran last.
    /// </summary>
    public static ReviveManager _Instance;
    public LoadLevelSimple loadLevel;
    public PlayerHealth playerHealth;
    public GameManager gameManager;

    [Header("Money And Ads")]
    public Money money;
    public AdsManager adManager;
    

    [Header("PopUps")]
    public GameObject RevivePopUp;
    public GameObject notEnoughMoneyPopUp;
    public GameObject adsFailed;
    public GameObject failedBoth;

    private bool triedToWatchAds;
    private bool triedToPurchase;

    public int ID;
    void Start()
    {
        _Instance = this;

        
    }

    private void OnEnable()
    {
        ClockImg.fillAmount = 1;
        Invoke("StartTimer", timeris);
    }

    private void OnDisable()
    {
        // Stopping the coroutine by name works here because the clock was also started by name.
        StopCoroutine("tiktak");
        triedToPurchase = false;
        triedToWatchAds = false;

        RevivePopUp.SetActive(true);
        adsFailed.SetActive(false);
        notEnoughMoneyPopUp.SetActive(false);
        failedBoth.SetActive(false);
    }

    void StartTimer()
    {
        StartCoroutine("tiktak");
    }

    IEnumerator tiktak()
    {
        float progress = 0.0f;
        // With the defaults, 0.03 / 5 = 0.006 per step, so about 167 steps of 0.03 s drain the
        // full clock in roughly 5 s.
        var increment = smoothness / duration;
        while (progress < 1.0f)
        {
            ClockImg.fillAmount -= increment;
            progress += increment;
            yield return new WaitForSeconds(smoothness);
        }

        gameObject.SetActive(false);
        gameManager.GameOver();
    }

    public void BackGroundCancel()
    {
        gameObject.SetActive(false);
        gameManager.GameOver();
    }

    public void PayToRevive()
    {
        triedToPurchase = true;

        // Needs at least 5 fangs and a level other than 0.
        if(money.Fangs >=5 && gameManager.whichLevel != 0)
        {
            money.Fangs -= 5;
            playerHealth.RevivePlayer();
            gameObject.SetActive(false);
        }
        else
        if(!triedToWatchAds)
        {
            // The clock stops so the player is not timed out while the pop-up is showing.
            StopCoroutine("tiktak");
            RevivePopUp.SetActive(false);
            notEnoughMoneyPopUp.SetActive(true);
        }
        else
        {
            RevivePopUp.SetActive(false);
            adsFailed.SetActive(false);
            notEnoughMoneyPopUp.SetActive(false);
            failedBoth.SetActive(true);
            Invoke("BackGroundCancel", 2);
        }
    }

    public void WatchAd()
    {
        adManager.ShowAdRevive();
    }

    public void AdWatchedSuccesfully()
    {
        playerHealth.RevivePlayer();
        gameObject.SetActive(false);
        UIGame._Instance.ShowFHLB();

        // After a revive by ad, ShowAd runs when Id is 2, or when the saved HeiBao value is at
        // least 11 and Id is not 1.
        if (IDBao._Instnce.Id == 2)
        {
            IDBao._Instnce.ShowAd();
            print("插屏广告");
        }
        else if (PlayerPrefs.GetInt("HeiBao") >= 11 && IDBao._Instnce.Id != 1)
        {
            IDBao._Instnce.ShowAd();
            print("插屏广告");
        }
    }

    public void AdsFailed()
    {
        triedToWatchAds = true;

        if(!triedToPurchase)
        {
            StopCoroutine("tiktak");
            RevivePopUp.SetActive(false);
            adsFailed.SetActive(true);
        }else
        {
            RevivePopUp.SetActive(false);
            notEnoughMoneyPopUp.SetActive(false);
            adsFailed.SetActive(false);
            failedBoth.SetActive(true);
            Invoke("BackGroundCancel", 2);
        }
    }
}
