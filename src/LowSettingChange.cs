/*
 * Holds only a public Shells flag, set in the inspector or by other code.
 */
using UnityEngine;

public class LowSettingChange : MonoBehaviour
{
    public bool Shells;
}
