/*
 * Plays Unity Ads videos for three separate flows, each reporting its outcome through its own
 * inspector-assigned event triggers. Each Show method first checks that the Advertisement SDK is
 * initialized. It then prefers the "rewardedVideo" placement and falls back to "video"; if neither
 * is ready, nothing is shown and no callback fires. The flow's handler receives the ShowResult.
 * Each finished view increments totalAds, which Start loads from SaveLoadManager and OnDisable
 * writes back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// These triggers serve the flow started by ShowAd; a skipped ad in this flow invokes none of
    /// them.
    /// </summary>
    [Header("Dantist Cabinet")]
    public EventTrigger.TriggerEvent VictoryCallback;
    public EventTrigger.TriggerEvent FailureCallback;
    public EventTrigger.TriggerEvent NoInternetCallback;

    [Header("Slots")]
    public EventTrigger.TriggerEvent VictoryCallbackSlots;
    public EventTrigger.TriggerEvent FailureCallbackSlots;
    public EventTrigger.TriggerEvent NoInternetCallbackSlots;

    /// <summary>
    /// The revive flow has no no-internet trigger, so an uninitialized SDK is reported through
    /// FailureCallbackRevive instead.
    /// </summary>
    [Header("Revive")]
    public EventTrigger.TriggerEvent VictoryCallbackRevive;
    public EventTrigger.TriggerEvent FailureCallbackRevive;

    /// <summary>
    /// Counts fully watched ads across all three flows and is persisted under the "TotalAds" key.
    /// </summary>
    private int totalAds;

    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);
        // A missing save means the count starts at zero, without calling LoadInt, which would log
        // an error.
        if (SaveLoadManager.Exists("TotalAds"))
        {
            totalAds = SaveLoadManager.LoadInt("TotalAds");
        }
        else
        {
            totalAds = 0;
        }
    }

    private void InitializeAgain()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }

    //DANTISTAS
    public void ShowAd()
    {
        if (!Advertisement.isInitialized)
        {
            NoInternetCallback.Invoke(null);
            // The caller hears about the missing connection first, then initialization is retried
            // so a later call can succeed; this call shows nothing.
            InitializeAgain();
            return;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;

        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }
        else if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video", options);
        }
    }


    /// <summary>
    /// Finished fires VictoryCallback and counts the view, Failed fires FailureCallback, and
    /// Skipped is ignored.
    /// </summary>
    private void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                VictoryCallback.Invoke(null);
                totalAds++;
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                FailureCallback.Invoke(null);
                break;
        }
    }

    //SLOTS
    public void ShowAdSlots()
    {
        if (!Advertisement.isInitialized)
        {
            NoInternetCallbackSlots.Invoke(null);
            InitializeAgain();
            return;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandlerSlots;

        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }
        else if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video", options);
        }
    }


    private void AdCallbackhandlerSlots(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                VictoryCallbackSlots.Invoke(null);
                totalAds++;
                break;
            // Unlike the ShowAd flow, a skip here is reported as a failure.
            case ShowResult.Skipped:
                FailureCallbackSlots.Invoke(null);
                break;
            case ShowResult.Failed:
                FailureCallbackSlots.Invoke(null);
                break;
        }
    }

    //REVIVE
    public void ShowAdRevive()
    {
        if (!Advertisement.isInitialized)
        {
            FailureCallbackRevive.Invoke(null);
            InitializeAgain();
            return;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandlerRevive;

        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }
        else if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video", options);
        }
    }

    private void AdCallbackhandlerRevive(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                VictoryCallbackRevive.Invoke(null);
                totalAds++;
                break;
            case ShowResult.Skipped:
                FailureCallbackRevive.Invoke(null);
                break;
            case ShowResult.Failed:
                FailureCallbackRevive.Invoke(null);
                break;
        }
    }

    /// <summary>
    /// Sets Time.timeScale to zero and yields one frame before first polling isShowing, then
    /// restores the previous scale once no ad is showing.
    /// </summary>
    private IEnumerator WaitForAd()
    {
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;
        yield return null;
        while (Advertisement.isShowing)
        {
            yield return null;
        }
        Time.timeScale = currentTimeScale;
    }

    /// <summary>
    /// Returns true only when the SDK is initialized and at least one placement is ready, the same
    /// condition under which the Show methods display a video.
    /// </summary>
    public bool IsAdIsReady()
    {
        if (Advertisement.isInitialized)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                return true;
            }
            else if (Advertisement.IsReady("video"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    private void OnDisable()
    {
        // Each disable overwrites the saved total with the in-memory count.
        SaveLoadManager.SaveInt(totalAds, "TotalAds");
    }
}
