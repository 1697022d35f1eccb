/*
 * Picks the scene index that the play button loads, then fades out before loading it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstPlayMainMenu : MonoBehaviour
{
    public bool tutorialIsDone;

    public Fader2 fader;
    public GameObject Loading;

    private int level;
    /// <summary>
    /// The value 5000 means no saved level. With the tutorial unfinished and no LevelToLoad save,
    /// it stays 5000 and scene 4 is chosen; any other saved value selects scene 1.
    /// </summary>
    private int whichLevel = 5000;

    private void Awake()
    {
        if (SaveLoadManager.Exists("TutorialDone"))
        {
            tutorialIsDone = true;
        }
        else
        {
            tutorialIsDone = false;
        }

        if (tutorialIsDone == false)
        {
            if (SaveLoadManager.Exists("LevelToLoad"))
            {
                whichLevel = SaveLoadManager.LoadInt("LevelToLoad");
            }

            if (whichLevel == 5000)
            {
                level = 4;
            }
            else
            {
                level = 1;
            }
        }
        else
        {
            level = 1;
        }
    }

    public void PlayPressed()
    {
        fader.Fader.gameObject.SetActive(true);
        fader.enabled = true;
        // BeginFade returns the fade duration, so Load runs once the screen has faded.
        float fadeTime = fader.BeginFade(1);
        Invoke("Load", fadeTime);
    }

    private void Load()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene(level);
    }
}
