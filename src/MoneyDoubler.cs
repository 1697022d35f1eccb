/*
 * Half a second after enabling, offers the money doubler, but only if an ad is ready. Success
 * hides the offer, shows both x2 markers and calls GameManager.MoneyDoublerAddMoney; failure only
 * hides the offer.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyDoubler : MonoBehaviour {

    
    public GameObject doublerUI;
    public AdsManager adManager;
    public GameObject x21;
    public GameObject x22;
    public GameManager gameManager;

	private void OnEnable() {

        Invoke("ShowUIOrNot", 0.5f);
       
	}


    void ShowUIOrNot()
    {
        bool isAdReady = adManager.IsAdIsReady();

        if (isAdReady)
        {
            doublerUI.SetActive(true);
        }
    }

    public void OnAdSuccess()
    {
        doublerUI.SetActive(false);
        x21.SetActive(true);
        x22.SetActive(true);
        gameManager.MoneyDoublerAddMoney();
    }

    public void OnAdFailure()
    {
        doublerUI.SetActive(false);
    }
}
