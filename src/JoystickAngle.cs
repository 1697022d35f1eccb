/*
 * Each frame measures this object's offset from the joystick target, rotates the target about z to
 * the negated player yaw plus 45°, and passes the distance divided by 20 to PlayerMovementNew.
 */
using UnityEngine;

public class JoystickAngle : MonoBehaviour
{
    public Transform target;
    public Transform player;

    public float angle = 0;
    public float distance = 0;

    public PlayerMovementNew PlayerMovementNew;


    // Update is called once per frame
    void Update()
    {
        Vector3 dir = target.transform.position - transform.position;
        dir = target.transform.InverseTransformDirection(dir);
        angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        Vector3 targetangle = new Vector3(0, 0, -player.transform.eulerAngles.y+45);
        target.transform.rotation = Quaternion.Euler(targetangle);

        // For example, points 40 units apart give a distance of 2.
        distance = Vector3.Distance(target.position, transform.position) / 20;


        PlayerMovementNew.distance = distance;

    }
}
