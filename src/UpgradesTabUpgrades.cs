using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One farm upgrade of the upgrades tab, saved as its level (0 to maxLevel) under key.
/// </summary>
public class UpgradesTabUpgrades : MonoBehaviour
{
    public UpgradesTabMano tab;
    public int index;
    public string key;
    public string upgradeName;
    public string description;
    public int maxLevel = 5;
    // Index n is the price of going from level n to n + 1.
    public int[] teethPrices = new int[5];
    public int[] fangsPrices = new int[5];

    public Text nameText;
    public int level;

    void Awake()
    {
        if (SaveLoadManager.Exists(key))
            level = SaveLoadManager.LoadInt(key);
    }

    /// <summary>
    /// Selects this upgrade: fills the tab's texts, state and prices, and saves the level.
    /// </summary>
    public void Button()
    {
        tab.ID = index;
        tab.name.text = upgradeName;
        tab.description.text = description;
        tab.levelSlider.value = level;

        tab.buy = level == 0;
        tab.upgrade = level > 0 && level < maxLevel;
        tab.max = level >= maxLevel;

        if (level < maxLevel)
        {
            tab.priceOfTooth = teethPrices[level];
            tab.priceOfFangs = fangsPrices[level];
            tab.price.text = tab.ConvertNumber(tab.priceOfTooth);
        }
        else
        {
            tab.priceOfTooth = 0;
            tab.priceOfFangs = 0;
            tab.price.text = "MAX";
        }

        SaveLoadManager.SaveInt(level, key);
        tab.Next();
    }
}
