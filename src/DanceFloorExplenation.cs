/*
 * Shows the explanation on enable only while its save key is missing, and writes that key on
 * disable once it has been shown.
 */
using UnityEngine;

public class DanceFloorExplenation : MonoBehaviour {

    public GameObject explanation;
    /// <summary>
    /// Set only when the explanation was shown, so OnDisable writes the key just then.
    /// </summary>
    private bool watched;

	private void OnEnable()
    {
        if (!SaveLoadManager.Exists("DanceFloorExpl"))
        {
            watched = true;
            explanation.SetActive(true);
        }
        else return;
        
    }

    private void OnDisable()
    {
        if (watched)
        {
            SaveLoadManager.SaveBool(watched, "DanceFloorExpl");
        }
    }
}
