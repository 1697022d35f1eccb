/*
 * Shows the credits object with Open and hides it again with Close.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

    public GameObject credits;

    public void Open()
    {
        credits.SetActive(true);
    }

    public void Close()
    {
        credits.SetActive(false);
    }

}
