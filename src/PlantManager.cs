/*
 * On Awake finds every object tagged ZombieEat and, pausing after each one, restores its
 * PlantsHealth from the status saved for the previous level or sets it up fresh, then has
 * CalculatePlants count the plants registered. EndCheck later saves each plant's status and then
 * sets okToLoadNextLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MovementEffects;

public class PlantManager : MonoBehaviour 
{
    public GameManager gameManager;
    public LoadLevelSimple loadLevelSimple;
    public CalculatePlants calculatePlants;
    GameObject[] plantList;


    private void Awake () 
    {
        Timing.RunCoroutine (_FindPlantsAndCheckThem ());
	}

    IEnumerator<float> _FindPlantsAndCheckThem () 
    {
        plantList = GameObject.FindGameObjectsWithTag ("ZombieEat");
        // Keys are level + "PlantStatus" + plantId, so on level 3 plant 7 reads "2PlantStatus7".
        int yesterday = gameManager.whichLevel - 1;

        foreach (GameObject plantGameobject in plantList) 
        {
            PlantsHealth plantsScript = plantGameobject.GetComponent<PlantsHealth> ();

            if (SaveLoadManager.Exists (yesterday + "PlantStatus" + plantsScript.plantId)) 
            {
                int savedStatus = SaveLoadManager.LoadInt (yesterday + "PlantStatus" + plantsScript.plantId);
                // A stored 0 stays 0 so SetUpPlant hides the plant; any other value grows by
                // plantGrowthPercent, e.g. 60 with 20 becomes 80.
                if (savedStatus != 0) savedStatus += UpgradesManager.plantGrowthPercent;
                plantsScript.status = savedStatus;
                plantsScript.day = gameManager.whichLevel;
                plantsScript.SetUpPlant ();
            } 
            else 
            {
                plantsScript.day = gameManager.whichLevel;
                plantsScript.SetUpPlantForTheFirstTime ();
            }

            // Setup pauses after each plant; the count comes only after every plant has registered
            // itself in PlantTransforms.
            yield return 0f;
        }
        calculatePlants.CalculatePlantsOn ();
    }

    public void EndCheck () 
    {
        Timing.RunCoroutine (_FindPlantsAndCheckThemAtTheEnd ());
    }

    IEnumerator<float> _FindPlantsAndCheckThemAtTheEnd () 
    {
        // Uses the array filled in Awake, so plants deactivated since then are still saved, with
        // the status they ended on.
        foreach (GameObject plantGameobject in plantList) 
        {
            PlantsHealth plantsScript = plantGameobject.GetComponent<PlantsHealth> ();

            plantsScript.SavePlantStatus ();
        }
        Done ();
        yield break;
    }

    void Done () 
    {
        loadLevelSimple.okToLoadNextLevel = true;
    }
}
