/*
 * Awards slot machine prizes and handles paying for extra spins. Each public WinPopUp method
 * schedules its award by name with Invoke after lagTime seconds; the award raises PopUpPressBlock,
 * grants the prize, writes Winningtxt, shows WinPopUp and plays sound 11. The weapon-mod and
 * present prizes fall back to the duck prize when the weapon manager returns null, and PopUpOff
 * hides every popup this class owns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Slot777Mano : MonoBehaviour
{
    public SlotMachineMano slotsMachineMano;
    public Money money;
    public AdsManager ads;
    public MasterInWeapons masterInWeapons;

    public GameObject WinPopUp;
    public GameObject NotEnoughPopUp;
    public GameObject NotEnoughFangsPopUp;
    public Button PopUpPressBlock;

    [Space(10)]
    public GameObject AdsNoInternetPopUp;
    public GameObject AdsFailurePopUp;

    [Space(10)]
    public float lagTime = 0.5f;
    public Text Winningtxt;

    public List<int> availableUpdates;

    public UISFX audio;

    public void ToothWinPopUp()
    {
        // Invoke finds TeethWin by its string name, so renaming the method breaks this call
        // without a compile error; the same holds for the other four prizes.
        Invoke("TeethWin", lagTime);
    }    

    void TeethWin()
    {
        PopUpPressBlock.gameObject.SetActive(true);

        // The first argument is fangs and the second teeth, as FangsWin's AddMoney(5, 0) and its
        // text show.
        money.AddMoney(0, 100);
        Winningtxt.text = "+ 100 Teeth";
        WinPopUp.SetActive(true);
        audio.PlayFx(11);
    }    

    public void DucksWinPopUp()
    {
        Invoke("DucksWin", lagTime);
    }

    void DucksWin()
    {
        PopUpPressBlock.gameObject.SetActive(true);

        slotsMachineMano.duckAmountManager.AddDucks(3);
        // The count label is rewritten right after adding so it shows the new total.
        slotsMachineMano.ducksCount.text = slotsMachineMano.duckAmountManager.ducksAmount.ToString();

        Winningtxt.text = "+ 3 Ducks";
        WinPopUp.SetActive(true);
        audio.PlayFx(11);
    }

    public void WeaponModWinPopUp()
    {
        Invoke("WeaponModWin", lagTime);
    }

    void WeaponModWin()
    {
        string name = masterInWeapons.UnlockRandomAttachmentFromBoughtWeapon();
        PopUpPressBlock.gameObject.SetActive(true);

        // A null name means no attachment was unlocked, so three ducks are given instead.
        if(name != null)
        {
            Winningtxt.text = "+ " + name;
            WinPopUp.SetActive(true);
            audio.PlayFx(11);
        }
        else
        {
            DucksWin();
        }
    }

    public void PresentWinPopUp()
    {
        Invoke("PresentWin", lagTime);
    }

    void PresentWin()
    {
        string name = masterInWeapons.UpgradeRandomUnlockedWeapon();
        PopUpPressBlock.gameObject.SetActive(true);

        if(name != null)
        {
            Winningtxt.text = name;
            WinPopUp.SetActive(true);
            audio.PlayFx(11);
        }
        else
        {
            DucksWin();
        }
    }

    public void FangsWinPopUp()
    {
        Invoke("FangsWin", lagTime);
    }

    void FangsWin()
    {
        PopUpPressBlock.gameObject.SetActive(true);

        money.AddMoney(5, 0);
        Winningtxt.text = "+ 5 Fangs";
        WinPopUp.SetActive(true);
        audio.PlayFx(11);
    }  

    public void PopUpOff()
    {
        WinPopUp.SetActive(false);
        PopUpPressBlock.gameObject.SetActive(false);

        NotEnoughPopUp.SetActive(false);
        NotEnoughFangsPopUp.SetActive(false);

        AdsNoInternetPopUp.SetActive(false);
        AdsFailurePopUp.SetActive(false);
    }
         
    public void PopUpNotEnough()
    {        
        NotEnoughPopUp.SetActive(true);
        PopUpPressBlock.gameObject.SetActive(true);
    }

    /// <summary>
    /// A spin costs one fang and bypasses the duck check; without a fang the shortage popup is
    /// swapped for the fangs one while the press block stays up.
    /// </summary>
    public void BuyWithFangs()
    {
        if (money.Fangs >= 1)
        {
            money.SubstractMoney(1, 0);
            PopUpPressBlock.gameObject.SetActive(false);
            NotEnoughPopUp.SetActive(false);
            slotsMachineMano.StartWithoutDuckCheck();
        }
        else
        {
            NotEnoughPopUp.SetActive(false);
            NotEnoughFangsPopUp.SetActive(true);
        }             
    }

    public void WatchAd()
    {
        ads.ShowAdSlots();
    }

    /// <summary>
    /// PopUpOff runs first in this and the next two handlers, so only one result popup stays
    /// visible.
    /// </summary>
    public void WatchedAdLaunchSlot()
    {
        PopUpOff();
        slotsMachineMano.StartWithoutDuckCheck();
    }

    public void AdsNoInternet()
    {
        PopUpOff();
        AdsNoInternetPopUp.SetActive(true);
    }

    public void AdsFailure()
    {
        PopUpOff();
        AdsFailurePopUp.SetActive(true);
    }
}
