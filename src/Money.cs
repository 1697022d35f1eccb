/*
 * Holds two currency balances and their running totals, loads them through SaveLoadManager on
 * Awake and saves all four under fixed keys on OnDestroy. AddMoney raises both balance and total,
 * while SubstractMoney lowers only the balance.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    public int Fangs, Teeths, totalFangs, totalTeeths;

    private void Awake()
    {
        if (SaveLoadManager.Exists("Fangs"))
        {
            Fangs = SaveLoadManager.LoadInt("Fangs");
            if (SaveLoadManager.Exists("TotalFangs"))
            {
                totalFangs = SaveLoadManager.LoadInt("TotalFangs");
            }
            else
            {
                // With no saved total, the total starts at the loaded balance, so a save holding
                // 40 Fangs but no TotalFangs begins with a total of 40.
                totalFangs = Fangs;
            }
        }
        else
        {
            Fangs = 0;
            totalFangs = 0;
        }

        if (SaveLoadManager.Exists("Teeths"))
        {
            Teeths = SaveLoadManager.LoadInt("Teeths");
            if (SaveLoadManager.Exists("TotalTeeths"))
            {
                totalTeeths = SaveLoadManager.LoadInt("TotalTeeths");
            }
            else
            {
                totalTeeths = Teeths;
            }
        }
        else
        {
            Teeths = 0;
            totalTeeths = 0;
        }
    }

    public void AddMoney(int FangsToAdd, int TeethToAdd)
    {
        Fangs += FangsToAdd;
        Teeths += TeethToAdd;
        totalFangs += FangsToAdd;
        totalTeeths += TeethToAdd;
    }

    public void SubstractMoney(int FangsToMinus, int TeethToMinus)
    {
        // No floor is applied, so subtracting more than the balance leaves it negative.
        Fangs -= FangsToMinus;
        Teeths -= TeethToMinus;
    }

    private void OnDestroy()
    {
        SaveLoadManager.SaveInt(Fangs, "Fangs");
        SaveLoadManager.SaveInt(Teeths, "Teeths");
        SaveLoadManager.SaveInt(totalFangs, "TotalFangs");
        SaveLoadManager.SaveInt(totalTeeths, "TotalTeeths");
    }

}
