/*
 * Ten seconds after each enable, fades Time.timeScale from 1 to 0 over five seconds and leaves it
 * at 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeSloMo : MonoBehaviour
{
    private void OnEnable()
    {
        
        Invoke("StratSlowing", 10);

        
    }
    private void StratSlowing()
    {        
        StartCoroutine(ScaleTime(1.0f, 0f, 5));
               
    }   

    IEnumerator ScaleTime(float start, float end, float time)
    {
        float lastTime = Time.realtimeSinceStartup;
        float timer = 0;
        while (timer < time)
        {
            Time.timeScale = Mathf.Lerp(start, end, timer / time);
            // Elapsed time comes from realtimeSinceStartup, because scaled time would shrink as
            // the scale drops and the ramp would stall.
            timer += Time.realtimeSinceStartup - lastTime;
            lastTime = Time.realtimeSinceStartup;
            yield return null;
        }
        Time.timeScale = end;

    }

   
}
