/*
 * Shows the player's two currency amounts, read from the object tagged "Money". Each Text is
 * redrawn only when its amount differs from the cached current value. Awake does the first sync,
 * and Update repeats the check every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayMoney : MonoBehaviour
{
    private Money money;

    public Text teeth;
    public Text fangs;

    public int currentTeeth;
    public int currentFangs;

    private void Awake()
    {
        money = GameObject.FindGameObjectWithTag("Money").GetComponent<Money>();

        // If the amount equals the cached value set in the inspector, the label keeps its scene
        // text.
        if (money.Teeths != currentTeeth)
        {
            teeth.text = ConvertSkaiciu(money.Teeths);
            currentTeeth = money.Teeths;
        }
        if (money.Fangs != currentFangs)
        {
            fangs.text = ConvertSkaiciu(money.Fangs);
            currentFangs = money.Fangs;
        }
    }

    void Update()
    {
        if (money.Teeths != currentTeeth)
        {
            teeth.text = ConvertSkaiciu(money.Teeths);
            currentTeeth = money.Teeths;
        }
        if (money.Fangs != currentFangs)
        {
            fangs.text = ConvertSkaiciu(money.Fangs);
            currentFangs = money.Fangs;
        }
    }

    /// <summary>
    /// Uses custom patterns in which the space is a literal separator, so 12345 through "## ###"
    /// gives "12 345". Zero is handled first because "#" prints nothing for 0, negative values fall
    /// into the single-digit branch, and anything from 1,000,000 up becomes "A lot...".
    /// </summary>
    private string ConvertSkaiciu(int skaicius)
    {
        if (skaicius == 0)
        {
            return "0";
        }
        if (skaicius < 10)
        {
            return skaicius.ToString("#");
        }
        if (skaicius > 9 && skaicius < 100)
        {
            return skaicius.ToString("##");
        }
        if (skaicius > 99 && skaicius < 1000)
        {
            return skaicius.ToString("###");
        }
        if (skaicius > 999 && skaicius < 10000)
        {
            return skaicius.ToString("# ###");
        }
        if (skaicius > 9999 && skaicius < 100000)
        {
            return skaicius.ToString("## ###");
        }
        if (skaicius > 99999 && skaicius < 1000000)
        {
            return skaicius.ToString("### ###");
        }
        return "A lot...";
    }
}
