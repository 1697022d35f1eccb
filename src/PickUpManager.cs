using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns pools of pickup particle systems and applies what each pickup grants. Pools are filled in
/// Awake, so the Get methods must not be called before Awake has run.
/// </summary>
public class PickUpManager : MonoBehaviour {

    public WeaponMainScript weaponMainScript;
    public PlayerHealth playerHealth;
    public AudioMana audioMana;

    [Header("UI")]
    public SimpleMoneyInGameDisplay teethDisplay;
    public SimpleMoneyInGameDisplay fangsDisplay;
    public SimpleAmmoInGameDisplay ammoDisplay;

    [Header("Particle Pool")]
    public Transform Pool;
    /// <summary>
    /// When every pooled instance is active, true makes the Get methods instantiate another; false
    /// makes them return null.
    /// </summary>
    public bool willGrow;

    [Header("Money")]
    public ParticleSystem teethPS;
    public ParticleSystem fangsPS;
    List<ParticleSystem> pooledTeethPS;
    List<ParticleSystem> pooledFangsPS;

    /// <summary>
    /// Pre-created instance counts. Health and shield pools ignore these and always start with 5.
    /// </summary>
    public int teethPSAmount, fangsPSAmount;

    int receivedTeeth;
    int receivedFangs;


    [Header("Ammo")]
    public ParticleSystem pistolAmmoPS;
    public ParticleSystem rifleAmmoPS;
    public ParticleSystem shotgunAmmoPS;
    public ParticleSystem explosiveAmmoPS;
    public ParticleSystem healthPackPS;
    public ParticleSystem shieldPS;
    List<ParticleSystem> pooledPistolAmmoPS;
    List<ParticleSystem> pooledRifleAmmoPS;
    List<ParticleSystem> pooledShotgunAmmoPS;
    List<ParticleSystem> pooledExplosiveAmmoPS;
    List<ParticleSystem> pooledHealthPackPS;
    List<ParticleSystem> pooledShieldPS;


    public int ammoPSAmount;



    [Header("Counting")]

    public int totalTeethPerLevel;
    public int totalFangPerLevel;



    void Awake()
    {
        //INIT FOR THE MONEY

        pooledTeethPS = new List<ParticleSystem>();

        for (int i = 0; i < teethPSAmount; i++)
        {
            ParticleSystem teeth = Instantiate(teethPS);

            // Pre-created instances start inactive, because the Get methods treat inactive as
            // free.
            teeth.gameObject.SetActive(false);

            teeth.transform.parent = Pool;

            pooledTeethPS.Add(teeth);
        }


        pooledFangsPS = new List<ParticleSystem>();

        for (int i = 0; i < fangsPSAmount; i++)
        {
            ParticleSystem fang = Instantiate(fangsPS);

            fang.gameObject.SetActive(false);

            fang.transform.parent = Pool;

            pooledFangsPS.Add(fang);
        }



        // INIT FOR THE WEAPONS

        pooledPistolAmmoPS = new List<ParticleSystem>();

        for (int i = 0; i < ammoPSAmount; i++)
        {
            ParticleSystem pistol = Instantiate(pistolAmmoPS);

            pistol.gameObject.SetActive(false);

            pistol.transform.parent = Pool;

            pooledPistolAmmoPS.Add(pistol);
        }

        pooledRifleAmmoPS = new List<ParticleSystem>();

        for (int i = 0; i < ammoPSAmount; i++)
        {
            ParticleSystem rifle = Instantiate(rifleAmmoPS);

            rifle.gameObject.SetActive(false);

            rifle.transform.parent = Pool;

            pooledRifleAmmoPS.Add(rifle);
        }

        pooledShotgunAmmoPS = new List<ParticleSystem>();

        for (int i = 0; i < ammoPSAmount; i++)
        {
            ParticleSystem shotgun = Instantiate(shotgunAmmoPS);

            shotgun.gameObject.SetActive(false);

            shotgun.transform.parent = Pool;

            pooledShotgunAmmoPS.Add(shotgun);
        }

        pooledExplosiveAmmoPS = new List<ParticleSystem>();
        for (int i = 0; i < ammoPSAmount; i++)
        {
            ParticleSystem explosive = Instantiate(explosiveAmmoPS);

            explosive.gameObject.SetActive(false);

            explosive.transform.parent = Pool;

            pooledExplosiveAmmoPS.Add(explosive);
        }


        pooledHealthPackPS = new List<ParticleSystem>();

        // Fixed at 5 rather than ammoPSAmount.
        for (int i = 0; i < 5; i++)
        {
            ParticleSystem healthP = Instantiate(healthPackPS);

            healthP.gameObject.SetActive(false);

            healthP.transform.parent = Pool;

            pooledHealthPackPS.Add(healthP);
        }

        pooledShieldPS = new List<ParticleSystem>();

        for (int i = 0; i < 5; i++)
        {
            ParticleSystem shield = Instantiate(shieldPS);

            shield.gameObject.SetActive(false);

            shield.transform.parent = Pool;

            pooledShieldPS.Add(shield);
        }
    }

    /// <summary>
    /// Returns the first inactive teeth instance, leaving activation to the caller. Callers must
    /// handle null when the pool is full and willGrow is false.
    /// </summary>
    public ParticleSystem GetTeethParticles()
    {
        for (int i = 0; i < pooledTeethPS.Count; i++)
        {
            if (!pooledTeethPS[i].gameObject.activeInHierarchy)
            {
                return pooledTeethPS[i]; // pick the first unused particle
            }
        }


        // if there is no dead particle system, create a new one if the pool can grow
        if (willGrow)
        {
            // A grown instance keeps the prefab's active state, unlike pre-created ones which
            // start inactive.
            ParticleSystem newPS = Instantiate(teethPS);
            newPS.transform.parent = Pool;
            pooledTeethPS.Add(newPS);
            return newPS;
        }

        return null; // no space in the pool and no new one created
    }

    public ParticleSystem GetFangParticles()
    {
        for (int i = 0; i < pooledFangsPS.Count; i++)
        {
            if (!pooledFangsPS[i].gameObject.activeInHierarchy)
            {
                return pooledFangsPS[i]; // pick the first unused particle
            }
        }


        // if there is no dead particle system, create a new one if the pool can grow
        if (willGrow)
        {
            ParticleSystem newPS = Instantiate(fangsPS);
            newPS.transform.parent = Pool;
            pooledFangsPS.Add(newPS);
            return newPS;
        }

        return null; // no space in the pool and no new one created
    }

    /// <summary>
    /// Amounts of zero or less are ignored: no count, no notice and no sound.
    /// </summary>
    public void ReceiveTeeth(int amount)
    {
        if(amount > 0)
        {
            totalTeethPerLevel += amount;
            teethDisplay.Receive(amount);
            audioMana.PlayFxV(10, 1f);
        }
        
    }

    public void ReceiveFang(int amount)
    {

        if(amount > 0)
        {
            totalFangPerLevel += amount;
            fangsDisplay.Receive(amount);
            audioMana.PlayFxV(11, 1f);
        }
        

    }

    /// <summary>
    /// Weapon type 1 to 4 selects the pistol, rifle, shotgun or explosive pool. Pool lookup and
    /// growth follow the same rules as GetTeethParticles.
    /// </summary>
    public ParticleSystem GetAmmoParticle()
    {
        int random = WeaponMainScript.GetRandomWeaponType();

        if (random == 1)
        {
            for (int i = 0; i < pooledPistolAmmoPS.Count; i++)
            {
                if (!pooledPistolAmmoPS[i].gameObject.activeInHierarchy)
                {
                    return pooledPistolAmmoPS[i]; // pick the first unused particle
                }
            }


            // if there is no dead particle system, create a new one if the pool can grow
            if (willGrow)
            {
                ParticleSystem newPS = Instantiate(pistolAmmoPS);
                newPS.transform.parent = Pool;
                pooledPistolAmmoPS.Add(newPS);
                return newPS;
            }

            return null; // no space in the pool and no new one created

        }else if(random == 2){

            for (int i = 0; i < pooledRifleAmmoPS.Count; i++)
            {
                if (!pooledRifleAmmoPS[i].gameObject.activeInHierarchy)
                {
                    return pooledRifleAmmoPS[i]; // pick the first unused particle
                }
            }


            // if there is no dead particle system, create a new one if the pool can grow
            if (willGrow)
            {
                ParticleSystem newPS = Instantiate(rifleAmmoPS);
                newPS.transform.parent = Pool;
                pooledRifleAmmoPS.Add(newPS);
                return newPS;
            }

            return null; // no space in the pool and no new one created


        }else if(random == 3)
        {
            for (int i = 0; i < pooledShotgunAmmoPS.Count; i++)
            {
                if (!pooledShotgunAmmoPS[i].gameObject.activeInHierarchy)
                {
                    return pooledShotgunAmmoPS[i]; // pick the first unused particle
                }
            }


            // if there is no dead particle system, create a new one if the pool can grow
            if (willGrow)
            {
                ParticleSystem newPS = Instantiate(shotgunAmmoPS);
                newPS.transform.parent = Pool;
                pooledShotgunAmmoPS.Add(newPS);
                return newPS;
            }

            return null; // no space in the pool and no new one created


        }else if(random == 4)
        {
            for (int i = 0; i < pooledExplosiveAmmoPS.Count; i++)
            {
                if (!pooledExplosiveAmmoPS[i].gameObject.activeInHierarchy)
                {
                    return pooledExplosiveAmmoPS[i]; // pick the first unused particle
                }
            }


            // if there is no dead particle system, create a new one if the pool can grow
            if (willGrow)
            {
                ParticleSystem newPS = Instantiate(explosiveAmmoPS);
                newPS.transform.parent = Pool;
                pooledExplosiveAmmoPS.Add(newPS);
                return newPS;
            }

            return null; // no space in the pool and no new one created


        }

        // Any other weapon type returns null without growing a pool.
        return null;
    }


    public ParticleSystem GetHealthParticle()
    {
        for (int i = 0; i < pooledHealthPackPS.Count; i++)
        {
            if (!pooledHealthPackPS[i].gameObject.activeInHierarchy)
            {
                return pooledHealthPackPS[i]; // pick the first unused particle
            }
        }


        // if there is no dead particle system, create a new one if the pool can grow
        if (willGrow)
        {
            ParticleSystem newPS = Instantiate(healthPackPS);
            newPS.transform.parent = Pool;
            pooledHealthPackPS.Add(newPS);
            return newPS;
        }

        return null; // no space in the pool and no new one created


    }

    public ParticleSystem GetShieldParticle()
    {
        for (int i = 0; i < pooledShieldPS.Count; i++)
        {
            if (!pooledShieldPS[i].gameObject.activeInHierarchy)
            {
                return pooledShieldPS[i]; // pick the first unused particle
            }
        }


        // if there is no dead particle system, create a new one if the pool can grow
        if (willGrow)
        {
            ParticleSystem newPS = Instantiate(shieldPS);
            newPS.transform.parent = Pool;
            pooledShieldPS.Add(newPS);
            return newPS;
        }

        return null; // no space in the pool and no new one created
    }

    public void ReceivePistolAmmo()
    {
        // The int overload of Random.Range excludes the upper bound, so every listed slot can be
        // chosen. The list must hold at least one slot.
        int slot = weaponMainScript.pistols[Random.Range(0, weaponMainScript.pistols.Count)];

        ReAmmo(slot);
    }

    public void ReceiveRifleAmmo()
    {
        int slot = weaponMainScript.rifles[Random.Range(0, weaponMainScript.rifles.Count)];

        ReAmmo(slot);
    }

    public void ReceiveShotgunAmmo()
    {
        int slot = weaponMainScript.shotguns[Random.Range(0, weaponMainScript.shotguns.Count)];

        ReAmmo(slot);
    }

    public void ReceiveExplosiveAmmo()
    {
        int slot = weaponMainScript.explosives[Random.Range(0, weaponMainScript.explosives.Count)];

        ReAmmo(slot);
    }

    public void ReceiveHealthPack()
    {
        playerHealth.PickedUpHealthPickUp();
    }

    public void ReceiveShield()
    {
        playerHealth.ApplyShield();
    }

    /// <summary>
    /// Slots 1 to 8 map to Slot1 to Slot8, and the string returned by the refill becomes the ammo
    /// notice. Any other slot refills nothing, but the UI refresh below still runs.
    /// </summary>
    void ReAmmo(int slot)
    {
        if (slot == 1)
        {
            ammoDisplay.Receive(weaponMainScript.Slot1.ReAmmoFromAmmoDrop());
        }
        else if (slot == 2)
        {
            ammoDisplay.Receive(weaponMainScript.Slot2.ReAmmoFromAmmoDrop());
        }
        else if (slot == 3)
        {
            ammoDisplay.Receive(weaponMainScript.Slot3.ReAmmoFromAmmoDrop());
        }
        else if (slot == 4)
        {
            ammoDisplay.Receive(weaponMainScript.Slot4.ReAmmoFromAmmoDrop());
        }
        else if (slot == 5)
        {
            ammoDisplay.Receive(weaponMainScript.Slot5.ReAmmoFromAmmoDrop());
        }
        else if (slot == 6)
        {
            ammoDisplay.Receive(weaponMainScript.Slot6.ReAmmoFromAmmoDrop());
        }
        else if (slot == 7)
        {
            ammoDisplay.Receive(weaponMainScript.Slot7.ReAmmoFromAmmoDrop());
        }
        else if (slot == 8)
        {
            ammoDisplay.Receive(weaponMainScript.Slot8.ReAmmoFromAmmoDrop());
        }


        // Only non-melee weapons in hand get their UI refreshed.
        if (!weaponMainScript.currentWeaponInHands.Melee)
        {
            weaponMainScript.currentWeaponInHands.UpdateUI();
        }
    }


}
