/*
 * Rotates this object every frame to face the object tagged MainCamera, using transforms cached in
 * Start.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour {

	Transform cameraT;
	Transform transformT;

	void Start () {
		cameraT = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		transformT = transform;
	}

	void Update () {
		transformT.LookAt (cameraT);
	}
}
