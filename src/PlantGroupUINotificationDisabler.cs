/*
 * Two seconds after Start it calls FirstThingsFirstStart and then deactivates its own GameObject.
 */
using UnityEngine;

public class PlantGroupUINotificationDisabler : MonoBehaviour {

    public FirstThingsFirst firstThingsFirst;
    // Use this for initialization
    void Start () 
    {
        Invoke ("Disable", 2f);
    }
	
	void Disable () 
    {
        firstThingsFirst.FirstThingsFirstStart ();
        gameObject.SetActive (false);
	}
}
