using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A weapon's entry in the shop's weapon scroll: shows its level.
/// </summary>
public class WeaponInScrool : MonoBehaviour
{
    public int wlevel = 1;
    public Text levelText;

    void Update()
    {
        if (levelText != null)
            levelText.text = wlevel.ToString();
    }
}
