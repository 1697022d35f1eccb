/*
 * Switches three purchase slots from their loading state to ready: the buttons become clickable,
 * the loading markers hide and the images show.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodToGoIAP : MonoBehaviour {

    public Button button1;
    public Button button2;
    public Button button3;

    public GameObject loading1;
    public GameObject loading2;
    public GameObject loading3;

    public GameObject image1;
    public GameObject image2;
    public GameObject image3;

    /// <summary>
    /// Nothing in this class turns the slots back, so they stay ready once this has been called.
    /// </summary>
    public void GoodToGo()
    {
        button1.interactable = true;
        button2.interactable = true;
        button3.interactable = true;

        loading1.SetActive(false);
        loading2.SetActive(false);
        loading3.SetActive(false);

        image1.SetActive(true);
        image2.SetActive(true);
        image3.SetActive(true);
    }

}
