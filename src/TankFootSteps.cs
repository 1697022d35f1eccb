/*
 * Plays audioClip once on audioSource each time any collider enters this trigger.
 */
using UnityEngine;

public class TankFootSteps : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip audioClip;

    private void OnTriggerEnter()
    {
        audioSource.PlayOneShot(audioClip);
    }
}
