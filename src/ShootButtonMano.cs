/*
 * Forwards touches on a shoot button to the weapon: pressing calls Shoot(0), and releasing calls
 * Shoot(1) unless the back joystick is held.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShootButtonMano : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public MainRightJoystickBack backjoystick;
    public WeaponMainScript weaponscript;
    public Button thisB;

    public void OnPointerDown(PointerEventData data)
    {
        weaponscript.Shoot(0);
    }

    public void OnPointerUp(PointerEventData data)
    {
        if (!backjoystick.pressed)
        {
            weaponscript.Shoot(1);
        }
    }

    private void OnDisable()
    {
        // A synthetic pointer-up runs the normal release. NebeSauk then sends Shoot(1) regardless
        // of the joystick, so the weapon gets a release call even while the joystick is held.
        PointerEventData fakeevent = new PointerEventData(EventSystem.current);
        OnPointerUp(fakeevent);
        NebeSauk();
    }

    public void NebeSauk()
    {
        weaponscript.Shoot(1);
    }
}
