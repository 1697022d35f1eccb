/*
 * On Awake shows one notice panel when the current level equals a configured show day, checked in
 * the order pumpkins, cabbages, watermelons, corns; if none match, FirstThingsFirstStart runs
 * straight away instead.
 */
using UnityEngine;

public class NewGroupOfPlantsUI : MonoBehaviour 
{
    public GameManager gameManager;
    public FirstThingsFirst firstThingsFirst;

    [Header ("Pumpkins")]
    public int pumpkinsShowDay;
    public GameObject pumpkinsUI;

    [Header ("Cabbages")]
    public int cabbageShowDay;
    public GameObject cabbagesUI;

    [Header ("Watermelons")]
    public int watermelonShowDay;
    public GameObject watermelonsUI;

    [Header ("Corns")]
    public int cornsShowDay;
    public GameObject cornsUI;

    private void Awake ()
    {
        // The checks form an else-if chain, so when two show days are equal only the first
        // matching panel is shown.
        if (gameManager.whichLevel == pumpkinsShowDay)
        {
            pumpkinsUI.SetActive (true);
        }
        else if (gameManager.whichLevel == cabbageShowDay)
        {
            cabbagesUI.SetActive (true);
        }
        else if (gameManager.whichLevel == watermelonShowDay)
        {
            watermelonsUI.SetActive (true);
        }
        else if (gameManager.whichLevel == cornsShowDay)
        {
            cornsUI.SetActive (true);
        }
        else
        {
            firstThingsFirst.FirstThingsFirstStart ();
        }
    }
}
