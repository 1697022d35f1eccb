// Stand-in for Unity's UnityEngine.ParticleSystem (no engine here, nothing drawn): a burst of maxParticles particles around the object when it is activated, aging and moving each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position;
            public Vector3 velocity;
            public float remainingLifetime;
            public float startLifetime;
        }

        List<Particle> particles = new List<Particle>();
        public int maxParticles = 1000;
        public float startLifetime = 5f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; Emit(maxParticles); }

        // Each new particle sits at a random point within half a unit of the object on the ground plane, at rest.
        public void Emit(int count)
        {
            Vector3 p = transform.position;
            for (int i = 0; i < count && particles.Count < maxParticles; i++)
                particles.Add(new Particle
                {
                    position = new Vector3(p.x + Random.Range(-0.5f, 0.5f), p.y, p.z + Random.Range(-0.5f, 0.5f)),
                    remainingLifetime = startLifetime,
                    startLifetime = startLifetime
                });
        }

        public int GetParticles(Particle[] array)
        {
            int n = Mathf.Min(array.Length, particles.Count);
            for (int i = 0; i < n; i++) array[i] = particles[i];
            return n;
        }

        // A particle given a remaining lifetime of 0 or less dies at the next update.
        public void SetParticles(Particle[] array, int size)
        {
            particles = new List<Particle>();
            for (int i = 0; i < size && i < array.Length && i < maxParticles; i++) particles.Add(array[i]);
        }

        internal override void EngineActivated() { particles = new List<Particle>(); Play(); }
        internal override void EngineDeactivated() { isPlaying = false; particles = new List<Particle>(); }

        internal override void EngineUpdate(float dt)
        {
            var alive = new List<Particle>(particles.Count);
            foreach (var q in particles)
            {
                var p = q;
                if (p.remainingLifetime <= 0f) continue;
                p.remainingLifetime -= dt;
                p.position += p.velocity * dt;
                if (p.remainingLifetime > 0f) alive.Add(p);
            }
            particles = alive;
            if (particles.Count == 0) isPlaying = false;
        }
    }
}
