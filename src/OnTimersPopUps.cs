/*
 * On enable, shows the text for the first OneTimerManager flag that is set, checked in the order
 * double ammo, magnet, double teeth, iron fists; at most one text is turned on.
 */
using UnityEngine;

public class OnTimersPopUps : MonoBehaviour {

    public OneTimerManager oneTimerManager;


    [Header("Texts")]
    public GameObject doubleAmmo;
    public GameObject magnet;
    public GameObject doubleTeeth;
    public GameObject ironFist;

	void OnEnable () {
        if (oneTimerManager.doubleAmmo)
        {
            doubleAmmo.SetActive(true);
        }else if (oneTimerManager.magnet)
        {
            magnet.SetActive(true);
        }else if(oneTimerManager.doubleTeeth)
        {
            doubleTeeth.SetActive(true);
        }else if(oneTimerManager.ironFists)
        {
            ironFist.SetActive(true);
        }
	}
}
