/*
 * Offers a random one-time boost before loading the selected scene. OneTimer either loads the
 * scene directly or picks one of four boosts and shows the offer. The player can pay 3 fangs or
 * watch an ad; failedPurchase and failedAds record which popup is open, so each handler hides the
 * right one. GoodToGo saves the chosen boost's flag, and LoadLevel closes every popup and loads
 * the scene.
 */
using UnityEngine;

public class OneTimerManager : MonoBehaviour {

	[Header ("Type")]
	public bool doubleAmmo;
	public bool magnet;
	public bool doubleTeeth;
	public bool ironFists;

	[Header ("Pop Ups")]
	public GameObject specialOffer;
	public GameObject success;
	public GameObject notEnough;
	public GameObject noAd;
	public GameObject failure;

	[Header ("Money & Ads")]
	public Money money;

	[Header ("Failures")]
	public bool failedPurchase;
	public bool failedAds;

	[Header ("Level Loader")]
	public LoadLevel loadLevel;

	public void OneTimer () {

		// Random.Range(0, 2) returns 0 or 1, an even split between showing the offer and loading
		// directly.
		int ran = Random.Range (0, 2);

		if (ran == 0) {

			// Returns 0 to 3, one value per boost.
			int ranNum = Random.Range (0, 4);

			if (ranNum == 0) {
				doubleAmmo = true;
			} else if (ranNum == 1) {
				magnet = true;
			} else if (ranNum == 2) {
				doubleTeeth = true;
			} else if (ranNum == 3) {
				ironFists = true;
			}

			specialOffer.SetActive (true);

		} else {
			loadLevel.LoadSceneSelected ();
		}
	}

	public void PayFangs () {

		// Needs at least 3 fangs; on success it hides whichever popup is open, either the offer or
		// the no-ad popup.
		if (money.Fangs >= 3) {
			money.SubstractMoney (3, 0);

			if (!failedAds) {
				specialOffer.SetActive (false);
			} else {
				noAd.SetActive (false);
			}

			success.SetActive (true);

		} else {
			failedPurchase = true;

			if (!failedAds) {
				specialOffer.SetActive (false);
				notEnough.SetActive (true);
			} else {
				noAd.SetActive (false);
				failure.SetActive (true);
			}
		}
	}

	public void WatchAd () {

		if (!failedPurchase) {
			specialOffer.SetActive (false);
		} else {
			notEnough.SetActive (false);
		}
	}

	public void WatchAdSucces () {

		if (!failedPurchase) {
			specialOffer.SetActive (false);
		} else {
			notEnough.SetActive (false);
		}

		success.SetActive (true);
	}

	/// <summary>
	/// Records the ad failure so a later PayFangs closes the no-ad popup instead of the offer.
	/// </summary>
	public void WatchAdFailed () {

		failedAds = true;

		if (!failedPurchase) {
			noAd.SetActive (true);
		} else {
			failure.SetActive (true);
		}
	}

	public void GoodToGo () {

		// Only the first true flag is saved.
		if (doubleAmmo) {
			SaveLoadManager.SaveBool (true, "doubleAmmoOneTimer");
		} else if (magnet) {
			SaveLoadManager.SaveBool (true, "magnetOneTimer");
		} else if (doubleTeeth) {
			SaveLoadManager.SaveBool (true, "doubleTeethOneTimer");
		} else if (ironFists) {
			SaveLoadManager.SaveBool (true, "ironFistsOneTimer");
		}

		LoadLevel ();
	}

	public void LoadLevel () {

		specialOffer.SetActive (false);
		success.SetActive (false);
		notEnough.SetActive (false);
		noAd.SetActive (false);
		failure.SetActive (false);

		loadLevel.LoadSceneSelected ();
	}
}
