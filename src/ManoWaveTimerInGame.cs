/*
 * Drives a slider with the seconds of scaled game time accumulated since this component started
 * updating.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManoWaveTimerInGame : MonoBehaviour
{
    public Slider WaveTimerUI;
    float time;


    void Update()
    {
        time = time + Time.deltaTime;
        WaveTimerUI.value = time;
    }
}
