using UnityEngine;

/// <summary>
/// Menu sound effects: PlayFx(i) plays clip i.
/// </summary>
public class UISFX : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] clips;

    public void PlayFx(int i)
    {
        audioSource.PlayOneShot(clips[i]);
    }
}
