/*
 * A second on-screen stick that tracks drags as JoystickLeft does, and while virs is set also
 * forwards the drags to a Joystick once the touch has lasted over 0.1 s. Ending the drag, lifting
 * the pointer or disabling the component centres the knob, clears both flags, resets the Joystick
 * and calls NebeSauk on the shoot button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MainRightJoystickBack : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler, IBeginDragHandler, IEndDragHandler
{
    public bool virs;
    public bool pressed;

    public Image bgImg;
    public Image joystickImg;
    private Vector3 inputVector;
    public Joystick joystick;
    public ShootButtonMano shootbutton;

    /// <summary>
    /// Sums Time.deltaTime per drag event while virs is set; OnEndDrag resets it, OnPointerUp does
    /// not.
    /// </summary>
    float temptime;


    public virtual void OnBeginDrag(PointerEventData ped)
    {
        pressed = true;
    }

    public virtual void OnEndDrag(PointerEventData ped)
    {
        inputVector = Vector3.zero;
        joystickImg.rectTransform.anchoredPosition = Vector3.zero;
        virs = false;
        pressed = false;
        joystick.Resetjoystick ();
        shootbutton.NebeSauk ();
        temptime = 0;
    }

    void OnDisable ()
    {
        // Builds an event for the current EventSystem so the reset in OnEndDrag also runs when the
        // object is disabled mid-touch.
        PointerEventData fake = new PointerEventData (EventSystem.current);
        OnEndDrag (fake);
    }

    public virtual void OnDrag(PointerEventData ped)
    {

        if(virs)
        {

            // Forwarding starts once the sum passes 0.1, e.g. after six events of 0.02 s (0.12);
            // five give exactly 0.1, which is not enough.
            temptime += Time.deltaTime;
            if(temptime > 0.1f )
            {
                // The same event goes on to the Joystick, so both it and this knob follow one
                // touch.
                joystick.OnDrag(ped);

            }
        }





        Vector2 localPoint;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImg.rectTransform, ped.position, ped.pressEventCamera, out localPoint))
        {
            localPoint.x = (localPoint.x / bgImg.rectTransform.sizeDelta.x);
            localPoint.y = (localPoint.y / bgImg.rectTransform.sizeDelta.y);

            inputVector = new Vector3(localPoint.x * 2 + 1, 0, localPoint.y * 2 - 1);
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;

            // Here the knob can reach half the background size, not a third.
            joystickImg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgImg.rectTransform.sizeDelta.x / 2),inputVector.z * (bgImg.rectTransform.sizeDelta.y / 2));
        }
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        inputVector = Vector3.zero;
        joystickImg.rectTransform.anchoredPosition = Vector3.zero;
        virs = false;
        pressed = false;
        joystick.Resetjoystick ();
        shootbutton.NebeSauk ();
    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        // pressed is set here as well as in OnBeginDrag, so a tap with no drag still marks the
        // stick pressed.
        pressed = true;
        OnDrag(ped);
    }
}
