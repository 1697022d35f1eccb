/*
 * Handles in-level menu input and scene changes. Escape cycles the pause and options menus unless
 * the intro panel is up or the player is dead, and the pause menu is closed once the player dies.
 * Loadlevel fades out before loading. The victory paths poll okToLoadNextLevel every 0.1 s on
 * Timing coroutines before loading their scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MovementEffects;
using System.Collections.Generic;

public class LoadLevelSimple : MonoBehaviour {

    public GameObject Loading;              //the loading screen
    public GameObject PauseMenu;            //PauseMenu with buttons
    public GameObject Options;          //OptionsMenu

    public PauseMenu SceneMenu;

    public Fader2 fader;

    public GameObject firstThingsFirst;

    public GameManager gameManager;

    /// <summary>
    /// The build index Load uses; it starts at 2 and is only ever changed to 1.
    /// </summary>
    private int levell = 2;

    public bool okToLoadNextLevel;



    private void Update()
    {

        // There are three cases: a hidden pause menu opens; open options go back through
        // OptionsMenu; a pause menu on its own closes.
        if (Input.GetKeyDown(KeyCode.Escape) && !firstThingsFirst.activeSelf & !PlayerHealth.isDead)
        {

            if (!PauseMenu.activeSelf)
            {
                SceneMenu.PauseMenuAppear(1);
            }

            else if (PauseMenu.activeSelf && (Options.activeSelf))
            {
                SceneMenu.OptionsMenu();
            }

            else if (PauseMenu.activeSelf && !Options.activeSelf)
            {
                SceneMenu.PauseMenuAppear(0);
            }

            // Skips the dead-player check on any frame where Escape was handled.
            return;
        }

        if (PlayerHealth.isDead && PauseMenu.activeSelf)
        {
            SceneMenu.PauseMenuAppear(0);
        }

    }


    public void Loadlevel(int level)
    {

        // The level argument is used only in this test: asking for level 2 before the tutorial is
        // done sets levell to 1, and every other call loads whatever levell already holds.
        if(level == 2 && !gameManager.tutorialIsDone)
        {
            levell = 1;
        }

        fader.Fader.gameObject.SetActive(true);
        fader.enabled = true;
        float fadeTime = fader.BeginFade(1);

        if (Time.timeScale == 1)
        {
            Invoke("Load", fadeTime);
        }
        else
        {
            // Under time scaling, the Invoke delay is the fade time multiplied by the scale; for
            // example, a 1 s fade at scale 0.5 gives 0.5.
            Invoke("Load", fadeTime * Time.timeScale);
        }
        

    }

    void Load()
    {

        Loading.SetActive(true);
        SceneManager.LoadScene(levell);

    }

    public void Restart()
    {

        SceneManager.LoadScene(4);

    }

    public void VictoryLoadNextLevel()
    {
        Timing.RunCoroutine(_HoldNextLevelUntilPlantsAreSaved());
    }

    IEnumerator<float> _HoldNextLevelUntilPlantsAreSaved()
    {
        // Waits until other code sets okToLoadNextLevel; if it is never set, the load never
        // happens.
        while ((okToLoadNextLevel == false))
        {
            yield return Timing.WaitForSeconds(0.1f);
        }

        SceneManager.LoadScene(4);
    }

    public void VictoryExit()
    {
        Timing.RunCoroutine(_HoldLevelUntilPlantsAreSaved());
    }

    IEnumerator<float> _HoldLevelUntilPlantsAreSaved()
    {
        while((okToLoadNextLevel == false))
        {
            yield return Timing.WaitForSeconds(0.1f);
        }

        SceneManager.LoadScene(1);
    }



}
