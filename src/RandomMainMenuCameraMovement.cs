/*
 * Drifts the menu camera around its starting point without end while it keeps facing the target. A
 * Timing coroutine picks a point up to 0.6 from the saved start on each axis, eases toward it,
 * then picks the next point; Update re-aims the camera every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using MovementEffects;

public class RandomMainMenuCameraMovement : MonoBehaviour {
    public Transform targetToLookAt;

    private Transform cameraTransform;
    private Vector3 newCameraPositionToMove;

    private Vector3 savedTransformPosition;
    private Vector3 currentTransformPosition;

    private Quaternion newCameraRotationToMove;

    private Quaternion savedTransformRotation;
    private Quaternion currentTransformRotation;

    private IEnumerator<float> cameraMovement;

    

    private void Awake()
    {
        cameraTransform = gameObject.GetComponent<Transform>();
        // The start is fixed here, so every new point is centred on it and the drift never wanders
        // away.
        savedTransformPosition = cameraTransform.position;
        cameraMovement = Timing.RunCoroutine(_CameraMovement());
    }

    private void OnDestroy()
    {
        // The loop never ends on its own; killing its handle here is what stops it.
        Timing.KillCoroutines(cameraMovement);
    }

    private void Update()
    {
        cameraTransform.LookAt(targetToLookAt);
    }

    IEnumerator<float> _CameraMovement()
    {
        while (true)
        {
            currentTransformPosition = cameraTransform.position;
            newCameraPositionToMove = new Vector3(savedTransformPosition.x + Random.Range(-0.6f, 0.6f), savedTransformPosition.y + Random.Range(-0.6f, 0.6f), savedTransformPosition.z + Random.Range(-0.6f, 0.6f));

            float progres = 0;
            // Adding 0.0075 every 0.02 s reaches 1 after 134 steps, about 2.7 s per leg; the last
            // fraction applied is 0.9975, so the next leg starts just short of the chosen point.
            var increment = 0.0075f;

            while (progres < 1)
            {
                // Vector3.Slerp treats the positions as vectors from the world origin, so the path
                // curves around the origin rather than running straight.
                cameraTransform.position = Vector3.Slerp(currentTransformPosition, newCameraPositionToMove, progres);
                progres += increment;
                yield return Timing.WaitForSeconds(0.02f);
            }
        }
    }
}
