/*
 * Builds the day-select grid at Start from saved per-day star counts. Each day with a saved
 * "<Day>DayStars" key is unlocked, its stars are coloured and the stars are added to a total.
 * levelAmount then marks the next day, which is unlocked and selected through its own Button. The
 * total goes to StarCounting. The selected ID is saved as "LevelToLoad" (ID + 1) when this object
 * is destroyed, so it is the value left on leaving the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class DaySelectMain : MonoBehaviour
{
    [Header("Unlocked Levels")]
    public bool Debbug;
    /// <summary>
    /// Counts unlocked days on top of whatever is set in the inspector, and is then used as an
    /// index into Levels.
    /// </summary>
    public int levelAmount;
    public Color Select;
    public Color Unselect;
    public StarCounting starCounting;
    public DaySelectDay[] Levels;
    public int ID;
    private int lastID;

    private int starsTotal;

    void Start()
    {
        if (!Debbug)
        {
            for (int i = 0; i < Levels.Length; i++)
            {
                if (SaveLoadManager.Exists(Levels[i].Day.ToString() + "DayStars"))
                {
                    Levels[i].Lock.SetActive(false);
                    Levels[i].locked = false;
                    int stars = SaveLoadManager.LoadInt(Levels[i].Day.ToString() + "DayStars");

                    // Values outside 1 to 3 still add to the total but colour no star.
                    starsTotal += stars;

                    if (stars == 1)
                    {
                        Levels[i].Star1.color = Levels[i].EnabledStar;
                    }
                    else if (stars == 2)
                    {
                        Levels[i].Star1.color = Levels[i].EnabledStar;
                        Levels[i].Star2.color = Levels[i].EnabledStar;
                    }
                    else if (stars == 3)
                    {
                        Levels[i].Star1.color = Levels[i].EnabledStar;
                        Levels[i].Star2.color = Levels[i].EnabledStar;
                        Levels[i].Star3.color = Levels[i].EnabledStar;
                    }
                    levelAmount++;
                }
                else
                {
                    Levels[i].Lock.SetActive(true);
                    Levels[i].locked = true;
                }
            }
        }
        else
        {
            // Debug mode unlocks every day but leaves lock icons, stars and levelAmount untouched.
            foreach (var daySelectDay in Levels)
            {
                daySelectDay.locked = false;
            }
        }
        // Clamp so that with all 10 of 10 days saved, levelAmount 10 becomes 9 and the last day is
        // selected instead of indexing past the array.
        if (levelAmount > Levels.Length - 1)
        {
            levelAmount = Levels.Length - 1;
        }
        Levels[levelAmount].Lock.SetActive(false);
        Levels[levelAmount].locked = false;
        // Button plays a sound and sets ID from that day's Day, then calls DaySelectMainVoid, so
        // the first unplayed day starts highlighted.
        Levels[levelAmount].Button();

        starCounting.UpdateStarCount(starsTotal);
    }

    private void OnDestroy()
    {
        SaveLoadManager.SaveInt(ID + 1, "LevelToLoad");
    }

    /// <summary>
    /// Clears the old highlight before setting the new one; lastID starts at 0, so the first call
    /// unhighlights Levels[0].
    /// </summary>
    public void DaySelectMainVoid()
    {
        Levels[lastID].Select.color = Unselect;
        Levels[ID].Select.color = Select;
        lastID = ID;
    }
}
