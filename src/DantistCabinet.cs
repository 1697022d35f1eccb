/*
 * Handles the shop panel and reward popups. Each frame, Update hides the ShangDian panel once the
 * "HeiBao" pref reaches 11. It also makes the shop button non-interactive while IDBao._Instnce.Id
 * is 1 or 2. The AdsSuccess variants show the success popup and call Money.AddMoney with a pair of
 * amounts. The 50/120/300 variants first set an ItemId pay code on IDBao, call its mmHandle and
 * call CustomTest.AddCountByTody. The remaining methods open and close the failure and no-internet
 * popups.
 */
using UnityEngine;
using UnityEngine.UI;

public class DantistCabinet : MonoBehaviour
{

    public static DantistCabinet _Instance;
    public GameObject AdsFinnishedPopUp;
    public GameObject AdsFailedPopUp;
    public GameObject NoIneternetPopUp;

    public GameObject ShangDian;
    public Button ShangDianBtn;

    Money money;
    public int ID;
    // Use this for initialization
    void Awake()
    {
        // Requires a tagged "Money" object in the scene when this awakes; otherwise money stays
        // null and the reward methods would throw.
        money = GameObject.FindGameObjectWithTag("Money").GetComponent<Money>();
    }

    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so a change to the pref takes effect without reopening the screen.
        if (PlayerPrefs.GetInt("HeiBao") >= 11)
        {
            ShangDian.SetActive(false);
        }
        if (IDBao._Instnce.Id == 1 || IDBao._Instnce.Id == 2)
        {

            ShangDianBtn.interactable = false;
        }
        else
        {

            ShangDianBtn.interactable = true;

        }
    }
    public void AdsSuccess()
    {
        AdsFinnishedPopUp.SetActive(true);
        money.AddMoney(1, 100);
    }
    public void AdsSuccess50()
    {

        // The pay code has to be set before mmHandle runs, since mmHandle is called with no
        // arguments.
        IDBao._Instnce.m_payCode = ItemId.item6;
        IDBao._Instnce.mmHandle();
        CustomTest.AddCountByTody();
        AdsFinnishedPopUp.SetActive(true);
        money.AddMoney(50, 5000);
    }
    public void AdsSuccess120()
    {
        IDBao._Instnce.m_payCode = ItemId.item7;
        IDBao._Instnce.mmHandle();
        CustomTest.AddCountByTody();
        AdsFinnishedPopUp.SetActive(true);
        money.AddMoney(120, 12000);
    }
    public void AdsSuccess300()
    {
        IDBao._Instnce.m_payCode = ItemId.item8;
        IDBao._Instnce.mmHandle();
        CustomTest.AddCountByTody();
        AdsFinnishedPopUp.SetActive(true);
        money.AddMoney(300, 30000);
    }
    public void AdsFailed()
    {
        AdsFailedPopUp.SetActive(true);
    }
    public void NoInternet()
    {
        NoIneternetPopUp.SetActive(true);
    }
    public void CloseSuccessPopUp()
    {
        AdsFinnishedPopUp.SetActive(false);
    }

    public void CloseFailedPopUp()
    {
        AdsFailedPopUp.SetActive(false);
    }
    public void CloseNoInternetPopUp()
    {
        NoIneternetPopUp.SetActive(false);
    }
}
