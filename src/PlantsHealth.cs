/*
 * Tracks one plant's health and its growth status, a value from 0 to 100. SetUpPlant or
 * SetUpPlantForTheFirstTime must run first: they register the plant in PlantTransforms, pick the
 * clip matching status, set HP from UpgradesManager.plantHealth scaled by status, and set
 * everythingIsOK, without which damage is ignored. Damage steps the plant down through the 80, 60,
 * 40, 20 and 0 clips; at 0 it leaves the list, reports one lost plant and deactivates.
 * SavePlantStatus stores status under a key built from day and plantId.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlantsHealth : MonoBehaviour 
{
    public int plantId;

    float fullHealth;
    float percentage;

    /// <summary>
    /// Each flag marks a threshold already passed, so its clip plays only once; setup presets the
    /// flags above the starting level.
    /// </summary>
    bool bool80;
    bool bool60;
    bool bool40;
    bool bool20;
    bool bool0;
    bool everythingIsOK;

    Animation anim;
    GameObject gamecontroler;
    PlantManager plantManager;
    PlantTransforms transforms;

    [HideInInspector]
    public int day;

	[Header ("Health")]
	public float HP = 100;
	/// <summary>
	/// New plants keep this 10, giving them a tenth of the upgraded plantHealth.
	/// </summary>
	public int status = 10;

    public void SetUpPlant () 
    {
        // Status 0 is what a dead plant saved, so the plant is hidden without being registered or
        // counted.
        if (status != 0) 
        {
            BeginningThings ();

            if (status <= 20) 
            {
                anim.Play ("20");
                bool80 = true;
                bool60 = true;
                bool40 = true;
                bool20 = true;
            }
            else if (status <= 40) 
            {
                anim.Play ("40");
                bool80 = true;
                bool60 = true;
                bool40 = true;
            }
            else if (status <= 60) 
            {
                anim.Play ("60");
                bool80 = true;
                bool60 = true;
            }
            else if (status <= 80) 
            {
                anim.Play ("80");
                bool80 = true;
            }
            else if (status > 100) 
            {
                // Values over 100 are capped; 81 to 100 set no flag and play no clip.
                status = 100;
            }

            // e.g. plantHealth 200 and status 60 give HP 120; fullHealth keeps that as the 100%
            // mark that AnimatePlant measures against.
            HP = (UpgradesManager.plantHealth / 100f) * status;
            fullHealth = HP;
            everythingIsOK = true;
        } 
        else 
        {
            gameObject.SetActive (false);
        }
    }

    public void SetUpPlantForTheFirstTime () 
    {
        BeginningThings ();
        // New plants always start on the "20" clip with the first four flags set, so only the 0
        // threshold is left.
        anim.Play ("20");
        bool80 = true;
        bool60 = true;
        bool40 = true;
        bool20 = true;
        HP = (UpgradesManager.plantHealth / 100f) * status;
        fullHealth = HP;
        everythingIsOK = true;
    }

    void BeginningThings () 
    {
        anim = GetComponent<Animation> ();
        gamecontroler = GameObject.FindWithTag ("CountingThings");
        transforms = gamecontroler.GetComponent<PlantTransforms> ();
        // This entry is what CalculatePlants counts, and what DisableThePlant removes.
        transforms.PlantTransformLists.Add (transform);
    }

    void AnimatePlant(float damage)
    {
        percentage = 0;
        if (damage < fullHealth) 
        {
            // Otherwise percentage is HP's share of the starting HP, e.g. 30 of 120 gives 0.25.
            percentage = HP / fullHealth;
        } 
        else 
        {
            percentage = 0f;
        }

        // The checks are not else-if, so one heavy hit can pass several thresholds: with
        // fullHealth 100 and HP falling to 35, "80" plays, "60" and "40" are queued, and status
        // ends at 40. Thresholds are fractions of the HP at setup, so a plant set up at 60 becomes
        // 40 when HP falls to 40% of its starting HP.
        if (percentage <= 0.8f && !bool80) 
        {
            bool80 = true;
            anim.Play ("80");
            status = 80;
        }
        if (percentage <= 0.6f && !bool60) 
        {
            bool60 = true;
            anim.PlayQueued ("60");
            status = 60;
        }
        if (percentage <= 0.4f && !bool40) 
        {
            bool40 = true;
            anim.PlayQueued ("40");
            status = 40;
        }
        if (percentage <= 0.2f && !bool20) 
        {
            bool20 = true;
            anim.PlayQueued ("20");
            status = 20;
        }
        if (percentage <= 0f && !bool0) 
        {
            bool0 = true;
            anim.PlayQueued ("0");
            // Deactivation follows 1.2 s later, after the "0" clip has started.
            Invoke ("DisableThePlant", 1.2f);
        }
    }

	public void TakeDamagePlants (int damage) 
	{
        if (everythingIsOK) 
        {
            HP -= damage;
            AnimatePlant (damage);

            if (HP <= 0f) 
            {
                return;
            }
            // Each surviving hit restarts a 5 s timer that sets the tag back to ZombieEat, so the
            // tag returns only after 5 s without damage.
            CancelInvoke ("TagBackToNormal");
            Invoke ("TagBackToNormal", 5f);
        }
	}

    public void TakeDamagePlantsUzimtas (int damage) 
    {
        if (everythingIsOK) 
        {
            // This variant applies damage only while the object is tagged Uzimtas.
            if (gameObject.CompareTag ("Uzimtas")) 
            {
                HP -= damage;
                AnimatePlant (damage);

                if (HP <= 0f) 
                {
                    return;
                }
                CancelInvoke ("TagBackToNormal");
                Invoke ("TagBackToNormal", 5f);
            }
        }
    }

    /// <summary>
    /// Same damage as TakeDamagePlants, but no tag reset is scheduled.
    /// </summary>
    public void TakeDamagePlantsW (int damage) 
    {
        if (everythingIsOK) 
        {
            HP -= damage;
            AnimatePlant (damage);

            if (HP <= 0f) 
            {
                return;
            }
        }
    }
    
    void TagBackToNormal () 
    {
        gameObject.tag = "ZombieEat";
    }

    void DisableThePlant () 
    {
        // With no arguments this drops every pending Invoke on this component, including
        // TagBackToNormal.
        CancelInvoke ();
        if (gamecontroler != null) 
        {
            transforms.PlantTransformLists.Remove (transform);
            transforms.SendToGameManager ();
            // SendMessage calls PlantCountReceiver with 1 on every component of the controller
            // object that defines it.
            gamecontroler.SendMessage ("PlantCountReceiver", 1);
            // Status 0 is what SavePlantStatus then stores, so on the next level SetUpPlant hides
            // this plant.
            status = 0;
        }
        gameObject.SetActive (false);
    }

    public void SavePlantStatus () 
    {
        // day stays 0 until PlantManager assigns the current level, and nothing is saved while it
        // is 0, which includes a level numbered 0.
        if (day != 0) 
        {
            SaveLoadManager.SaveInt (status, day + "PlantStatus" + plantId);
        }
    }
}
