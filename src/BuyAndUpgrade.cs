/*
 * Shows the price and buy-or-upgrade button for one weapon and carries out the purchase.
 * UpdateWeaponPriceAndStuff reads the weapon's level, lock state and two prices, caches the prices
 * in PriceToPayTeeth and PriceToPayFangs and switches the labels. PopUp opens the confirm dialog,
 * and PopUpYes spends the cached prices, unlocks or levels the weapon, then reruns the refresh.
 * The refresh therefore has to run for the current weaponinfo before PopUpYes, or the cached
 * prices belong to another state. Level 5 is treated as the cap in both places.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuyAndUpgrade : MonoBehaviour
{
    [Header("- Scripts -")]
    public WeaponINFO weaponinfo;
    public MasterInWeapons MasterInWeapons;
    public Money money;

    [Header("- Button and Price -")]
    public GameObject Button;
    public Text buttonname;
    public Text PriceTeeth, PriceFangs;

    [Header("- Weapon Info -")]
    public int PriceToPayTeeth;
    public int PriceToPayFangs;

    [Header("- PopUp Single -")]
    public GameObject popupSingle;
    public Text popupNameSingle, popupPriceToothSingle, popupPriceFangsSingle;

    [Header("- Lock -")]
    public GameObject LockMain;

    public UISFX uiSFX;
    
    /// <summary>
    /// Chooses a branch by level. Level 1 and locked shows the buy label and the lock, levels 1 to
    /// 4 unlocked show the upgrade label, and 5 and above hides the button and both price labels. A
    /// level below 1 matches no branch and leaves the display unchanged. Within a branch one
    /// currency is shown: teeth when the fang price is zero, otherwise fangs when the teeth price
    /// is zero. If both prices are non-zero, neither label is touched.
    /// </summary>
    public void UpdateWeaponPriceAndStuff()
    {
        if (weaponinfo == null)
            return;

        if (weaponinfo.level == 1 && weaponinfo.locked == true)
        {
            Button.SetActive(true);            
            PriceToPayFangs = weaponinfo.priceOfFangs;
            PriceToPayTeeth = weaponinfo.priceOfTeeth;
            buttonname.text = "购买";            
            LockMain.SetActive(true);
            // Example: priceOfTeeth 1500 and priceOfFangs 0 shows only the teeth labels, both
            // reading "1 500".
            if (PriceToPayFangs == 0)
            {
                PriceFangs.gameObject.SetActive(false);
                PriceTeeth.gameObject.SetActive(true);
                popupPriceToothSingle.gameObject.SetActive(true);
                popupPriceFangsSingle.gameObject.SetActive(false);
                PriceTeeth.text = ConvertNumber(PriceToPayTeeth);
                popupPriceToothSingle.text = ConvertNumber(PriceToPayTeeth);
            }
            else if (PriceToPayTeeth == 0)
            {
                PriceFangs.gameObject.SetActive(true);
                PriceTeeth.gameObject.SetActive(false);
                popupPriceToothSingle.gameObject.SetActive(false);
                popupPriceFangsSingle.gameObject.SetActive(true);
                PriceFangs.text = ConvertNumber(PriceToPayFangs);
                popupPriceFangsSingle.text = ConvertNumber(PriceToPayFangs);
            }
        }
        else if (weaponinfo.level == 1)
        {
            Button.SetActive(true);
            LockMain.SetActive(false);
            PriceToPayFangs = weaponinfo.priceOfFangs;
            PriceToPayTeeth = weaponinfo.priceOfTeeth;
            buttonname.text = "升级";            
            LockMain.SetActive(false);
            if (PriceToPayFangs == 0)
            {
                PriceFangs.gameObject.SetActive(false);
                PriceTeeth.gameObject.SetActive(true);
                popupPriceToothSingle.gameObject.SetActive(true);
                popupPriceFangsSingle.gameObject.SetActive(false);
                PriceTeeth.text = ConvertNumber(PriceToPayTeeth);
                popupPriceToothSingle.text = ConvertNumber(PriceToPayTeeth);
            }
            else if (PriceToPayTeeth == 0)
            {
                PriceFangs.gameObject.SetActive(true);
                PriceTeeth.gameObject.SetActive(false);
                popupPriceToothSingle.gameObject.SetActive(false);
                popupPriceFangsSingle.gameObject.SetActive(true);
                PriceFangs.text = ConvertNumber(PriceToPayFangs);
                popupPriceFangsSingle.text = ConvertNumber(PriceToPayFangs);
            }
        }
        else if (weaponinfo.level == 2)
        {
            Button.SetActive(true);
            LockMain.SetActive(false);
            PriceToPayFangs = weaponinfo.priceOfFangs;
            PriceToPayTeeth = weaponinfo.priceOfTeeth;
            buttonname.text = "升级";            
            LockMain.SetActive(false);
            if (PriceToPayFangs == 0)
            {
                PriceFangs.gameObject.SetActive(false);
                PriceTeeth.gameObject.SetActive(true);
                popupPriceToothSingle.gameObject.SetActive(true);
                popupPriceFangsSingle.gameObject.SetActive(false);
                PriceTeeth.text = ConvertNumber(PriceToPayTeeth);
                popupPriceToothSingle.text = ConvertNumber(PriceToPayTeeth);
            }
            else if (PriceToPayTeeth == 0)
            {
                PriceFangs.gameObject.SetActive(true);
                PriceTeeth.gameObject.SetActive(false);
                popupPriceToothSingle.gameObject.SetActive(false);
                popupPriceFangsSingle.gameObject.SetActive(true);
                PriceFangs.text = ConvertNumber(PriceToPayFangs);
                popupPriceFangsSingle.text = ConvertNumber(PriceToPayFangs);
            }
        }
        else if (weaponinfo.level == 3)
        {
            Button.SetActive(true);
            LockMain.SetActive(false);
            PriceToPayFangs = weaponinfo.priceOfFangs;
            PriceToPayTeeth = weaponinfo.priceOfTeeth;
            buttonname.text = "升级";            
            LockMain.SetActive(false);
            if (PriceToPayFangs == 0)
            {
                PriceFangs.gameObject.SetActive(false);
                PriceTeeth.gameObject.SetActive(true);
                popupPriceToothSingle.gameObject.SetActive(true);
                popupPriceFangsSingle.gameObject.SetActive(false);
                PriceTeeth.text = ConvertNumber(PriceToPayTeeth);
                popupPriceToothSingle.text = ConvertNumber(PriceToPayTeeth);
            }
            else if (PriceToPayTeeth == 0)
            {
                PriceFangs.gameObject.SetActive(true);
                PriceTeeth.gameObject.SetActive(false);
                popupPriceToothSingle.gameObject.SetActive(false);
                popupPriceFangsSingle.gameObject.SetActive(true);
                PriceFangs.text = ConvertNumber(PriceToPayFangs);
                popupPriceFangsSingle.text = ConvertNumber(PriceToPayFangs);
            }
        }
        else if (weaponinfo.level == 4)
        {
            Button.SetActive(true);
            LockMain.SetActive(false);
            PriceToPayFangs = weaponinfo.priceOfFangs;
            PriceToPayTeeth = weaponinfo.priceOfTeeth;
            buttonname.text = "升级";
            LockMain.SetActive(false);
            if (PriceToPayFangs == 0)
            {
                PriceFangs.gameObject.SetActive(false);
                PriceTeeth.gameObject.SetActive(true);
                popupPriceToothSingle.gameObject.SetActive(true);
                popupPriceFangsSingle.gameObject.SetActive(false);
                PriceTeeth.text = ConvertNumber(PriceToPayTeeth);
                popupPriceToothSingle.text = ConvertNumber(PriceToPayTeeth);
            }
            else if (PriceToPayTeeth == 0)
            {
                PriceFangs.gameObject.SetActive(true);
                PriceTeeth.gameObject.SetActive(false);
                popupPriceToothSingle.gameObject.SetActive(false);
                popupPriceFangsSingle.gameObject.SetActive(true);
                PriceFangs.text = ConvertNumber(PriceToPayFangs);
                popupPriceFangsSingle.text = ConvertNumber(PriceToPayFangs);
            }
        }
        else if (weaponinfo.level >= 5)
        {
            Button.SetActive(false);
            LockMain.SetActive(false);
            PriceFangs.gameObject.SetActive(false);
            PriceTeeth.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// The title depends only on the lock flag, and the price labels inside the popup were already
    /// filled by the last refresh.
    /// </summary>
    public void PopUp()
    {
        if (weaponinfo.locked == true)
        {
            popupNameSingle.text = "购买";
        }
        else
        {
            popupNameSingle.text = "升级";
        }
        uiSFX.PlayFx(9);
        popupSingle.SetActive(true);
    }

    public void PopUpNo()
    {
        popupSingle.SetActive(false);
    }

    /// <summary>
    /// Both balances must cover the cached prices, and money is taken by writing the Fangs and
    /// Teeths fields directly, before the unlock or level change. Example: Fangs 3 and Teeths 2000
    /// against prices 0 and 1500 leave Fangs 3 and Teeths 500.
    /// </summary>
    public void PopUpYes()
    {
        if (money.Fangs >= PriceToPayFangs && money.Teeths >= PriceToPayTeeth)
        {
            money.Fangs -= PriceToPayFangs;
            money.Teeths -= PriceToPayTeeth;
            // A locked weapon is unlocked rather than levelled, so buying it leaves its level
            // unchanged; weapons with TuriAttachmentus set also move from the locked to the
            // unlocked attachment list.
            if (weaponinfo.locked == true)
            {
                weaponinfo.Unlock();               
                weaponinfo.locked = false;
                if (weaponinfo.TuriAttachmentus == true)
                {
                    MasterInWeapons.UnlockedWeaponsWithAttachments.Add(weaponinfo);
                    MasterInWeapons.LockedWeaponsWithAttachments.Remove(weaponinfo);
                }
            }
            else
            {
                // Both the weapon's level and the scroll entry's wlevel go up by one here.
                weaponinfo.level += 1;
                weaponinfo.weaponinscrool.wlevel += 1;

                // Reaching level 5 drops the weapon from UnlockedWeaponNotMaxLvl, matching the
                // level at which the refresh hides the button.
                if(weaponinfo.level == 5)
                {
                    MasterInWeapons.UnlockedWeaponNotMaxLvl.Remove(weaponinfo);
                }
            }

            popupSingle.SetActive(false);

            // UpdateWeaponInfo runs before the refresh so the refresh reads the weapon as it is
            // after this purchase.
            weaponinfo.UpdateWeaponInfo();

            UpdateWeaponPriceAndStuff();
        }
        else
        {
            // With too little money nothing is deducted and the popup stays open, its title
            // replaced by the shortage text.
            popupNameSingle.text = "数量不够";
        }
    }

    /// <summary>
    /// Groups digits in threes with a space using custom format strings, e.g. 12345 with "## ###"
    /// gives "12 345". With "#", zero gives an empty string. Negative numbers fall into the first
    /// branch, and values of 1,000,000 or more return the fixed error text.
    /// </summary>
    string ConvertNumber(int number)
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
            return "Ups - Error";
        }
    }

    
}
