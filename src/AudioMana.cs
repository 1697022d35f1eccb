using UnityEngine;

/// <summary>
/// In-game sound effects: PlayFx(i) plays clip i, PlayFxV(i, volume) at that volume.
/// </summary>
public class AudioMana : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] clips;

    public void PlayFx(int i)
    {
        audioSource.PlayOneShot(clips[i]);
    }

    public void PlayFxV(int i, float volume)
    {
        audioSource.PlayOneShot(clips[i], volume);
    }
}
