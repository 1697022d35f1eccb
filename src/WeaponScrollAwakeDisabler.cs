/*
 * Hides the two assigned scroll objects as soon as this component wakes.
 */
using UnityEngine;

public class WeaponScrollAwakeDisabler : MonoBehaviour
{
    public GameObject meleeScroll;
    public GameObject otherScroll;

    private void Awake()
    {
        meleeScroll.SetActive(false);
        otherScroll.SetActive(false);
    }
}
