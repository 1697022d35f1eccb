using UnityEngine;

/// <summary>
/// The weapons shown on the farm's shop table: one at a time, with the shop pointed at it.
/// </summary>
public class MENIUWEAPON : MonoBehaviour
{
    public GameObject[] menuWeapons;
    public WeaponINFO[] weaponInfos;
    public BuyAndUpgrade buyAndUpgrade;

    public void WeaponAppear(int nr)
    {
        for (int i = 0; i < menuWeapons.Length; i++)
        {
            menuWeapons[i].SetActive(i == nr);
        }

        buyAndUpgrade.weaponinfo = weaponInfos[nr];
        buyAndUpgrade.UpdateWeaponPriceAndStuff();
    }
}
