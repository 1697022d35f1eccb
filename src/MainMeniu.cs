/*
 * Switches the main menu panels: it opens and closes settings, shows the exit pop-up, quits, and
 * loads a level by build index with an optional loading image.
 */
using UnityEngine;

public class MainMeniu : MonoBehaviour {

    public GameObject exitpopup;
    public GameObject meniuselect;
    public GameObject resumeuzribu;

    public GameObject loadingImage;

    public bool exit = false;

    public GameObject Settings;

    private void Start()
    {
        meniuselect.SetActive(true);
    }

    public void SettingsApear (bool appear)
    {
        if (appear)
        {
            Settings.SetActive(true);
            // Opening settings calls ShowAd on IDBao._Instnce whenever its Id is not 1.
            if (IDBao._Instnce.Id != 1)
            {
                IDBao._Instnce.ShowAd();
                Debug.Log("插屏广告");
            }
        }
        else
        {
            Settings.SetActive(false);
        }
        
    }

    public void Exitpop(bool exit)
    {
        if (exit)
        {
            exitpopup.SetActive(true);
            resumeuzribu.SetActive(true);
            meniuselect.SetActive(false);
            // Showing the exit pop-up also calls QuitGame on IDBao._Instnce.
            IDBao._Instnce.QuitGame();
        }

        else
        {
            exitpopup.SetActive(false);
            resumeuzribu.SetActive(false);
            meniuselect.SetActive(true);
        }
    }
    public void ExitForGood()
    {
       Application.Quit();
        
    }
    public void Play(int level)
    {
        // The loading image is optional and is skipped when it is not assigned.
        if (loadingImage != null)
        {
            loadingImage.SetActive(true);
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene(level);

        
    }
}
