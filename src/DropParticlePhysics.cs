/*
 * Moves a pooled pickup particle effect toward the object tagged PickUpAttract. When its first
 * particle comes within 0.5 units, it credits one pickup through the PickUpManager on the object
 * tagged UI. OnEnable sizes a particle buffer and schedules Disable after the start lifetime. Each
 * Update then reads the particles, moves or removes the first one, and writes them back.
 */
using UnityEngine;

public class DropParticlePhysics : MonoBehaviour {

    /// <summary>
    /// Only the first true flag is credited, checked in the order pistol, rifle, shotgun,
    /// explosive, health, shield.
    /// </summary>
    public bool pistolAmmo, rifleAmmo, shotGunAmmo, explosiveAmmo, healthPack, shield;


    private PickUpManager pickUpManager;


    private ParticleSystem particlesystem;
    private Transform playerPosition;

    public float speed;

    float time;

    private int maxParticles;

    private ParticleSystem.Particle[] particles;

    private void Awake()
    {
        playerPosition = GameObject.FindGameObjectWithTag("PickUpAttract").transform;
        pickUpManager = GameObject.FindWithTag("UI").GetComponent<PickUpManager>();
        particlesystem = GetComponent<ParticleSystem>();
    }

    void OnEnable()
    {
        maxParticles = particlesystem.maxParticles;


        particles = new ParticleSystem.Particle[maxParticles];

        time = 0f;

        Invoke("Disable", particlesystem.startLifetime);
    }

    // Update is called once per frame
    void Update ()
    {
        particlesystem.GetParticles(particles);

        time += Time.deltaTime;

        float distance = Vector3.Distance(particles[0].position, playerPosition.position);

        // Nothing is attracted or collected during the first second after enabling.
        if (time > 1f)
        {
            if (Mathf.Abs(distance) < 0.5f)
            {
                // A negative remaining lifetime makes the system remove the particle once the
                // buffer is written back.
                particles[0].remainingLifetime = -1f;

                if (pistolAmmo)
                {
                    pickUpManager.ReceivePistolAmmo();
                }
                else if (rifleAmmo)
                {
                    pickUpManager.ReceiveRifleAmmo();
                }
                else if(shotGunAmmo)
                {
                    pickUpManager.ReceiveShotgunAmmo();
                }
                else if(explosiveAmmo)
                {
                    pickUpManager.ReceiveExplosiveAmmo();
                }
                else if(healthPack)
                {
                    pickUpManager.ReceiveHealthPack();
                }
                else if(shield)
                {
                    pickUpManager.ReceiveShield();
                }

                Disable();

            }
            else if (Mathf.Abs(distance) <= UpgradesManager.magnetAttraction)
            {
                // Moves at most speed * deltaTime per frame, so speed 5 at 0.02 s per frame gives
                // 0.1 units.
                particles[0].position = Vector3.MoveTowards(particles[0].position, playerPosition.position, speed * Time.deltaTime);
            }
        }



        particlesystem.SetParticles(particles, maxParticles);

    }

    void Disable()
    {
        CancelInvoke();
        gameObject.SetActive(false);
    }

}
