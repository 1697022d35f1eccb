/*
 * Plays a level's radio messages as timed subtitles. Start splits the text asset for
 * GameManager.whichLevel into lines and sets goodToGo only when that asset exists. StartRadio then
 * runs _RadioCo on the Timing scheduler, which shows each line with a talk animation and audio. On
 * level 0 it enables the tutorial joysticks at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MovementEffects;
using UnityEngine.UI;

public class RadioManager : MonoBehaviour {

    public TextAsset[] textAssetArray;
    public string[] textLines;

    public Animation anim;

    public GameManager gameManager;

    public AudioSource audioSource;

    [Header ("UI")]
    public GameObject radioUI;
    public Text UItext;

    [Header ("Timing")]
    public float startTime;
    public float visibleTime;
    public float spaceTime;


    [Header("Tutorial")]
    public TutorialManagerDay0 tutorialManager;


    /// <summary>
    /// Never reset, so a later run continues from where the last one ended.
    /// </summary>
    int currentTextLine;
    int lastTextLine;


    public bool goodToGo;


    // Use this for initialization
    void Start ()
    {


        if (textAssetArray[gameManager.whichLevel] != null)
        {

            textLines = (textAssetArray[gameManager.whichLevel].text.Split('\n'));
            lastTextLine = (textLines.Length - 1);

            goodToGo = true;
        }

    }

    public void StartRadio()
    {

        if (goodToGo)
        {
            Timing.RunCoroutine(_RadioCo());
        }
            

    }

    IEnumerator<float> _RadioCo()
    {

        yield return Timing.WaitForSeconds(startTime);

        audioSource.enabled = true;

        // Each line takes visibleTime plus spaceTime after the startTime delay, so 3 lines with 2,
        // 4 and 1 seconds take 2 + 3 × 5 = 17 seconds.
        while (currentTextLine <= lastTextLine)
        {

            ShowText();

            yield return Timing.WaitForSeconds(visibleTime);

            DontShowText();

            yield return Timing.WaitForSeconds(spaceTime);

            currentTextLine += 1;
        }

        DontShowText();

        if (gameManager.whichLevel == 0)
        {
            tutorialManager.EnableJoySticks();
        }

        audioSource.enabled = false;

    }

    void ShowText()
    {
        anim.Play("Talk");

        radioUI.SetActive(true);

        UItext.text = textLines[currentTextLine];
    }

    void DontShowText()
    {
        anim.CrossFade("Still", 0.5f);

        radioUI.SetActive(false);
    }
}
