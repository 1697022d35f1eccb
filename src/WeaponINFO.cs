using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One weapon in the shop. Save keys: key + "Level" (int, 1 to 5), key + "Unlocked" (bool, true once
/// bought; a weapon whose locked is false in the inspector is a starter and needs no key),
/// key + "Attachment" + i (bool, attachment i unlocked).
/// </summary>
public class WeaponINFO : MonoBehaviour
{
    [Header("- Weapon -")]
    public string weaponName;
    public string key;
    public int level = 1;
    public bool locked = true;

    [Header("- Prices -")]
    // Index 0 is the buy price, index n the price of the upgrade from level n to n + 1.
    public int[] teethPrices = new int[5];
    public int[] fangsPrices = new int[5];
    public int priceOfTeeth, priceOfFangs;

    [Header("- Attachments -")]
    public string[] attachmentNames = new string[0];
    public bool[] attachmentsUnlocked;
    public bool TuriAttachmentus;

    [Header("- UI -")]
    public WeaponInScrool weaponinscrool;
    public Text nameText, levelText;

    bool loaded;

    void Awake()
    {
        Load();
    }

    /// <summary>
    /// Reads the saved state once; MasterInWeapons calls it too, whichever Awake runs first.
    /// </summary>
    public void Load()
    {
        if (loaded)
            return;
        loaded = true;

        if (SaveLoadManager.Exists(key + "Level"))
            level = SaveLoadManager.LoadInt(key + "Level");
        if (SaveLoadManager.Exists(key + "Unlocked") && SaveLoadManager.LoadBool(key + "Unlocked"))
            locked = false;

        attachmentsUnlocked = new bool[attachmentNames.Length];
        for (int i = 0; i < attachmentNames.Length; i++)
        {
            attachmentsUnlocked[i] = SaveLoadManager.Exists(key + "Attachment" + i) && SaveLoadManager.LoadBool(key + "Attachment" + i);
        }
        TuriAttachmentus = attachmentNames.Length > 0;

        if (weaponinscrool != null)
            weaponinscrool.wlevel = level;

        SetPrices();
        RefreshTexts();
    }

    public void Unlock()
    {
        locked = false;
        SaveLoadManager.SaveBool(true, key + "Unlocked");
    }

    public void UnlockAttachment(int i)
    {
        attachmentsUnlocked[i] = true;
        SaveLoadManager.SaveBool(true, key + "Attachment" + i);
    }

    public void UpdateWeaponInfo()
    {
        SaveLoadManager.SaveInt(level, key + "Level");
        SetPrices();
        RefreshTexts();
    }

    void SetPrices()
    {
        if (locked)
        {
            priceOfTeeth = teethPrices[0];
            priceOfFangs = fangsPrices[0];
        }
        else if (level < 5)
        {
            priceOfTeeth = teethPrices[level];
            priceOfFangs = fangsPrices[level];
        }
        else
        {
            priceOfTeeth = 0;
            priceOfFangs = 0;
        }
    }

    void RefreshTexts()
    {
        if (nameText != null)
            nameText.text = weaponName;
        if (levelText != null)
            levelText.text = locked ? "" : "Lv " + level;
    }
}
