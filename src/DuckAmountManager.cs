/*
 * Keeps the player's duck count. It restores the count from the save, or starts at 1 on first run,
 * grants ducks for the real time passed since the last reward, and saves the count when destroyed.
 * Each change goes through AddDucks or SubstractDucks, which refresh the indicator; the indicator
 * shows while at least one duck is owned.
 */
using UnityEngine;

public class DuckAmountManager : MonoBehaviour {

    public int ducksAmount;
    public GameObject duckIndicator;
    private int duckUpgrade;

    private void Awake()
    {
        if (SaveLoadManager.Exists("DucksAmount"))
        {
            ducksAmount = SaveLoadManager.LoadInt("DucksAmount");
        }
        else ducksAmount = 1;


        if (SaveLoadManager.Exists("LastRewardTime"))
        {
            string time = SaveLoadManager.LoadString("LastRewardTime");
            System.DateTime lastTime = System.Convert.ToDateTime(time);
            System.DateTime currentTime = System.DateTime.Now;
            System.TimeSpan timePassed = currentTime.Subtract(lastTime);

            // The base rate is one duck per 24 hours; saved upgrade levels 1 to 5 shorten it to
            // 18, 12, 9, 6 or 4 hours, and any other value keeps 24.
            int hoursPerDuck = 24;

            if(SaveLoadManager.Exists("DucksUpgrade"))
            {
                duckUpgrade = SaveLoadManager.LoadInt("DucksUpgrade");

                if (duckUpgrade == 1)
                {
                    hoursPerDuck = 18;
                }
                else if (duckUpgrade == 2)
                {
                    hoursPerDuck = 12;
                }
                else if(duckUpgrade == 3)
                {
                    hoursPerDuck = 9;
                }
                else if(duckUpgrade == 4)
                {
                    hoursPerDuck = 6;
                }
                else if(duckUpgrade == 5)
                {
                    hoursPerDuck = 4;
                }

            }


            double hoursPassed = 0f;

            hoursPassed = timePassed.TotalHours;

            // Only whole periods count: at upgrade 2 (12 h) with 30 hours passed, 30 / 12 = 2.5,
            // which floors to 2 ducks.
            hoursPassed = hoursPassed / hoursPerDuck;

            float giveFloat = (float)hoursPassed;

            int giveInt = Mathf.FloorToInt(giveFloat);


            if (giveInt >= 1)
            {
                AddDucks(giveInt);
                // The reward time is reset to now, so the leftover part of a period (6 h in the
                // example) is not carried over; with less than one period passed, the old time
                // stays and keeps accruing.
                System.DateTime currenttime = System.DateTime.Now;
                string ttime = System.Convert.ToString(currenttime);
                SaveLoadManager.SaveString(ttime, "LastRewardTime");
            }
        }
        else
        {
            // On first run the reward clock starts now and nothing is granted.
            System.DateTime currenttime = System.DateTime.Now;
            string ttime = System.Convert.ToString(currenttime);
            SaveLoadManager.SaveString(ttime, "LastRewardTime");
        }
        DuckIndicator();

    }

    private void DuckIndicator()
    {
        if (ducksAmount >= 1)
        {
            duckIndicator.SetActive(true);
        }
        else
        {
            duckIndicator.SetActive(false);
        }
    }

    public void AddDucks(int duckAmountToAdd)
    {
        ducksAmount = ducksAmount + duckAmountToAdd;
        DuckIndicator();
    }

    public void SubstractDucks(int duckAmountToSubstract)
    {
        ducksAmount = ducksAmount - duckAmountToSubstract;
        DuckIndicator();
    }

    void OnDestroy()
    {
        SaveLoadManager.SaveInt(ducksAmount, "DucksAmount");
    }
}
