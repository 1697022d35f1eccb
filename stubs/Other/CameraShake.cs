// Stand-in for Thinksquirrel's CameraShake package: shakes its own transform numberOfShakes times, then puts it back.
using UnityEngine;

namespace Thinksquirrel.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        const float shakeTime = 0.1f;   // seconds per shake
        public Vector3 shakeAmount = new Vector3(1f, 1f, 0f);
        public Vector3 rotationAmount = new Vector3(1f, 1f, 0f);
        public int numberOfShakes = 2;

        float timeLeft;
        Vector3 posOffset;                          // what the shake has added, taken off again each frame
        Quaternion rotOffset = Quaternion.identity;

        public void Shake() => timeLeft = numberOfShakes * shakeTime;

        void Update()
        {
            if (timeLeft <= 0f) return;
            timeLeft -= Time.deltaTime;
            Vector3 p = Vector3.zero, r = Vector3.zero;
            if (timeLeft > 0f)
            {
                float k = (timeLeft % shakeTime) / shakeTime;   // each shake dies out over its time
                p = Vector3.Scale(Within(), shakeAmount) * k;
                r = Vector3.Scale(Within(), rotationAmount) * k;
            }
            transform.position = transform.position - posOffset + p;
            Quaternion q = Quaternion.Euler(r);
            transform.rotation = transform.rotation * Quaternion.Inverse(rotOffset) * q;
            posOffset = p; rotOffset = q;
        }

        static Vector3 Within() => new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f));
    }
}
