using UnityEngine;

/// <summary>
/// The day's ambient loop: each method switches the source to that clip and plays it.
/// </summary>
public class InGameBackgroundSound : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip dayTime, lightRain, heavyRain, nightTime, transistion;

    public void DayTime()
    {
        Switch(dayTime);
    }

    public void LightRain()
    {
        Switch(lightRain);
    }

    public void HeavyRain()
    {
        Switch(heavyRain);
    }

    public void NightTime()
    {
        Switch(nightTime);
    }

    public void Transistion()
    {
        Switch(transistion);
    }

    void Switch(AudioClip clip)
    {
        audioSource.clip = clip;
        audioSource.Play();
    }
}
