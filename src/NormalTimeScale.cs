/*
 * Restores normal speed on Awake, since Time.timeScale is global and persists across scene loads.
 */
using UnityEngine;

public class NormalTimeScale : MonoBehaviour {

	void Awake () {

		Time.timeScale = 1;
	}
}
