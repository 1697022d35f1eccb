/*
 * When the iron-fists upgrade flag is set at Start, shows both fire effects and doubles the damage
 * of both melee colliders.
 */
using UnityEngine;

public class FireFists : MonoBehaviour
{
    public GameObject fire1;
    public GameObject fire2;

    public MeleeDamage col1;
    public MeleeDamage col2;

    void Start()
    {
        if (UpgradesManager.ironFistsOn == true)
        {
            fire1.SetActive(true);
            fire2.SetActive(true);

            col1.Damage *= 2;
            col2.Damage *= 2;
        }
    }
}
