using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Coin-burst version: every particle is attracted, and each one collected credits one fang when
/// Fangs is set, otherwise one tooth.
/// </summary>
public class PickUpParticlePhysics2 : MonoBehaviour {
    private PickUpManager pickUpManager;


    private ParticleSystem particlesystem;
    private Transform playerPosition;

    public bool Fangs;

    public float speed;

    float time;

    private int maxParticles;

    private ParticleSystem.Particle[] particles;

    /// <summary>
    /// Indices already credited since the last write-back. A particle at such an index within 0.5
    /// units is removed without crediting again. The removed particles die before the next frame
    /// and the others move down, so the list is cleared after each write-back.
    /// </summary>
    List<int> collected = new List<int>();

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
        int alive = particlesystem.GetParticles(particles);

        time += Time.deltaTime;

        for (int i = 0; i < alive; i++)
        {
            float distance = Vector3.Distance(particles[i].position, playerPosition.position);

            // Same one-second hold before any pickup or attraction.
            if (time > 1f)
            {
                if (Mathf.Abs(distance) < 0.5f)
                {
                    // Both branches remove the particle; the only difference is which currency is
                    // credited.
                    if (!Fangs)
                    {
                        if (!collected.Contains(i))
                        {
                            particles[i].remainingLifetime = -1f;
                            collected.Add(i);
                            pickUpManager.ReceiveTeeth(1);
                        }
                        else
                        {
                            particles[i].remainingLifetime = -1f;
                        }

                        

                    }
                    else
                    {
                        if (!collected.Contains(i))
                        {
                            particles[i].remainingLifetime = -1f;
                            collected.Add(i);
                            pickUpManager.ReceiveFang(1);
                        }
                        else
                        {
                            particles[i].remainingLifetime = -1f;
                        }

                    }

                }
                else if (Mathf.Abs(distance) <= UpgradesManager.magnetAttraction)
                {
                    particles[i].position = Vector3.MoveTowards(particles[i].position, playerPosition.position, speed * Time.deltaTime);
                }
            }
            

            
        }

        // Writes back the alive entries, applying the moves and removals made above.
        particlesystem.SetParticles(particles, alive);
        collected.Clear();
        
    }

    void Disable()
    {
        // Clearing lets a reused instance credit every index again.
        collected.Clear();
        gameObject.SetActive(false);
    }

}
