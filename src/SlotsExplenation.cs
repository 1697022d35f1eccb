/*
 * ExplenationOn and ExplenationOff show and hide the explanation object.
 */
using UnityEngine;

public class SlotsExplenation : MonoBehaviour {

    public GameObject ExplenationObj;

    public void ExplenationOn()
    {
        ExplenationObj.SetActive(true);
    }

    public void ExplenationOff()
    {
        ExplenationObj.SetActive(false);
    }
}
