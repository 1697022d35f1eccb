/*
 * Runs a dance-floor viewer that shows one unlocked dance object at a time, with its name and an
 * "n/total" counter. Awake sets how many dances are available, from the saved "UnlockedDances"
 * value plus one or 25 when allDances is set, and trims the dance and name arrays to that count.
 * NextDance and PreviousDance wrap around through the list. Each call turns the stage lights on,
 * hides the dance that was showing and shows the new one. Arriving from the day-select screen
 * jumps straight to the newest dance and sets the back target to scene 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class DanceFloorManager : MonoBehaviour
{
    public bool allDances;
    /// <summary>
    /// Static, so the count set in Awake can be read without a reference to this component.
    /// </summary>
    public static int dancesCount;
    [Header("- User Interface -")]
    public Button danceFwd;
    public Button danceBck;

    public Text danceName;

    public Text count;

    [Header("- Lihts -")]
    public LempuRotate lempa1;
    public LempuRotate lempa2;
    public LempuRotate lempa3;
    public LempuRotate lempa4;
    public LempuRotate lempa5;
    public LempuRotate lempa6;

    [Header("- Dances -")]
    public GameObject[] dances;
    public GameObject[] savedDances;
    public string[] dancesname;

    /// <summary>
    /// 1-based index of the dance on show; 0 means none has been shown yet.
    /// </summary>
    private int danceNumber;

    /// <summary>
    /// 1-based index of the dance to hide on the next change; starting at 1 means the first change
    /// hides dances[0], which is harmless.
    /// </summary>
    private int tempNumber = 1;

    public LoadLevel loadLevel;

    void Awake()
    {
        if (allDances == false)
        {
            if (SaveLoadManager.Exists("UnlockedDances"))
            {
                dancesCount = SaveLoadManager.LoadInt("UnlockedDances");
                // The saved value is one below the count to show: a saved 3 gives 4 dances,
                // indices 0 to 3.
                dancesCount++;
            }
            else
            {
                dancesCount = 1;
            }
        }
        else
        {
            dancesCount = 25;
        }

        // Resize drops any dances past the unlocked count, so the navigation below can only reach
        // unlocked entries.
        System.Array.Resize(ref dances, dancesCount);
        System.Array.Resize(ref dancesname, dancesCount);

        count.text = "0/" + dances.Length.ToString();

        if (StarCounting.inADanceFloorFromDaySelect == true)
        {
            loadLevel.SelectedLevel = 3;
            FocusOnTheNewestDance();
        }
    }

    private void FocusOnTheNewestDance()
    {
        if (dances.Length == 0)
        {
            return;
        }
        LemposOn();
        dances[dances.Length - 1].SetActive(true);
        // Sets the counter to the last 1-based position, e.g. 4 of 4, so the next NextDance wraps
        // to 1.
        danceNumber = dances.Length;

        danceName.text = dancesname[danceNumber - 1];

        count.text = danceNumber.ToString() + "/" + dances.Length.ToString();

        tempNumber = danceNumber;
    }

    public void NextDance()
    {
        if (dances.Length == 0)
        {
            return;
        }

        LemposOn();

        // Wrap at the end: with 4 dances, 4 goes to 1; from the starting 0 the else branch gives
        // 1.
        if (danceNumber == dances.Length)
        {
            danceNumber = 1;
        }
        else
        {
            danceNumber++;
        }

        dances[tempNumber - 1].SetActive(false);
        dances[danceNumber - 1].SetActive(true);

        danceName.text = dancesname[danceNumber - 1];

        count.text = danceNumber.ToString() + "/" + dances.Length.ToString();

        tempNumber = danceNumber;
    }

    public void PreviousDance()
    {
        if (dances.Length == 0)
        {
            return;
        }

        LemposOn();

        // 0 is included so that the first PreviousDance, before any dance is shown, jumps to the
        // last one.
        if (danceNumber == 1 || danceNumber == 0)
        {
            danceNumber = dances.Length;
        }
        else
        {
            danceNumber--;
        }

        dances[tempNumber - 1].SetActive(false);
        dances[danceNumber - 1].SetActive(true);

        danceName.text = dancesname[danceNumber - 1];

        count.text = danceNumber.ToString() + "/" + dances.Length.ToString();

        tempNumber = danceNumber;
    }

    void LemposOn()
    {
        // Only lempa1 is checked; all six lights are assumed to be on or off together.
        if (lempa1.enabled == false)
        {
            lempa1.enabled = true;
            lempa2.enabled = true;
            lempa3.enabled = true;
            lempa4.enabled = true;
            lempa5.enabled = true;
            lempa6.enabled = true;
        }
    }

    void OnDisable()
    {
        // Clears the static flags when leaving the floor, so the next visit from day select is
        // treated as new.
        if (StarCounting.inADanceFloorFromDaySelect == true)
        {
            StarCounting.inADanceFloorFromDaySelect = false;
        }

        if (StarCounting.alreadyLooked == false)
        {
            StarCounting.alreadyLooked = true;
        }
    }


}
