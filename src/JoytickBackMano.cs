using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Receives pointer-enter events from the EventSystem, and the handler takes no action.
/// </summary>
public class JoytickBackMano : MonoBehaviour, IPointerEnterHandler 
{
    public Joystick joystick;

    public void OnPointerEnter (PointerEventData data) 
    {
    }
}
