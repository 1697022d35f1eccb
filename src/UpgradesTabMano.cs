/*
 * Drives the upgrades tab: a list of UpgradesTabUpgrades entries, a highlight on the selected one,
 * a price display and a purchase popup. The selected ID, both prices and the buy, upgrade and max
 * flags are public fields that nothing in this class assigns, so they must be set before Next,
 * PurchasePopUp or Purchase run. Purchase charges money, raises the selected entry's level and
 * calls its Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesTabMano : MonoBehaviour
{
    [Header("- Stuff -")]
    public Money money;
    public int ID;
    /// <summary>
    /// Index of the last highlighted entry; it starts at 0, so the first Next darkens entry 0.
    /// </summary>
    int lastID;

    public UpgradesTabUpgrades[] Upgrades;

    public Text name, description, price;

    public GameObject button;

    

    public int priceOfTooth, priceOfFangs;

    [Header("- State -")]
    public bool buy;
    public bool upgrade, max;

    public Text buttonText;
    public Slider levelSlider;

    [Header("- Main Price -")]
    public Text FangsBig;
    public Text ToothBig;

    [Header("- PopUp Single -")]
    public GameObject popupSingle;
    public Text popupNameSingle, popupPriceToothSingle;

    [Header("- PopUp Double -")]
    public GameObject popupDouble;
    public Text popupNameDouble, popupPriceToothDouble, popupPriceFangsDouble;

    /// <summary>
    /// Next applies sviesi to the selected entry's name and tamsi to the previous one.
    /// </summary>
    public Color sviesi;
    public Color tamsi;

    void Start()
    {
        // Selects the third entry on start, so Upgrades needs at least three elements.
        Upgrades[2].Button();

    }
        

    public void Next()
    {
        
        // Darkening the old entry before brightening the new one keeps the selection bright when
        // ID equals lastID.
        Upgrades[lastID].nameText.color = tamsi;
        Upgrades[ID].nameText.color = sviesi;       

        lastID = ID;
        

        UpdateBigPrices();
    }

    public void PurchasePopUp()
    {
        // A zero fang price opens the teeth-only popup and a positive one the two-price popup; a
        // negative fang price opens neither. At max the button is hidden instead.
        if (max == false)
        {
            if (priceOfFangs == 0)
            {
                if (upgrade == true)
                {
                    popupNameSingle.text = "升级";
                }
                else if (buy == true)
                {
                    popupNameSingle.text = "购买";
                }

                popupPriceToothSingle.text = ConvertNumber(priceOfTooth);
                popupSingle.SetActive(true);
            }
            else if (priceOfFangs > 0)
            {
                if (upgrade == true)
                {
                    popupNameDouble.text = "升级";
                }
                else if (buy == true)
                {
                    popupNameDouble.text = "购买";
                }

                popupPriceToothDouble.text = ConvertNumber(priceOfTooth);
                popupPriceFangsDouble.text = ConvertNumber(priceOfFangs);
                popupDouble.SetActive(true);
            }
        }
        else
        {
            button.SetActive(false);
        }
    }

    public void PopUpExit()
    {
        popupSingle.SetActive(false);
        popupDouble.SetActive(false);
    }    

    /// <summary>
    /// Uses the same single or double branch as PurchasePopUp, so the shortage text lands in the
    /// popup that is open. Fangs go first in SubstractMoney, teeth second.
    /// </summary>
    public void Purchase()
    {
        if (priceOfFangs == 0)
        {
            if (money.Teeths >= priceOfTooth)
            {
                money.SubstractMoney(0, priceOfTooth);
                PopUpExit();
                Upgrades[ID].level = Upgrades[ID].level + 1;
                Upgrades[ID].Button();
            }
            else
            {
                popupNameSingle.text = "数量不足";
            }
        }
        else if (priceOfFangs > 0)
        {
            if (money.Teeths >= priceOfTooth && money.Fangs >= priceOfFangs)
            {
                money.SubstractMoney(priceOfFangs, priceOfTooth);
                PopUpExit();
                Upgrades[ID].level = Upgrades[ID].level + 1;
                Upgrades[ID].Button();
            }
            else
            {
                popupNameDouble.text = "数量不足";
            }
        }
    }

    /// <summary>
    /// Flags are checked in the order upgrade, buy, max; when none is set the display is left as it
    /// was. FangsBig's text is written even when it is hidden.
    /// </summary>
    void UpdateBigPrices()
    {
        if (upgrade == true)
        {
            button.SetActive(true);
            buttonText.text = "升级";
            ToothBig.gameObject.SetActive(true);

            if (priceOfFangs == 0)
            {
                FangsBig.gameObject.SetActive(false);
            }
            else
            {
                FangsBig.gameObject.SetActive(true);
            }
            FangsBig.text = ConvertNumber(priceOfFangs);
            ToothBig.text = ConvertNumber(priceOfTooth);
        }
        else if (buy == true)
        {
            button.SetActive(true);
            buttonText.text = "购买";
            ToothBig.gameObject.SetActive(true);

            if (priceOfFangs == 0)
            {
                FangsBig.gameObject.SetActive(false);
            }
            else
            {
                FangsBig.gameObject.SetActive(true);
            }
            FangsBig.text = ConvertNumber(priceOfFangs);
            ToothBig.text = ConvertNumber(priceOfTooth);
        }
        else if (max == true)
        {
            button.SetActive(false);
            FangsBig.gameObject.SetActive(false);
            ToothBig.gameObject.SetActive(false);
        }
    }

    public string ConvertNumber(int number)
    {
        if (number < 10)
        {
            return number.ToString("#");
        }
        else if (number > 9 && number < 100)
        {
            return number.ToString("##");
        }
        else if (number > 99 && number < 1000)
        {
            return number.ToString("###");
        }
        else if (number > 999 && number < 10000)
        {
            return number.ToString("# ###");
        }
        else if (number > 9999 && number < 100000)
        {
            return number.ToString("## ###");
        }
        else if (number > 99999 && number < 1000000)
        {
            return number.ToString("### ###");
        }
        else
        {
            return "Wow";
        }
    }
}
