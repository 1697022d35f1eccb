/*
 * Turns pointer drags over a background image into a direction vector, moves the knob image to
 * match, and exposes the x and z parts through Horizontal and Vertical; releasing the pointer sets
 * both back to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JoystickLeft : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
	public Image bgImg;
    public Image joystickImg;
    private Vector3 inputVector;
	
    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 localPoint;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImg.rectTransform, ped.position, ped.pressEventCamera, out localPoint))
        {
            // Dividing by the rect size makes the point a fraction of the background, so the
            // result does not depend on screen resolution.
            localPoint.x = (localPoint.x / bgImg.rectTransform.sizeDelta.x);
            localPoint.y = (localPoint.y / bgImg.rectTransform.sizeDelta.y);

            // x*2+1 maps fractions -1..0 onto -1..1 and y*2-1 maps 0..1 onto -1..1, so a point at
            // fraction (-0.5, 0.5) gives (0, 0, 0).
            inputVector = new Vector3(localPoint.x * 2 + 1, 0, localPoint.y * 2 - 1);
            // Longer vectors, such as the corner (1,0,1) with length about 1.41, are cut to unit
            // length.
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;

            // The knob moves at most a third of the background's width or height from its anchor.
            joystickImg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgImg.rectTransform.sizeDelta.x / 3),inputVector.z * (bgImg.rectTransform.sizeDelta.y / 3));
        }
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        inputVector = Vector3.zero;
        joystickImg.rectTransform.anchoredPosition = Vector3.zero;
    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        // A press counts as a drag, so the knob jumps to the touch point at once.
        OnDrag(ped);
    }

    public float Horizontal()
    {
        return inputVector.x;
    }

    public float Vertical()
    {
        return inputVector.z;
    }
}
