/*
 * Shows a UI while any collider stays in this trigger and remembers that object, so Press(true)
 * can send it the "Remontavimas" message.
 */
using UnityEngine;

public class TvoruRemontas : MonoBehaviour
{
    public bool galima;
    public GameObject UI;
    GameObject tvora;

    private void OnTriggerStay(Collider other)
    {
        UI.SetActive(true);
        // This is reassigned on every physics step a collider stays inside; with several
        // colliders, the last one reported wins.
        tvora = other.gameObject;
    }

    private void OnTriggerExit(Collider other)
    {
        UI.SetActive(false);
        tvora = null;
    }

    public void Press(bool press)
    {
        if(press == true)
        {
            tvora.SendMessage("Remontavimas");
        }
    }
}
