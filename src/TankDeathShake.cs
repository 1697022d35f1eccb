/*
 * On each enable, shakes the main camera once with a strength that falls linearly to zero at 10
 * units from the player, then deactivates itself so the next activation fires again. At 4 units
 * the intensity is 1 - 0.4 = 0.6 on every axis.
 */
using Thinksquirrel.Utilities;
using UnityEngine;

public class TankDeathShake : MonoBehaviour
{
    private GameObject player;
    private float distanceShake;
    private CameraShake Shake;

    private void Awake()
    {
        Shake = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraShake>();
        player = GameObject.FindGameObjectWithTag("Player");
    }

    private void OnEnable()
    {
        distanceShake = Vector3.Distance(player.transform.position, transform.position);
        float intensity = 1.0f - Mathf.Clamp01(distanceShake / 10f);

        if (intensity != 0)
        {
            Shake.shakeAmount = new Vector3(intensity, intensity, intensity);
            Shake.rotationAmount = new Vector3(intensity, intensity, intensity);
            Shake.numberOfShakes = 1;
            Shake.Shake();
        }
        gameObject.SetActive(false);
    }
}
