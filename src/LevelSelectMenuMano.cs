/*
 * Switches the level-select screen between the slot panel and the day list, and recolours the
 * "select the day" label to show which one is active. Another method shows or hides the
 * money-purchase page.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectMenuMano : MonoBehaviour
{
    public GameObject Slot777;
    public GameObject LevelSelect;
    public GameObject MoneyPurchase;

    public Text selecttheday;
    public Color paspausta;
    public Color nepaspausta;

    public void MoneyPurchasPageAppear(int value)
    {
        // Only 1 opens the page; any other value closes it.
        if (value == 1)
        {
            MoneyPurchase.SetActive(true);
        }
        else
        {
            MoneyPurchase.SetActive(false);
        }
    }


    public void SlotSelect()
    {
        Slot777.SetActive(true);
        LevelSelect.SetActive(false);
        selecttheday.color = nepaspausta;
    }
    public void DaySelect()
    {
        Slot777.SetActive(false);
        LevelSelect.SetActive(true);
        selecttheday.color = paspausta;
    }
}
