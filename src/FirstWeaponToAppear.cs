/*
 * Calls WeaponAppear with the configured weapon number 0.05 seconds after Awake rather than during
 * it.
 */
using UnityEngine;

public class FirstWeaponToAppear : MonoBehaviour
{
    public int weaponNr;
    public MENIUWEAPON WeaponAppear;

    void Awake()
    {
        Invoke("EnableWeapon", 0.05f);
    }

    void EnableWeapon()
    {
        WeaponAppear.WeaponAppear(weaponNr);
    }
}
