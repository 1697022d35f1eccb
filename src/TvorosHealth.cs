/*
 * Tracks a breakable object's hit points and switches it between intact and broken. The three
 * damage methods differ only in feedback: ApplyBulletDamage plays the HIT1 animation,
 * TakeDamageTvoros also plays hitClip, and TakeDamageTvorosNoAnim gives none until the object
 * breaks. Reaching 0 or below plays breakClip and the default animation, moves the object to layer
 * "Tvora0" and sets nesiusk, after which all damage is ignored. Remontavimas puts it back on layer
 * "Tvoros" with UpgradesManager.repairedFenceHP.
 */
using UnityEngine;

public class TvorosHealth : MonoBehaviour
{
    public float MaxHP = 100f;
    public float HP;
    public int variantas;

    /// <summary>
    /// Becomes true once the object breaks. Every damage method returns without effect while it is
    /// set, and only Remontavimas clears it.
    /// </summary>
    private bool nesiusk;

    private AudioSource audioSource;
    public AudioClip hitClip;
    public AudioClip breakClip;

    private void Awake()
    {
        HP = MaxHP;
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Example with MaxHP 100 and damage 40: HP goes to 60, then 20, then -20, so the object breaks
    /// on the third hit.
    /// </summary>
    public void ApplyBulletDamage(float damage)
    {
        if (!nesiusk)
        {
            HP -= damage;
            if (HP > 0)
            {
                GetComponent<Animation>().Play("HIT1");
            }
            else
            {
                audioSource.clip = breakClip;
                audioSource.Play();
                GetComponent<Animation>().Play();
                gameObject.layer = LayerMask.NameToLayer("Tvora0");
                nesiusk = true;
            }
        }
    }

    public void TakeDamageTvoros(float damage)
    {
        if (!nesiusk)
        {
            HP -= damage;
            if (HP > 0)
            {
                GetComponent<Animation>().Play("HIT1");
                audioSource.clip = hitClip;
                audioSource.Play();
            }
            else
            {
                audioSource.clip = breakClip;
                audioSource.Play();
                GetComponent<Animation>().Play();
                gameObject.layer = LayerMask.NameToLayer("Tvora0");
                nesiusk = true;
            }
        }
    }

    public void TakeDamageTvorosNoAnim(float damage)
    {
        if (!nesiusk)
        {
            HP -= damage;
            if (HP <= 0)
            {
                audioSource.clip = breakClip;
                audioSource.Play();
                GetComponent<Animation>().Play();
                gameObject.layer = LayerMask.NameToLayer("Tvora0");
                nesiusk = true;
            }
        }
    }

    /// <summary>
    /// breakClip always plays, but the rest happens only for variantas 1 to 4, each with its own
    /// animation. HP is set to repairedFenceHP rather than MaxHP, and the method runs even on an
    /// object that is not broken.
    /// </summary>
    public void Remontavimas()
    {
        audioSource.clip = breakClip;
        audioSource.Play();

        if (variantas == 1)
        {
            GetComponent<Animation>().Play("Break1r");
            HP = UpgradesManager.repairedFenceHP;
            nesiusk = false;
            gameObject.layer = LayerMask.NameToLayer("Tvoros");
        }
        if (variantas == 2)
        {
            GetComponent<Animation>().Play("Break2r");
            HP = UpgradesManager.repairedFenceHP;
            nesiusk = false;
            gameObject.layer = LayerMask.NameToLayer("Tvoros");
        }
        if (variantas == 3)
        {
            GetComponent<Animation>().Play("Break3r");
            HP = UpgradesManager.repairedFenceHP;
            nesiusk = false;
            gameObject.layer = LayerMask.NameToLayer("Tvoros");
        }
        if (variantas == 4)
        {
            GetComponent<Animation>().Play("Break4r");
            HP = UpgradesManager.repairedFenceHP;
            nesiusk = false;
            gameObject.layer = LayerMask.NameToLayer("Tvoros");
        }
    }
}
