/*
 * Holds two saved counters, iltys and dantys, reads them from SaveLoadManager on Awake, writes
 * them back on OnDisable, and shows each on two Text labels. AddIlciu and AddDantu change a
 * counter and then refresh all four labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pinigeliai : MonoBehaviour
{
    public Text ilciuTxtM;
    public Text dantuTxtM;
    public Text ilciuTxtS;
    public Text dantuTxtS;

    public int iltys;
    public int dantys;

    void Awake ()
    {
        // A missing key leaves the inspector value in place.
        if(SaveLoadManager.Exists("iltys"))
        {
            iltys = SaveLoadManager.LoadInt("iltys");
        }

        if(SaveLoadManager.Exists("dantys"))
        {
            dantys = SaveLoadManager.LoadInt("dantys");
        }

        UpdateText ();
    }

    void OnDisable ()
    {
        // Changes made since the last disable are written only when the component is disabled
        // again.
        SaveLoadManager.SaveInt (iltys, "iltys");
        SaveLoadManager.SaveInt (dantys, "dantys");
    }

    public void AddIlciu(int ilciu)
    {
        iltys += ilciu;
        UpdateText ();
    }

    public void AddDantu(int dantu)
    {
        dantys += dantu;
        UpdateText ();
    }

    public void UpdateText()
    {
        // Formats by size with a space between thousands; negative values also fall into this
        // branch and print with a minus sign, e.g. -5 as "-5".
        if(iltys < 10)
        {
            ilciuTxtM.text = iltys.ToString ("0");
            ilciuTxtS.text = iltys.ToString ("0");
        }
        else if (iltys > 9 && iltys < 100)
        {
            // For 10 to 99, "##" gives the same text as the plain number.
            ilciuTxtM.text = iltys.ToString ("##");
            ilciuTxtS.text = iltys.ToString ("##");
        }
        else if (iltys > 99 && iltys < 1000)
        {
            ilciuTxtM.text = iltys.ToString ("###");
            ilciuTxtS.text = iltys.ToString ("###");
        }
        else if (iltys > 999 && iltys < 10000)
        {
            // The space in the custom format is a literal, so 1234 prints as "1 234"; above 999999
            // the extra digits stay before the space, so 1234567 prints as "1234 567".
            ilciuTxtM.text = iltys.ToString ("# ###");
            ilciuTxtS.text = iltys.ToString ("# ###");
        }
        else if (iltys > 9999 && iltys < 100000)
        {
            ilciuTxtM.text = iltys.ToString ("## ###");
            ilciuTxtS.text = iltys.ToString ("## ###");
        }
        else if (iltys > 99999)
        {
            ilciuTxtM.text = iltys.ToString ("### ###");
            ilciuTxtS.text = iltys.ToString ("### ###");
        }

        // The dantys labels use the same ranges and formats as iltys above.
        if(dantys < 10)
        {
            dantuTxtM.text = dantys.ToString ("0");
            dantuTxtS.text = dantys.ToString ("0");
        }
        else if (dantys > 9 && dantys < 100)
        {
            dantuTxtM.text = dantys.ToString ("##");
            dantuTxtS.text = dantys.ToString ("##");
        }
        else if (dantys > 99 && dantys < 1000)
        {
            dantuTxtM.text = dantys.ToString ("###");
            dantuTxtS.text = dantys.ToString ("###");
        }
        else if (dantys > 999 && dantys < 10000)
        {
            dantuTxtM.text = dantys.ToString ("# ###");
            dantuTxtS.text = dantys.ToString ("# ###");
        }
        else if (dantys > 9999 && dantys < 100000)
        {
            dantuTxtM.text = dantys.ToString ("## ###");
            dantuTxtS.text = dantys.ToString ("## ###");
        }
        else if (dantys > 99999)
        {
            dantuTxtM.text = dantys.ToString ("### ###");
            dantuTxtS.text = dantys.ToString ("### ###");
        }
    }
}
