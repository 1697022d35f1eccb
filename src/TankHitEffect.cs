/*
 * Sound and effect hooks for a hit. Enabling sets the source's pitch to 0.5, EffectTime shows
 * effect and plays groundHit at full volume, and HitSwoosh plays Swoosh at volume 0.3, with the
 * volume set on the source before each one-shot.
 */
using UnityEngine;

public class TankHitEffect : MonoBehaviour
{
    public GameObject effect;
    public AudioSource audioSource;
    public AudioClip Swoosh;
    public AudioClip groundHit;

    private void OnEnable()
    {
        audioSource.pitch = .5f;
    }

    public void EffectTime()
    {
        effect.SetActive(true);
        audioSource.volume = 1;
        audioSource.PlayOneShot(groundHit);
    }

    public void HitSwoosh()
    {
        audioSource.volume = .3f;
        audioSource.PlayOneShot(Swoosh);
    }
}
