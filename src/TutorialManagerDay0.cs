/*
 * Helpers for the day-0 tutorial. Trigger and enable hooks tell TutorialManagerDay0 to hide a
 * hint, PointerLookAt keeps a pointer aimed at its target every frame, and two components fade a
 * CanvasGroup from 0 to 1. The trigger hooks react only to colliders tagged Player and then
 * deactivate themselves so they fire once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BottleMessage : MonoBehaviour
{
    public TutorialManagerDay0 tutorialM;
    /// <summary>
    /// Set on the first enable, so later enables of the bottle object no longer hide the hint.
    /// </summary>
    bool did;
    private void OnEnable()
    {
        if (did == false)
        {
            tutorialM.TurnOffWeaponChangeTImg();
            did = true;
        }
    }
}
public class JoyStickTutorialOff : MonoBehaviour
{
    public TutorialManagerDay0 tutorialM;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            tutorialM.DisableJoyStickTImg();
            gameObject.SetActive(false);
        }
    }
}
public class PointerCol : MonoBehaviour
{
    public TutorialManagerDay0 tutorialM;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            tutorialM.DisableUIPointer();
            gameObject.SetActive(false);
        }
    }
}

public class PointerLookAt : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        transform.LookAt(target);
    }
}

public class UIFadeInOut : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    public bool onEnable;

    public void FadeInUI()
    {
        StartCoroutine(Appear());
    }

    private void OnEnable()
    {
        if (onEnable == true)
        {
            StartCoroutine(Appear());
        }
        
    }
    /// <summary>
    /// Raises alpha by 0.08 every 0.02 scaled seconds: 13 steps from 0 to 0.96, then alpha is set
    /// to 1, about a quarter second at normal time scale. WaitForSeconds uses scaled time, so at a
    /// time scale of 0 the fade does not advance.
    /// </summary>
    IEnumerator Appear()
    {        
        float progres = 0;
        float increment = 0.08f;
        while(progres<1)
        {
            canvasGroup.alpha = Mathf.Lerp(0, 1, progres);
            progres = progres + increment;
            yield return new WaitForSeconds(0.02f);
        }
        canvasGroup.alpha = 1;
    }
}

public class UIFadeInOutTZero : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    public bool onEnable;

    private void OnEnable()
    {
        if (onEnable == true)
        {
            StartCoroutine(Appear());
        }

    }
    /// <summary>
    /// Same fade with larger steps, 8 steps from 0 to about 0.93, each waited out in real time, so
    /// it also runs while time is paused or slowed.
    /// </summary>
    IEnumerator Appear()
    {
        float progres = 0;
        float increment = 0.13333333f;
        while (progres < 1)
        {
            canvasGroup.alpha = Mathf.Lerp(0, 1, progres);
            progres = progres + increment;
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.02f));
        }
        canvasGroup.alpha = 1;
    }

    public static class CoroutineUtil
    {
        /// <summary>
        /// Polls realtimeSinceStartup each frame until the given seconds have passed, independent
        /// of Time.timeScale.
        /// </summary>
        public static IEnumerator WaitForRealSeconds(float time)
        {
            float start = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup < start + time)
            {
                yield return null;
            }
        }
    }
}

/// <summary>
/// Day 0's hints. The tutorial object is activated only on day 0, and then the sticks stay off
/// until the radio has spoken (EnableJoySticks).
/// </summary>
public class TutorialManagerDay0 : MonoBehaviour
{
    public GameObject weaponChangeTImg;
    public GameObject joyStickTImg;
    public GameObject uiPointer;
    public GameObject jumpButtonTImg;
    public GameObject[] joySticks;

    void Awake()
    {
        foreach (GameObject stick in joySticks)
        {
            stick.SetActive(false);
        }
    }

    public void TurnOffWeaponChangeTImg()
    {
        weaponChangeTImg.SetActive(false);
    }

    public void DisableJoyStickTImg()
    {
        joyStickTImg.SetActive(false);
    }

    public void DisableUIPointer()
    {
        uiPointer.SetActive(false);
    }

    public void DisableJumpButtonTImg()
    {
        jumpButtonTImg.SetActive(false);
    }

    public void EnableJoySticks()
    {
        foreach (GameObject stick in joySticks)
        {
            stick.SetActive(true);
        }
    }
}
