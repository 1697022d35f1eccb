// Stand-in for Unity's UnityEngine.Rigidbody (no physics engine here): velocity under gravity until the body rests on y = 0.
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        Vector3 v, accel;   // accel: forces gathered for the next physics step
        bool sleeping;
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;

        public Vector3 velocity { get => v; set { v = value; sleeping = false; } }
        public bool IsSleeping() => sleeping;
        public void WakeUp() => sleeping = false;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: accel += force / mass; break;
                case ForceMode.Acceleration: accel += force; break;
                case ForceMode.Impulse: v += force / mass; break;
                default: v += force; break;
            }
            sleeping = false;
        }

        // Force away from the explosion, falling off linearly to zero at radius; upwardsModifier moves the
        // explosion point that far down, as Unity does.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 from = explosionPosition - new Vector3(0f, upwardsModifier, 0f);
            Vector3 d = transform.position - from;
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius) return;
            float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            AddForce((dist > 0f ? d / dist : Vector3.up) * (explosionForce * falloff), mode);
        }

        internal override void EngineFixedStep(float dt)
        {
            if (isKinematic || sleeping) { accel = Vector3.zero; return; }
            v += (useGravity ? accel + new Vector3(0f, -9.81f, 0f) : accel) * dt;
            accel = Vector3.zero;
            Vector3 p = transform.position + v * dt;
            if (p.y <= 0f && v.y <= 0f)
            {
                p.y = 0f;
                v = Vector3.zero;
                sleeping = true;
            }
            transform.position = p;
        }
    }
}
