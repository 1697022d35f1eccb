/*
 * Shows the Money balances in two Text fields, refreshing on enable or when UpdateText is called,
 * with thousands grouped by a space.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyPurchaseText : MonoBehaviour
{
    public Money money;

    public Text Tooth, Fangs;

	void OnEnable () {
        UpdateText();

    }
	
	public void UpdateText()
    {
        // Zero is written directly because the "#" format turns 0 into an empty string.
        if(money.Fangs != 0)
        {
            Fangs.text = ConvertNumber(money.Fangs);
        }
        else
        {
            Fangs.text = "0";
        }

        if(money.Teeths != 0)
        {
            Tooth.text = ConvertNumber(money.Teeths);
        }
        else
        {
            Tooth.text = "0";
        }
    }

    public string ConvertNumber(int number)
    {
        if (number < 10)
        {
            return number.ToString("#");
        }
        else if (number > 9 && number < 100)
        {
            return number.ToString("##");
        }
        else if (number > 99 && number < 1000)
        {
            return number.ToString("###");
        }
        else if (number > 999 && number < 10000)
        {
            // The literal space groups the thousands: 1234 gives "1 234", and 56789 under the next
            // pattern gives "56 789".
            return number.ToString("# ###");
        }
        else if (number > 9999 && number < 100000)
        {
            return number.ToString("## ###");
        }
        else if (number > 99999 && number < 1000000)
        {
            return number.ToString("### ###");
        }
        else
        {
            // Values of a million or more return this text instead of a number.
            return "Ups - Error";
        }
    }
}
