/*
 * Places a one-time gift trigger that raises the saved "PocketUpgrade" level by one. At load it
 * hides itself if "GotGift" is saved or if the saved level is already 2 or more. When the player
 * enters, it hides inGameUI, shows UI, and calls GiveGift after 5 s.
 */
using UnityEngine;

public class InGameGift : MonoBehaviour
{
    public GameObject UI;
    public GameObject inGameUI;

    private int pocketLvl;

    private void Awake()
    {
        if (SaveLoadManager.Exists("GotGift"))
        {
            gameObject.SetActive(false);
        }
        else
        {
            if (SaveLoadManager.Exists("PocketUpgrade"))
            {
                pocketLvl = SaveLoadManager.LoadInt("PocketUpgrade");
                if (pocketLvl >= 2)
                    gameObject.SetActive(false);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            UI.SetActive(true);
            inGameUI.SetActive(false);

            Invoke("GiveGift", 5);
        }
    }

    public void GiveGift()
    {
        // Cancelling the pending 5 s call means an earlier direct call gives the gift only once.
        // With no saved level, pocketLvl is 0, so 1 is saved.
        CancelInvoke();
        UI.SetActive(false);
        inGameUI.SetActive(true);
        gameObject.SetActive(false);

        SaveLoadManager.SaveBool(true, "GotGift");
        SaveLoadManager.SaveInt(pocketLvl + 1, "PocketUpgrade");
    }
}
