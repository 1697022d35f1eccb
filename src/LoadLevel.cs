/*
 * Loads scenes behind a fade and a loading overlay. Every load path turns on the fader, starts
 * BeginFade(1) and uses Invoke to delay the real SceneManager.LoadScene by the fade time it
 * returns. The overlay is shown just before loading and hidden by the sceneLoaded callback. Escape
 * either quits (Scene == -1), loads scene index Scene, or on a dance floor loads SelectedLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour
{

    public GameObject Loading;
    public Fader2 fader;
    /// <summary>
    /// Build index used by Escape; -1 means quit the application instead.
    /// </summary>
    public int Scene;
    public int SelectedLevel;
    string levell;

    public bool danceFloorLevel;

    void OnEnable()
    {
        // Registered while enabled and removed on disable, so the callback is not left attached
        // after this object is gone.
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        Loading.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!danceFloorLevel)
            {
                if (Scene == -1)
                {
                    Application.Quit();
                }
                else
                {
                    fader.Fader.gameObject.SetActive(true);
                    fader.enabled = true;

                    // The returned fade length sets the delay, so the scene switches only once the
                    // screen is fully faded.
                    float fadeTime = fader.BeginFade(1);

                    // Invoke finds LoadInt by name, so renaming that method without changing this
                    // string would stop the call.
                    Invoke("LoadInt", fadeTime);
                }
            }
            else
            {
                LoadSceneSelected();
            }
            
        }
    }
    public void LoadScene(string level)
    {
        fader.Fader.gameObject.SetActive(true);
        fader.enabled = true;

        float fadeTime = fader.BeginFade(1);
        // Stored in a field because Invoke cannot pass arguments to Load.
        levell = level;

        Invoke("Load", fadeTime);
    }

    public void LoadSceneSelected()
    {
        fader.Fader.gameObject.SetActive(true);
        fader.enabled = true;

        float fadeTime = fader.BeginFade(1);

        Invoke("LoadSelected", fadeTime);
    }

    void Load()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene(levell);
    }
    void LoadSelected()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene(SelectedLevel);
    }

    void LoadInt()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene(Scene);
    }


}
