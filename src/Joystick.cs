using UnityEngine;
using UnityEngine.EventSystems;
using UnitySampleAssets.CrossPlatformInput;

/// <summary>
/// A touch stick: its transform is the knob, which follows the drag within movementRange pixels of
/// where it rests; the two virtual axes get the offset over the range (-1 to 1).
/// </summary>
public class Joystick : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public float movementRange = 100f;
    public string horizontalAxisName = "Horizontal";
    public string verticalAxisName = "Vertical";

    Vector3 startPos;

    void Awake()
    {
        startPos = transform.position;
    }

    public void OnDrag(PointerEventData data)
    {
        Vector3 offset = new Vector3(data.position.x - startPos.x, data.position.y - startPos.y, 0f);
        if (offset.magnitude > movementRange)
            offset = offset.normalized * movementRange;

        transform.position = startPos + offset;
        CrossPlatformInputManager.SetAxis(horizontalAxisName, offset.x / movementRange);
        CrossPlatformInputManager.SetAxis(verticalAxisName, offset.y / movementRange);
    }

    public void OnPointerDown(PointerEventData data)
    {
        OnDrag(data);
    }

    public void OnPointerUp(PointerEventData data)
    {
        Resetjoystick();
    }

    // Hidden mid-drag (a popup, the pause menu), the stick gets no pointer up: let go of it.
    void OnDisable()
    {
        Resetjoystick();
    }

    public void Resetjoystick()
    {
        transform.position = startPos;
        CrossPlatformInputManager.SetAxis(horizontalAxisName, 0f);
        CrossPlatformInputManager.SetAxis(verticalAxisName, 0f);
    }
}
