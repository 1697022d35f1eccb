/*
 * Pauses and resumes play. Pausing mutes audio, shows the first pause page, slows time to a tenth
 * and may show an ad; resuming restores the saved volume and full speed. OptionsMenu flips between
 * the first page and options, tracking the page in which.
 */
using UnityEngine;
using UAdvertisement = UnityEngine.Advertisements;

public class PauseMenu : MonoBehaviour
{
    public int ID;

    [Header("- InGameMenu -")]
    public GameObject pauseMenu;
    public GameObject inGame;
    public GameObject options;
    public GameObject firstManiu;

    int which;

    /// <summary>
    /// Time.timeScale is global and outlives scene loads, so a scene entered from a paused or
    /// slowed state starts at full speed.
    /// </summary>
    private void Awake()
    {
        Time.timeScale = 1;
    }

    void Start()
    {
        
    }

    public void PauseMenuAppear(int appear)
    {
        // Only 1 pauses; any other value resumes.
        if (appear == 1)
        {
            AudioListener.volume = 0;
            pauseMenu.SetActive(true);
            firstManiu.SetActive(true);
            inGame.SetActive(false);
            options.SetActive(false);
            which = 0;
            Time.timeScale = 0.1f;

            // The ad is skipped when IDBao's Id is 1.
            if (IDBao._Instnce.Id != 1)
            {
                IDBao._Instnce.ShowAd();
                print("插屏广告");
            }
            
        }
        else
        {
            if (SaveLoadManager.Exists("AudioVolume"))
            {
                AudioListener.volume = SaveLoadManager.LoadFloat("AudioVolume");
            }
            else
            {
                AudioListener.volume = 1;
            }

            
            pauseMenu.SetActive(false);
            firstManiu.SetActive(false);
            inGame.SetActive(true);
            options.SetActive(false);
            Time.timeScale = 1;
        }
    }

    public void OptionsMenu()
    {
        if (which == 0)
        {
            options.SetActive(true);
            firstManiu.SetActive(false);
            which = 1;
        }
        else
        {
            options.SetActive(false);
            firstManiu.SetActive(true);
            which = 0;
        }
    }
}
