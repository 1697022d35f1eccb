/*
 * Shows a received-ammo message and hides it two seconds after the latest Receive.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleAmmoInGameDisplay : MonoBehaviour {

    public Text text;
    public GameObject UIObj;

    public bool visible;

    float time;

    public void Receive(string name)
    {
        text.text = name.ToString();
        // Restarting the timer keeps the message up while pickups keep arriving.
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
            }
        }
    }

}
