using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A new touch entering the right stick hands its drags on to the joystick again.
/// </summary>
public class JoytickBackMano : MonoBehaviour, IPointerEnterHandler 
{
    public Joystick joystick;

    public void OnPointerEnter (PointerEventData data) 
    {
        GetComponent<MainRightJoystickBack>().virs = true;
    }
}
