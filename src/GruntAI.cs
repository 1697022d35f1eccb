/*
 * Runs one reusable melee enemy that walks to plants and eats them, hits fences in its path, and
 * chases or strikes the player. A MovementEffects coroutine makes a decision every updateRate
 * seconds. Each tick, a linecast between two child points sets the fence and plant flags. The tick
 * then picks a target and moves between status flags, starting the NavMeshAgent, crossfades and
 * repeating look-at invokes as the state changes. Outside calls such as Hurt, Death, PlayerDied
 * and the hit methods mostly set flags or counters that the next tick acts on. GruntIsVisible
 * writes isVisible, and GruntVersionControl supplies the version that picks the attack and eat
 * clips.
 */
using System.Collections;
using System.Collections.Generic;
using MovementEffects;
using UnityEngine;
using UnityEngine.AI;

public class GruntAI : MonoBehaviour
{

    /// <summary>
    /// Only colliders on these layers can stop the fence/plant linecast.
    /// </summary>
    [Header("- LineCast -")]
    public LayerMask layers;
    /// <summary>
    /// True when the latest linecast hit something on layers; hit keeps that contact for the tag
    /// checks.
    /// </summary>
    public bool triggered;
    RaycastHit hit;

    [Header("- Animations -")]
    public string walkAnimName;
    /// <summary>
    /// SetUpAnimSpeeds overwrites the hit and eat names on every enable, so inspector values
    /// survive only for a version it does not handle.
    /// </summary>
    public string hitAnimName;
    public string eatAnimName;
    public string filler;
    public string dieAnimName;

    /// <summary>
    /// updateRate is also the time unit for two other counts: the stagger lasts two ticks and the
    /// plant re-check waits 20 ticks. At 0.5 that is about 1 s and 10 s.
    /// </summary>
    [Header("- Update Rate -")]
    public float updateRate = 0.5f;
    /// <summary>
    /// Clip playback speeds. SetUpAnimSpeeds never writes a value of exactly 1, so such a clip
    /// keeps whatever speed it already had.
    /// </summary>
    public float wSpeed = 1, hSpeed = 1, eSpeed = 1, dSpeed = 1;

    [Header("- Player -")]
    public bool playerIsDead;
    /// <summary>
    /// Within followRange a visible enemy chases the player. Closer than minRange it stops and
    /// strikes. lookAtSpeed is the Lerp fraction applied on each look-at call.
    /// </summary>
    public float followRange;
    public float minRange;
    public float lookAtSpeed;
    /// <summary>
    /// Set for 5 s by Hurt. While set, the enemy goes for the player regardless of range or a plant
    /// in the line.
    /// </summary>
    public bool hurt;

    [Header("- Fence -")]
    public bool lineCastFence;
    public Transform rayCastStart;
    public Transform rayCastEnd;

    [Header("- Plant -")]
    public bool lineCastPlant;
    public Transform plantTarget;
    public float rotationToPlantSpeed;

    /// <summary>
    /// Each state change sets one of these flags and clears the others.
    /// </summary>
    [Header("- Status -")]
    public bool followingPlant;
    public bool attackingPlant;
    public bool followingPlayer;
    public bool attackingPlayer;
    public bool attackingFence;
    public bool isVisible;
    public bool faceingPlayer;
    public bool switchToPlantFolowing;
    /// <summary>
    /// Becomes true the first time no free plant exists. From then on, plants tagged "Uzimtas" can
    /// be targeted and eaten.
    /// </summary>
    bool alreadySearchedForTaken;

    /// <summary>
    /// Set by Death. The tick calls TurnOffStuff and then its loop ends.
    /// </summary>
    public bool dead;
    public GruntIsVisible visibilityScript;
    public GruntVersionControl versionControl;
    int plantActivityCheckTimer;

    /// <summary>
    /// Stagger flag set by BulletHurtPush and MeleeHurt; interuptedTimer counts ticks spent
    /// staggered.
    /// </summary>
    bool interupted;
    int interuptedTimer;

    Animation anim;
    PlantTransforms plantTransforms;
    NavMeshAgent navMash;
    Transform Player;
    Transform thisTransform;
    DamageSphere damageSphere;
    Rigidbody rigidbodys;
    /// <summary>
    /// Kept so OnDisable can stop the loop that OnEnable started.
    /// </summary>
    IEnumerator<float> mainUpdate;

    /// <summary>
    /// Needs objects tagged "CountingThings" and "Player" and a child named "DamageSphere". After
    /// caching them it deactivates itself, so the enemy acts only once something enables it and
    /// OnEnable resets it.
    /// </summary>
    void Awake()
    {
        plantTransforms = GameObject.FindWithTag("CountingThings").GetComponent<PlantTransforms>();
        navMash = gameObject.GetComponent<NavMeshAgent>();
        anim = gameObject.GetComponent<Animation>();
        Player = GameObject.FindWithTag("Player").GetComponent<Transform>();
        thisTransform = transform;
        damageSphere = transform.Find("DamageSphere").gameObject.GetComponent<DamageSphere>();
        rigidbodys = GetComponent<Rigidbody>();

        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        SetUpAnimSpeeds();
        dead = false;
        // A pooled enemy starts idle, whatever it was doing when it died or was put away.
        followingPlant = attackingPlant = followingPlayer = attackingPlayer = attackingFence = switchToPlantFolowing = hurt = false;
        // Undoes the agent and collider shutdown that TurnOffStuff performs on death.
        navMash.enabled = true;
        GetComponent<Collider>().enabled = true;
        // Restores the renderer-based culling that TurnOffStuff switched to AlwaysAnimate for the
        // death clip.
        anim.cullingType = AnimationCullingType.BasedOnRenderers;
        mainUpdate = Timing.RunCoroutine(_MainUpdate());
        // isVisible is fed by this poller, so it must be running for the enemy to react to the
        // player.
        if (!visibilityScript.enabled)
        {
            visibilityScript.enabled = true;
        }
    }

    /// <summary>
    /// Maps the version to hit and eat clips: versions 1–3 share one pair, and version 4 uses other
    /// clips at 1.25 speed. Only speeds other than 1 are then written. For example, version 4 sets
    /// anim["Grunt Attack 2"].speed to 1.25, while version 0 writes nothing for hit or eat.
    /// </summary>
    public void SetUpAnimSpeeds()
    {
        if (versionControl.version == 0)
        {
            hitAnimName = "Grunt V1 attack";
            hSpeed = 1;
            eatAnimName = "Grunt Eat";
            eSpeed = 1;
        }
        else if (versionControl.version == 1)
        {
            hitAnimName = "Grunt Hit 2";
            hSpeed = 1;
            eatAnimName = "Eat 2";
            eSpeed = 1;
        }
        else if (versionControl.version == 2)
        {
            hitAnimName = "Grunt Hit 2";
            hSpeed = 1;
            eatAnimName = "Eat 2";
            eSpeed = 1;
        }
        else if (versionControl.version == 3)
        {
            hitAnimName = "Grunt Hit 2";
            hSpeed = 1;
            eatAnimName = "Eat 2";
            eSpeed = 1;
        }
        else if (versionControl.version == 4)
        {
            hitAnimName = "Grunt Attack 2";
            hSpeed = 1.25f;
            eatAnimName = "Grunt Eat 3";
            eSpeed = 1.25f;
        }

        if (wSpeed != 1)
        {
            anim[walkAnimName].speed = wSpeed;
        }
        if (eSpeed != 1)
        {
            anim[eatAnimName].speed = eSpeed;
        }
        if (hSpeed != 1)
        {
            anim[hitAnimName].speed = hSpeed;
        }
        if (dSpeed != 1)
        {
            anim[dieAnimName].speed = dSpeed;
        }
    }

    /// <summary>
    /// Cancels every pending Invoke on this component, including look-at, Sink, Disable and
    /// DisableHurtBool. It also stops the loop, because OnEnable starts a new one each time.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke();
        Timing.KillCoroutines(mainUpdate);
    }

    /// <summary>
    /// The wait comes first, so the first decision happens updateRate seconds after enabling.
    /// </summary>
    IEnumerator<float> _MainUpdate()
    {
        while (!dead)
        {
            yield return Timing.WaitForSeconds(updateRate);

            if (rigidbodys.IsSleeping())
            {
                rigidbodys.WakeUp();
            }

            // While staggered, player chase or attack is dropped and the rest of the decision is
            // skipped. At 0.5 s, for a hit just after a tick: the next tick makes the count 1 and
            // the one after makes it 2 and clears the stagger. A new hit in between resets the
            // count to 0.
            if (interupted)
            {
                if (followingPlayer)
                {
                    followingPlayer = false;
                }
                else if (attackingPlayer)
                {
                    damageSphere.gameObject.SetActive(false);
                    CancelInvoke("LookAtSmooth");
                    attackingPlayer = false;
                }
                interuptedTimer++;
                if (interuptedTimer >= 2)
                {
                    // Unlike SetUpAnimSpeeds, this writes the speeds even when they are 1.
                    anim[walkAnimName].speed = wSpeed;
                    anim[hitAnimName].speed = hSpeed;
                    interupted = false;
                    interuptedTimer = 0;
                }

            }
            else
            {
                Raycasting();

                // A new target is looked for only when idle. Free plants come first and claimed
                // ones second; with neither, the tick goes on without a target.
                if (plantTarget == null && !attackingPlayer && !followingPlayer && !attackingFence)
                {
                    plantTarget = GetClosestPlant();
                    // A target found here is taken up by the switch block further down on this
                    // same tick.
                    switchToPlantFolowing = true;
                    if (plantTarget == null)
                    {
                        plantTarget = GetClosestTakenPlant();
                        // Once set, this is never cleared, so after the first
                        // fallback, claimed plants stay eligible for this enemy.
                        if (!alreadySearchedForTaken)
                        {
                            alreadySearchedForTaken = true;
                        }
                        switchToPlantFolowing = true;
                        if (plantTarget == null)
                        {
                            // Nothing to switch to.
                            switchToPlantFolowing = false;
                        }
                    }
                }

                // After 20 ticks, a target that has been deactivated and is not being eaten is
                // dropped. The counter is not reset in that case, so the check runs again on the
                // next tick against whatever the idle search picked.
                if (plantActivityCheckTimer >= 20)
                {
                    if (plantTarget != null)
                    {
                        if (!plantTarget.gameObject.activeSelf && !attackingPlant)
                        {
                            plantTarget = null;
                        }
                        else
                        {
                            plantActivityCheckTimer = 0;
                        }
                    }
                    else
                    {
                        plantActivityCheckTimer = 0;
                    }
                }
                else
                {
                    plantActivityCheckTimer++;
                }

                // Drops a plant another enemy has claimed, unless this enemy is eating it or has
                // already fallen back to claimed plants.
                if (plantTarget != null && plantTarget.CompareTag("Uzimtas") && !attackingPlant && !alreadySearchedForTaken)
                {
                    plantTarget = null;
                }

                // With no activity and no switch pending, the target is forgotten so the next
                // search starts fresh.
                if (!followingPlant && !followingPlayer && !attackingPlayer && !attackingFence && !attackingPlant && !switchToPlantFolowing)
                {
                    plantTarget = null;
                }

                // Enters plant-following. The destination's height is set to 0. Rotation is
                // re-enabled because PlayerDied turns it off for an enemy that was attacking.
                if (switchToPlantFolowing && plantTarget != null)
                {
                    CancelInvoke("LookAtSmoothPlant");
                    if (damageSphere.gameObject.activeSelf)
                    {
                        damageSphere.gameObject.SetActive(false);
                    }
                    switchToPlantFolowing = false;
                    followingPlant = true;
                    attackingFence = false;
                    attackingPlant = false;
                    Vector3 plant = new Vector3(plantTarget.position.x, 0f, plantTarget.position.z);
                    if (navMash.enabled)
                    {
                        navMash.isStopped = false;
                        navMash.SetDestination(plant);
                    }
                    anim.CrossFade(walkAnimName, 0.3f);
                    anim.PlayQueued(walkAnimName);
                    if (playerIsDead)
                    {
                        navMash.updateRotation = true;
                    }

                }

                // On arrival (no path pending, within stopping distance, and either no path or
                // zero velocity), the nearest free plant is picked and a switch is requested.
                if (!navMash.pathPending && navMash.enabled && navMash.remainingDistance <= navMash.stoppingDistance)
                {
                    if (!navMash.hasPath || navMash.velocity.sqrMagnitude == 0f)
                    {
                        ReachedDestinationFix();
                    }
                }

                // Stops the agent and starts the hit clip only on entering the fence state;
                // further ticks leave it as is.
                if (lineCastFence)
                {
                    if (!attackingFence)
                    {
                        followingPlayer = false;
                        attackingPlayer = false;
                        followingPlant = false;
                        attackingFence = true;
                        attackingPlant = false;
                        navMash.velocity = Vector3.zero;
                        navMash.isStopped = true;
                        anim.CrossFade(hitAnimName, 0.3f);
                    }
                }

                else if (!lineCastFence && attackingFence)
                {
                    // The test reads as (near the player and no plant in line) or hurt. If it
                    // passes, the enemy chases the player; otherwise it asks to return to a plant.
                    attackingFence = false;
                    followingPlayer = false;
                    attackingPlayer = false;
                    followingPlant = false;
                    attackingPlant = false;
                    if (Vector3.Distance(transform.position, Player.position) < followRange && !lineCastPlant || hurt)
                    {
                        navMash.isStopped = false;
                        navMash.SetDestination(Player.position);
                        followingPlayer = true;
                        attackingPlayer = false;
                        followingPlant = false;
                        attackingFence = false;
                        attackingPlant = false;
                        switchToPlantFolowing = false;
                        anim.CrossFade(walkAnimName, 0.3f);
                        anim.PlayQueued(walkAnimName);
                    }
                    else
                    {
                        switchToPlantFolowing = true;
                    }
                }

                // Eats only when nothing of higher priority applies. Otherwise a running meal ends
                // and plant-facing stops.
                if (lineCastPlant && !hurt && !attackingPlayer && !followingPlayer && !attackingFence && !faceingPlayer)
                {
                    AttackPlant();
                }
                else if (attackingPlant)
                {
                    attackingPlant = false;
                    CancelInvoke("LookAtSmoothPlant");
                }

                if (isVisible)
                {
                    // Precedence makes "hurt and player below 2.4 height" a separate alternative.
                    // A hurt enemy chases even beyond followRange or with a fence or plant in
                    // line, but not when the player is at or above 2.4.
                    if (Vector3.Distance(transform.position, Player.position) < followRange && !lineCastFence && !lineCastPlant && !playerIsDead || (hurt && Player.position.y < 2.4f))
                    {
                        if (damageSphere.gameObject.activeSelf)
                        {
                            damageSphere.gameObject.SetActive(false);
                        }
                        // The strike setup runs once, on entering range.
                        if (Vector3.Distance(transform.position, Player.position) < minRange)
                        {
                            if (!attackingPlayer)
                            {

                                followingPlayer = false;
                                attackingPlayer = true;
                                followingPlant = false;
                                attackingFence = false;
                                attackingPlant = false;
                                switchToPlantFolowing = false;
                                CancelInvoke("LookAtSmoothPlant");
                                navMash.velocity = Vector3.zero;
                                navMash.isStopped = true;
                                // Turning toward the player runs every 0.03 s, independent of the
                                // slower decision tick. It is cancelled when the enemy switches to
                                // chasing, is staggered, is killed, or the player dies.
                                InvokeRepeating("LookAtSmooth", 0.03f, 0.03f);
                                anim.CrossFade(hitAnimName, 0.3f);
                                anim.PlayQueued(hitAnimName);

                            }
                        }
                        else
                        {
                            // The destination is refreshed every tick to follow the moving player.
                            // Flags and clips change only when the chase starts.
                            navMash.isStopped = false;
                            navMash.SetDestination(Player.position);
                            if (!followingPlayer)
                            {

                                followingPlayer = true;
                                attackingPlayer = false;
                                followingPlant = false;
                                attackingFence = false;
                                attackingPlant = false;
                                switchToPlantFolowing = false;
                                CancelInvoke("LookAtSmooth");
                                CancelInvoke("LookAtSmoothPlant");
                                anim.CrossFade(walkAnimName, 0.3f);
                                anim.PlayQueued(walkAnimName);

                            }
                        }

                    }
                    else
                    {
                        // Leaving range ends the chase and asks to return to a plant.
                        if (followingPlayer)
                        {
                            followingPlayer = false;
                            switchToPlantFolowing = true;
                        }
                    }
                }
                else
                {
                    // Off-screen, damage works by toggling DamageSphere each tick while a fence or
                    // plant is in line. At 0.5 s the sphere is on for 0.5 s of every 1 s.
                    if (followingPlayer)
                    {
                        followingPlayer = false;
                        switchToPlantFolowing = true;
                    }

                    if (lineCastFence)
                    {
                        if (!damageSphere.gameObject.activeSelf)
                        {
                            damageSphere.gameObject.SetActive(true);
                        }
                        else
                        {
                            damageSphere.gameObject.SetActive(false);
                        }
                    }
                    if (lineCastPlant)
                    {
                        if (!damageSphere.gameObject.activeSelf)
                        {
                            damageSphere.gameObject.SetActive(true);
                        }
                        else
                        {
                            damageSphere.gameObject.SetActive(false);
                        }
                    }
                }
            }
            // Death is handled after the wait, up to updateRate seconds after Death is called.
            if (dead)
            {
                TurnOffStuff();
            }
        }
    }

    /// <summary>
    /// Uses the full direction to the player, including height, so the enemy can tilt. Each call
    /// closes lookAtSpeed of the remaining angle. At 0.1, ten calls (0.3 s) close 1−0.9^10 ≈ 65%.
    /// </summary>
    void LookAtSmooth()
    {

        Quaternion newRotation = Quaternion.LookRotation(Player.position - thisTransform.position, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, newRotation, lookAtSpeed);

    }

    /// <summary>
    /// Runs its setup only when eating starts. It is called from the tick and from Raycasting, and
    /// plant-facing begins without delay.
    /// </summary>
    void AttackPlant()
    {
        if (!attackingPlant)
        {
            followingPlayer = false;
            attackingPlayer = false;
            followingPlant = false;
            attackingFence = false;
            attackingPlant = true;
            switchToPlantFolowing = false;
            InvokeRepeating("LookAtSmoothPlant", 0f, 0.03f);
            navMash.velocity = Vector3.zero;
            navMash.isStopped = true;
            anim.CrossFade(eatAnimName, 0.3f);
            anim.PlayQueued(eatAnimName);
        }
    }

    /// <summary>
    /// May return null. The switch block then does nothing and the idle search runs again.
    /// </summary>
    void ReachedDestinationFix()
    {
        plantTarget = GetClosestPlant();
        switchToPlantFolowing = true;
    }

    /// <summary>
    /// Returns the nearest transform tagged "ZombieEat" by squared distance, which ranks the same
    /// as distance without a square root. Ties go to the earlier list entry. Returns null when none
    /// has the tag.
    /// </summary>
    Transform GetClosestPlant()
    {
        if (plantTransforms.PlantTransformLists.Capacity != 0)
        {
            Transform bestTarget = null;
            float closestDistanceSqr = Mathf.Infinity;
            Vector3 currentPosition = transform.position;
            foreach (Transform potentialTarget in plantTransforms.PlantTransformLists)
            {
                if (potentialTarget.CompareTag("ZombieEat"))
                {
                    Vector3 directionToTarget = potentialTarget.position - currentPosition;
                    float dSqrToTarget = directionToTarget.sqrMagnitude;
                    if (dSqrToTarget < closestDistanceSqr)
                    {
                        closestDistanceSqr = dSqrToTarget;
                        bestTarget = potentialTarget;
                    }
                }
            }

            return bestTarget;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Same search as GetClosestPlant, but over plants tagged "Uzimtas".
    /// </summary>
    Transform GetClosestTakenPlant()
    {
        if (plantTransforms.PlantTransformLists.Capacity != 0)
        {
            Transform bestTarget = null;
            float closestDistanceSqr = Mathf.Infinity;
            Vector3 currentPosition = transform.position;
            foreach (Transform potentialTarget in plantTransforms.PlantTransformLists)
            {
                if (potentialTarget.CompareTag("Uzimtas"))
                {
                    Vector3 directionToTarget = potentialTarget.position - currentPosition;
                    float dSqrToTarget = directionToTarget.sqrMagnitude;
                    if (dSqrToTarget < closestDistanceSqr)
                    {
                        closestDistanceSqr = dSqrToTarget;
                        bestTarget = potentialTarget;
                    }
                }
            }

            return bestTarget;
        }
        else
        {
            return null;
        }
    }

    void Raycasting()
    {
        // Linecast from rayCastStart to rayCastEnd. A fence tagged "Tvoros" takes precedence over
        // plants.
        triggered = Physics.Linecast(rayCastStart.position, rayCastEnd.position, out hit, layers);
        if (triggered)
        {
            if (hit.collider.CompareTag("Tvoros"))
            {
                lineCastFence = true;
                lineCastPlant = false;
            }

            else if (hit.collider.CompareTag("ZombieEat"))
            {
                // A plant in the line means the fence in front is gone.
                lineCastFence = false;
                if (!followingPlayer && !attackingPlayer && !hurt && !attackingFence && !lineCastPlant)
                {
                    lineCastFence = false;
                    lineCastPlant = true;
                    // Retagging claims the plant. Other enemies' free-plant search skips it, and
                    // enemies that have not fallen back drop it.
                    hit.collider.tag = "Uzimtas";
                    plantTarget = hit.transform;
                    AttackPlant();
                }
            }

            else if (hit.collider.CompareTag("Uzimtas"))
            {
                lineCastFence = false;
                // Claimed plants are eaten only by an enemy that has fallen back to them.
                if (alreadySearchedForTaken)
                {
                    if (!followingPlayer && !attackingPlayer && !hurt && !attackingFence && !lineCastPlant)
                    {
                        lineCastFence = false;
                        lineCastPlant = true;
                        plantTarget = hit.transform;
                        AttackPlant();
                    }
                }

            }
        }
        else
        {
            // No hit clears both flags, so fence or plant states end on the next tick.
            if (lineCastFence)
            {
                lineCastFence = false;
            }
            if (lineCastPlant)
            {
                lineCastPlant = false;
            }

        }
    }

    /// <summary>
    /// Uses t = Time.deltaTime × rotationToPlantSpeed, which Lerp clamps to 1. For example, 0.016 ×
    /// 5 gives 0.08 per call. The null check covers a target cleared mid-meal.
    /// </summary>
    void LookAtSmoothPlant()
    {
        if (plantTarget != null)
        {
            Quaternion newRotation = Quaternion.LookRotation(plantTarget.position - transform.position, Vector3.up);
            transform.rotation = Quaternion.Lerp(transform.rotation, newRotation, Time.deltaTime * rotationToPlantSpeed);
        }
    }

    /// <summary>
    /// Keeps the enemy aggressive toward the player for 5 s from the latest hit.
    /// </summary>
    public void Hurt()
    {
        hurt = true;
        CancelInvoke("DisableHurtBool");
        Invoke("DisableHurtBool", 5f);
    }

    void DisableHurtBool()
    {
        hurt = false;
    }

    /// <summary>
    /// Only sets the flag; shutdown waits for the next tick.
    /// </summary>
    public void Death()
    {
        dead = true;
    }

    /// <summary>
    /// The navMash.enabled check makes this run once per life, since it disables the agent. The
    /// death clip plays, sinking starts at 2 s and repeats every 0.04 s, and deactivation follows
    /// at 5.5 s, so the enemy sinks for about 3.5 s.
    /// </summary>
    void TurnOffStuff()
    {
        if (navMash.enabled)
        {
            anim.cullingType = AnimationCullingType.AlwaysAnimate;
            damageSphere.gameObject.SetActive(false);
            CancelInvoke("LookAtSmooth");
            CancelInvoke("LookAtSmoothPlant");
            navMash.isStopped = true;
            navMash.velocity = Vector3.zero;
            navMash.enabled = false;
            GetComponent<Collider>().enabled = false;
            anim.CrossFade(dieAnimName, 0.3f);
            InvokeRepeating("Sink", 2.0f, 0.04f);
            Invoke("Disable", 5.5f);
        }
    }

    void Sink()
    {
        // Moves down 2 units per second of frame time along the local axis, which is Translate's
        // default space.
        transform.Translate(-Vector3.up * 2 * Time.deltaTime);
    }

    void Disable()
    {
        // Deactivation runs OnDisable, which cancels Sink and the tick.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Acts only on visible enemies; off-screen chasers are dropped by the next not-visible tick.
    /// Clearing both flags in the first block means the second block runs only for an enemy that
    /// was attacking.
    /// </summary>
    public void PlayerDied()
    {
        playerIsDead = true;
        if (isVisible)
        {
            if (followingPlayer)
            {
                followingPlayer = false;
                attackingPlayer = false;
                hurt = false;
                switchToPlantFolowing = true;
            }
            if (attackingPlayer)
            {
                attackingPlayer = false;
                followingPlayer = false;
                hurt = false;
                navMash.updateRotation = false;
                switchToPlantFolowing = true;
            }
            CancelInvoke("LookAtSmooth");
        }

    }

    public void PlayerRevived()
    {
        playerIsDead = false;
    }

    /// <summary>
    /// Starts or extends the stagger. The explosion centred on the player's position pushes the
    /// enemy away from them, and the 1000 radius keeps the push near full strength.
    /// </summary>
    public void BulletHurtPush()
    {
        if (interupted)
        {
            interuptedTimer = 0;
        }
        else
        {
            interupted = true;
        }
        rigidbodys.AddExplosionForce(6000, Player.position, 1000, 0);
    }

    /// <summary>
    /// Alternates between two reaction clips so back-to-back hits do not restart the same one. The
    /// agent stays stopped until a later state change sets isStopped to false.
    /// </summary>
    public void MeleeHurt()
    {
        navMash.isStopped = true;
        if (anim.IsPlaying("Grunt Receive Melee Hit"))
        {
            anim.Play("Grunt Receive Melee Hit 1");
        }
        else
        {
            anim.Play("Grunt Receive Melee Hit");
        }

        if (interupted)
        {
            interuptedTimer = 0;
        }
        else
        {
            interupted = true;
        }
    }
}
