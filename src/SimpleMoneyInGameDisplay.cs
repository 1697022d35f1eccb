/*
 * Pops up a running "+ n" sum of received currency and hides it two seconds after the last
 * Receive.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleMoneyInGameDisplay : MonoBehaviour {

    public Text amountTxt;
    public GameObject UIObj;

    public bool visible;

    float time;

    int received;

    public void Receive(int amount)
    {
        received += amount;
        amountTxt.text = "+ " + received.ToString();
        time = 0f;


        if (!visible)
        {
            UIObj.SetActive(true);
            visible = true;
        }
    }

    void Update()
    {
        if (visible)
        {
            time += Time.deltaTime;

            if(time > 2f)
            {
                UIObj.SetActive(false);
                visible = false;
                // Clearing the sum makes the next popup start fresh: three Receive(1) calls within
                // two seconds show "+ 3", and a later one shows "+ 1".
                received = 0;
            }
        }
    }

}
