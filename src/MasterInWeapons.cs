using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every weapon of the shop sorted for the slot machine prizes and the shop.
/// </summary>
public class MasterInWeapons : MonoBehaviour
{
    public List<WeaponINFO> weapons = new List<WeaponINFO>();

    public List<WeaponINFO> UnlockedWeaponsWithAttachments = new List<WeaponINFO>();
    public List<WeaponINFO> LockedWeaponsWithAttachments = new List<WeaponINFO>();
    public List<WeaponINFO> UnlockedWeaponNotMaxLvl = new List<WeaponINFO>();

    void Awake()
    {
        foreach (WeaponINFO w in weapons)
        {
            w.Load();
            if (w.TuriAttachmentus)
            {
                if (w.locked)
                    LockedWeaponsWithAttachments.Add(w);
                else
                    UnlockedWeaponsWithAttachments.Add(w);
            }
            if (!w.locked && w.level < 5)
                UnlockedWeaponNotMaxLvl.Add(w);
        }
    }

    /// <summary>
    /// Unlocks a random locked attachment of a bought weapon; null when none is left.
    /// </summary>
    public string UnlockRandomAttachmentFromBoughtWeapon()
    {
        List<WeaponINFO> candidates = UnlockedWeaponsWithAttachments.FindAll(w => System.Array.IndexOf(w.attachmentsUnlocked, false) >= 0);
        if (candidates.Count == 0)
            return null;

        WeaponINFO weapon = candidates[Random.Range(0, candidates.Count)];
        List<int> lockedOnes = new List<int>();
        for (int i = 0; i < weapon.attachmentsUnlocked.Length; i++)
        {
            if (!weapon.attachmentsUnlocked[i])
                lockedOnes.Add(i);
        }
        int pick = lockedOnes[Random.Range(0, lockedOnes.Count)];
        weapon.UnlockAttachment(pick);
        return weapon.attachmentNames[pick];
    }

    /// <summary>
    /// Raises a random bought weapon below level 5 by one level; null when there is none.
    /// </summary>
    public string UpgradeRandomUnlockedWeapon()
    {
        if (UnlockedWeaponNotMaxLvl.Count == 0)
            return null;

        WeaponINFO weapon = UnlockedWeaponNotMaxLvl[Random.Range(0, UnlockedWeaponNotMaxLvl.Count)];
        weapon.level += 1;
        if (weapon.weaponinscrool != null)
            weapon.weaponinscrool.wlevel += 1;
        if (weapon.level == 5)
            UnlockedWeaponNotMaxLvl.Remove(weapon);
        weapon.UpdateWeaponInfo();

        return weapon.weaponName + " Lv " + weapon.level;
    }
}
