/*
 * Fills the end-of-level results screen. Awake finds the plant list, the pickup counter and the
 * game manager by tag. Each time the screen is enabled it hides the in-game UI, plays the victory
 * or defeat sound, reads the final crop, kill, tooth and fang totals, and starts four coroutines
 * that count each label up from zero. Star animations start 0.75 s later, and OnDisable resets the
 * counters so a later showing counts from zero again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndUICounter : MonoBehaviour
{
    public AudioMana audioMana;

    public bool victory;
    public bool defeat;

    [Header("- UI to turn off -")]
    public GameObject inGameUI;

    [Header("- For Showing Points -")]
    
    public Text cropsTxt;
    private int cropsfinal;
    private int cropstemp;

    public Text killTxt;
    private int killfinal;
    private int killtemp;

    public Text fangTxt;
    private int fangfinal;
    private int fangtemp;

    public Text toothTxt;
    private int toothfinal;
    private int toothtemp;

    public Text timeTxt;
    private float timetemp;

    [Header("- Stars -")]
    public Animation anim;
    public bool UnoStar;
    public bool DuesStar;
    public bool TriosStar;

    GameObject gamecontroler;
    GameObject UI;

    PlantTransforms transforms;
    PickUpManager pickUp;
    GameManager gameManager;

    void Awake()
    {
        // These lookups run in Awake, which Unity calls before the first OnEnable, so the sources
        // of the totals are ready when OnEnable reads them.
        gamecontroler = GameObject.FindWithTag("CountingThings");
        UI = GameObject.FindWithTag("UI");
        transforms = gamecontroler.GetComponent<PlantTransforms>();
        pickUp = UI.GetComponent<PickUpManager>();
        gameManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();

    }

    void OnEnable()
    {
        inGameUI.SetActive(false);

        if (victory)
        {
            audioMana.PlayFxV(12, 1);
        }
        else if (defeat)
        {
            audioMana.PlayFxV(13, 1);
        }

        cropsfinal = transforms.PlantTransformLists.Count;
        killfinal = gameManager.killedEnemies;
        toothfinal = pickUp.totalTeethPerLevel;
        fangfinal = pickUp.totalFangPerLevel;

        timetemp = Time.timeSinceLevelLoad;
        // Elapsed time since the level loaded, shown as mm:ss; for example 125.7 s gives 2 minutes
        // and 5 seconds, shown as 02:05.
        float minutes = Mathf.Floor(timetemp / 60);
        float seconds = Mathf.Floor(timetemp % 60);

        timeTxt.text = string.Format("{0:00}:{1:00}", minutes, seconds);

        Invoke("PlayStars", 0.75f);

        Appear();
    }

    private void OnDisable()
    {
        cropstemp = 0;
        killtemp = 0;
        fangtemp = 0;
        toothtemp = 0;


    }

    void Appear()
    {
        StartCoroutine("CountCrops");
        StartCoroutine("CountKills");
        StartCoroutine("CountTeeth");
        StartCoroutine("CountFangs");

    }

    /// <summary>
    /// Adds one per step and waits at least 0.01 s each time, so 100 crops take about a second or
    /// more; a total of zero leaves the label untouched. The other three counters work the same
    /// way.
    /// </summary>
    IEnumerator CountCrops()
    {
        while (cropstemp < cropsfinal)
        {
            cropstemp++;
            cropsTxt.text = cropstemp.ToString();

            yield return new WaitForSeconds(0.01f);
        }

    }

    IEnumerator CountKills()
    {
        while (killtemp < killfinal)
        {
            killtemp++;
            killTxt.text = killtemp.ToString();

            yield return new WaitForSeconds(0.01f);
        }

    }

    IEnumerator CountTeeth()
    {
        while (toothtemp < toothfinal)
        {
            toothtemp++;

            toothTxt.text = toothtemp.ToString();

            yield return new WaitForSeconds(0.01f);
        }

    }

    IEnumerator CountFangs()
    {
        while (fangtemp < fangfinal)
        {
            fangtemp++;
            fangTxt.text = fangtemp.ToString();

            yield return new WaitForSeconds(0.01f);
        }

    }

    void PlayStars()
    {
        // The first star plays at once; PlayQueued makes the second and third wait until the
        // animations before them have finished.
        if (UnoStar)
        {
            anim.Play("1star");
        }

        if (DuesStar)
        {
            anim.PlayQueued("2star");
        }

        if (TriosStar)
        {
            anim.PlayQueued("3star");
        }
    }


}
