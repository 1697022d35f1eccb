/*
 * Keeps a displayed plant count: CalculatePlantsOn seeds it from the size of the PlantTransforms
 * list on the same object, and PlantCountReceiver lowers it and passes the new value to the star
 * manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CalculatePlants : MonoBehaviour
{
    public Text plantcountText;
    public int count;

    private GameObject gamecontroler;
    private PlantTransforms transforms;
    public InGameStarManager inGameStarManager;

    public void CalculatePlantsOn ()
    {
        transforms = this.gameObject.GetComponent<PlantTransforms> ();
        count = transforms.PlantTransformLists.Count;
        SetCountText ();
    }

    public void PlantCountReceiver(int amount)
    {
        count -= amount;
        SetCountText ();

        inGameStarManager.PlantCountStarTracking (count);
    }

    void SetCountText()
    {
        // The label is optional; without it the count still changes and still reaches the star
        // manager.
        if (plantcountText != null)
        {
            plantcountText.text = count.ToString ();
        }
    }
}
