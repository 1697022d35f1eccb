/*
 * Turns touch input over this UI element into orbit-camera input by writing values into the
 * referenced UltimateOrbitCamera. Pointer enter and exit set the Ok flag, and Update reads it each
 * frame. With one finger down and Ok set, a moving touch passes its frame delta as touchx/touchy,
 * and any other phase zeroes them. With two fingers, Pinch gets the change in finger spacing
 * whether or not the pointer is over the element.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraDragUI : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public UltimateOrbitCamera cameraScript;
    public float x;
    public float y;
    public bool Ok;
    float oldy;
    public void OnPointerEnter(PointerEventData e)
    {
        Ok = true;
    }
    /// <summary>
    /// Leaving the element also zeroes the drag values, so the camera does not keep turning on the
    /// last delta.
    /// </summary>
    public void OnPointerExit(PointerEventData e)
    {
        Ok = false;
        ResetToZero();
    }
   
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Ok)
            {
                Touch touch = Input.GetTouch(0);
                // Began, Stationary, Ended and Canceled all land in the else branch, so a finger
                // that stops moving stops the orbit.
                if (touch.phase == 	TouchPhase.Moved)
                {
                    cameraScript.touchx = touch.deltaPosition.x;
                    cameraScript.touchy = touch.deltaPosition.y;
                }
                else
                {
                    ResetToZero();
                }
            }
            
        }
        else if(Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float currentMagnitude = (touchZero.position - touchOne.position).magnitude;

            // Previous spacing minus current spacing: fingers going from 200 to 180 pixels apart
            // give 20, so the value is positive when pinching in and negative when spreading.
            float difference = prevMagnitude - currentMagnitude;
            // Pinch keeps its last value after the finger count drops, because nothing here resets
            // it.
            cameraScript.Pinch = difference;
            
        }
        
       
    }

    void ResetToZero()
    {
        cameraScript.touchx = 0;
        cameraScript.touchy = 0;

    }
}
