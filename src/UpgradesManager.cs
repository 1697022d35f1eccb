using UnityEngine;

/// <summary>
/// Turns the saved farm upgrades and today's one-day boosts into the values the day reads. It
/// sits on the first object of the day scene, so its Awake runs before the others read them.
/// </summary>
public class UpgradesManager : MonoBehaviour
{
    // Level 0 to 5 of each upgrade.
    public float[] dayLenghtTable = { 180f, 165f, 150f, 135f, 120f, 105f };
    public float[] magnetTable = { 3f, 4f, 5f, 6f, 7f, 8f };
    public float[] plantHealthTable = { 100f, 120f, 140f, 160f, 180f, 200f };
    public int[] plantGrowthTable = { 0, 5, 10, 15, 20, 25 };
    public float[] fenceHPTable = { 50f, 60f, 70f, 80f, 90f, 100f };

    public static float dayLenght = 180f;
    public static float magnetAttraction = 3f;
    public static float plantHealth = 100f;
    public static int plantGrowthPercent;
    public static float repairedFenceHP = 50f;

    // One-day boosts bought with OneTimerManager, read once and cleared in the save.
    public static bool ironFistsOn;
    public static bool doubleAmmoOn;
    public static bool doubleTeethOn;

    void Awake()
    {
        dayLenght = dayLenghtTable[Level("DayLengthUpgrade")];
        magnetAttraction = magnetTable[Level("MagnetUpgrade")];
        plantHealth = plantHealthTable[Level("PlantHealthUpgrade")];
        plantGrowthPercent = plantGrowthTable[Level("PlantGrowthUpgrade")];
        repairedFenceHP = fenceHPTable[Level("FenceUpgrade")];

        if (OneTimer("magnetOneTimer"))
            magnetAttraction *= 2f;
        ironFistsOn = OneTimer("ironFistsOneTimer");
        doubleAmmoOn = OneTimer("doubleAmmoOneTimer");
        doubleTeethOn = OneTimer("doubleTeethOneTimer");
    }

    static int Level(string key)
    {
        if (SaveLoadManager.Exists(key))
            return Mathf.Clamp(SaveLoadManager.LoadInt(key), 0, 5);
        return 0;
    }

    /// <summary>
    /// A boost read is saved back as false, so it lasts one day.
    /// </summary>
    static bool OneTimer(string key)
    {
        if (SaveLoadManager.Exists(key) && SaveLoadManager.LoadBool(key))
        {
            SaveLoadManager.SaveBool(false, key);
            return true;
        }
        return false;
    }
}
