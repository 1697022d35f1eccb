using UnityEngine;


namespace CompleteProject
{
    public class CameraFollow : MonoBehaviour
    {
        public Transform target;            // The position that that camera will be following.
        private Vector3 offset;                    // The initial offset from the target.
        public float smoothing = 5f;        // The speed with which the camera will be following.



        void Start()
        {
            // The scene placement at Start fixes the offset, so target must be assigned before
            // then.
            offset = transform.position - target.position;
        }


        /// <summary>
        /// Each step covers smoothing × deltaTime (the fixed step here) of the remaining gap: 5 × 0.02 moves 10%.
        /// </summary>
        void FixedUpdate()
        {
            // Create a postion the camera is aiming for based on the offset from the target.
            Vector3 targetCamPos = target.position + offset;

            // Smoothly interpolate between the camera's current position and it's target position.
            transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);
        }
    }
}
