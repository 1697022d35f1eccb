/*
 * On each enable, shakes the main camera according to how close this object is to the player, and
 * may damage the player. Intensity is 1 - clamp01(distance / 10). At 3 units it is 0.7, which
 * gives two shakes and, being at least 0.5, a TakeDamage message of Damage * 0.7 / 5, that is 7
 * for Damage 50. At 10 units or more nothing happens, and disableGameObject makes each activation
 * fire once.
 */
using Thinksquirrel.Utilities;
using UnityEngine;

public class TankEffectShake : MonoBehaviour
{
    public bool disableGameObject;
    public float Damage;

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

        if (intensity != .0f)
        {
            Shake.shakeAmount = new Vector3(intensity, intensity, intensity);
            Shake.rotationAmount = new Vector3(intensity, intensity, intensity);
            if (intensity >= .6f) Shake.numberOfShakes = 2;
            else Shake.numberOfShakes = 1;

            if (intensity >= .5f)
            {
                player.SendMessage("TakeDamage", Damage * intensity / 5, SendMessageOptions.DontRequireReceiver);
            }
            Shake.Shake();
        }
        if (disableGameObject) gameObject.SetActive(false);
    }
}
