/*
 * Activates deathGroundShake and plays groundHit once at pitch 0.2 and volume 0.5; both settings
 * stay on the AudioSource afterwards.
 */
using UnityEngine;

public class TankDeathGroundShake : MonoBehaviour
{
    public GameObject deathGroundShake;
    public AudioSource audioSource;
    public AudioClip groundHit;

    public void DeathGroundShake()
    {
        deathGroundShake.SetActive(true);
        audioSource.pitch = 0.2f;
        audioSource.volume = 0.5f;
        audioSource.PlayOneShot(groundHit);
    }
}
