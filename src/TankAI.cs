/*
 * Runs one tank that walks to plants, eats them, hits fences, and chases and hits the player,
 * using a timed coroutine instead of Update. Awake caches components and deactivates the object.
 * Each OnEnable resets the status flags and starts _MainUpdate. Every updateRate seconds that loop
 * line-casts ahead, picks or drops a plant target, and drives the NavMeshAgent and Animation
 * through status flags that each change sets and clears together. A hit hands over to
 * WhatToDoAfterHitAnim, which Invoke schedules one hit length later and which either repeats the
 * hit or returns to walking. Death only sets a flag. The next tick or hit callback then calls
 * TurnOffStuff, which plays the death, sinks the body and deactivates it, and OnDisable stops the
 * coroutine and every pending Invoke.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class TankAI : MonoBehaviour
{
    [Header("- Tank -")]
    public LayerMask Playerlayer;

    /// <summary>
    /// The line from startPL to endPL is cast against Playerlayer in RaycastPlayerCheck, and any
    /// hit there counts as facing the player.
    /// </summary>
    public Transform startPL;
    public Transform endPL;
    /// <summary>
    /// Only the clip's length is used: divided by hSpeed, it sets how long after a hit
    /// WhatToDoAfterHitAnim runs.
    /// </summary>
    public AnimationClip playerHit;

    /// <summary>
    /// Seconds between _MainUpdate ticks. The plant check timer and the damage-sphere toggling both
    /// count in these ticks.
    /// </summary>
    [Header("- Update Rate -")]
    public float updateRate = 0.5f;

    [Header("- LineCast -")]
    public LayerMask layers;

    /// <summary>
    /// Result of the last line cast from Raycasting or RaycastFenceCheck; both of those also
    /// overwrite hit.
    /// </summary>
    public bool triggered;
    private RaycastHit hit;

    [Header("- Animations -")]
    public string walkAnimName;

    public string hitAnimName;
    public string eatAnimName;
    public string filler;
    public string dieAnimName;
    /// <summary>
    /// Animation speed multipliers. Awake applies only the ones not equal to 1, and hSpeed also
    /// divides the hit callback delay.
    /// </summary>
    public float wSpeed = 1;
    public float hSpeed = 1;
    public float eSpeed = 1;
    public float dSpeed = 1;

    [Header("- Player -")]
    public bool playerIsDead;

    /// <summary>
    /// followRange starts a chase. Inside minRange the tank checks whether it is facing the player
    /// and hits instead of walking.
    /// </summary>
    public float followRange;
    public float minRange;
    public float lookAtSpeed;
    public bool hurt;

    [Header("- Tvora -")]
    public bool lineCastFence;

    public Transform rayCastStart;
    public Transform rayCastEnd;

    [Header("- Plant -")]
    public bool lineCastPlant;

    public Transform plantTarget;
    public float rotationToPlantSpeed;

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
    /// Set to true the first time no free plant is found, and nothing here clears it. From then on,
    /// plants tagged "Uzimtas" remain valid targets.
    /// </summary>
    private bool alreadySearchedForTaken;
    public bool dead;

    public isVisible visibilityScript;
    /// <summary>
    /// Counts _MainUpdate ticks between checks that the plant target is still active.
    /// </summary>
    private int plantActivityCheckTimer;
    private int interuptedTimer;

    private Animation anim;
    private PlantTransforms plantTransforms;
    private NavMeshAgent navMash;
    private Transform Player;
    private Transform thisTransform;
    private DamageSphere damageSphere;
    private Rigidbody rigidbodys;
    /// <summary>
    /// Handle from MovementEffects.Timing, kept so OnDisable can kill exactly this coroutine.
    /// </summary>
    private IEnumerator<float> mainUpdate;

    /// <summary>
    /// Finds shared objects by tag and the child named DamageSphere, so these must exist when the
    /// tank wakes. It ends by deactivating, so the tank stays idle until something activates it.
    /// </summary>
    private void Awake()
    {
        plantTransforms = GameObject.FindWithTag("CountingThings").GetComponent<PlantTransforms>();
        navMash = gameObject.GetComponent<NavMeshAgent>();
        anim = gameObject.GetComponent<Animation>();
        Player = GameObject.FindWithTag("Player").GetComponent<Transform>();
        thisTransform = transform;
        damageSphere = transform.Find("DamageSphere").gameObject.GetComponent<DamageSphere>();
        rigidbodys = GetComponent<Rigidbody>();

        if (wSpeed != 1) anim[walkAnimName].speed = wSpeed;
        if (eSpeed != 1) anim[eatAnimName].speed = eSpeed;
        if (hSpeed != 1) anim[hitAnimName].speed = hSpeed;
        if (dSpeed != 1) anim[dieAnimName].speed = dSpeed;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Undoes TurnOffStuff: it re-enables the agent and collider and restores renderer-based
    /// culling. plantTarget, alreadySearchedForTaken, playerIsDead and the timer keep their values
    /// across re-enables.
    /// </summary>
    private void OnEnable()
    {
        dead = false;
        // A pooled enemy starts idle, whatever it was doing when it died or was put away.
        followingPlant = attackingPlant = followingPlayer = attackingPlayer = attackingFence = faceingPlayer = switchToPlantFolowing = hurt = false;
        navMash.enabled = true;
        GetComponent<Collider>().enabled = true;
        anim.cullingType = AnimationCullingType.BasedOnRenderers;
        mainUpdate = MovementEffects.Timing.RunCoroutine(_MainUpdate());

        if (!visibilityScript.enabled) visibilityScript.enabled = true;
    }

    /// <summary>
    /// Cancels every Invoke, including Sink, Disable and pending hit callbacks, and stops the tick
    /// coroutine, so a disabled tank takes no further action.
    /// </summary>
    private void OnDisable()
    {
        CancelInvoke();
        MovementEffects.Timing.KillCoroutines(mainUpdate);
    }

    /// <summary>
    /// The wait comes first, so the first decision happens updateRate seconds after enabling. Step
    /// order matters: the line cast runs before the target is chosen, and later blocks such as the
    /// player chase can override the plant and fence states set earlier in the same tick.
    /// </summary>
    private IEnumerator<float> _MainUpdate()
    {
        while (!dead)
        {
            yield return MovementEffects.Timing.WaitForSeconds(updateRate);

            if (rigidbodys.IsSleeping()) rigidbodys.WakeUp();
            Raycasting();

            // Only picks a new plant when idle; a free plant ("ZombieEat") wins over one already
            // taken ("Uzimtas"); with neither, the tick goes on without a target.
            if (plantTarget == null && !attackingPlayer && !followingPlayer && !attackingFence)
            {
                plantTarget = GetClosestPlant();
                switchToPlantFolowing = true;
                if (plantTarget == null)
                {
                    plantTarget = GetClosestTakenPlant();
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

            // After 20 counted ticks, an inactive target that is not being eaten is dropped. The
            // timer is reset on the following tick, because plantTarget is then null. At the
            // default 0.5 s rate this check runs roughly every 10.5 s.
            if (plantActivityCheckTimer >= 20)
            {
                if (plantTarget != null)
                {
                    if (!plantTarget.gameObject.activeSelf && !attackingPlant) { plantTarget = null; }
                    else { plantActivityCheckTimer = 0; }
                }
                else { plantActivityCheckTimer = 0; }
            }
            else { plantActivityCheckTimer++; }

            // A taken plant is kept only while it is being eaten or once alreadySearchedForTaken
            // is set. Otherwise the next idle tick searches again.
            if (plantTarget != null && plantTarget.CompareTag("Uzimtas") && !attackingPlant && !alreadySearchedForTaken) { plantTarget = null; }

            // With no activity and no pending switch, the target is dropped, so the idle search at
            // the top picks again on the next tick.
            if (!followingPlant && !followingPlayer && !attackingPlayer && !attackingFence && !attackingPlant && !switchToPlantFolowing)
            {
                plantTarget = null;
            }

            // Starts the walk. The destination's y is flattened to 0, and the walk is crossfaded
            // and then queued so it plays again after the current clip completes.
            if (switchToPlantFolowing && plantTarget != null)
            {
                CancelInvoke("LookAtSmoothPlant");
                if (damageSphere.gameObject.activeSelf) { damageSphere.gameObject.SetActive(false); }
                switchToPlantFolowing = false;
                followingPlant = true;
                attackingFence = false;
                attackingPlant = false;
                Vector3 plantPos = new Vector3(plantTarget.position.x, 0, plantTarget.position.z);
                if (navMash.enabled)
                {
                    navMash.isStopped = false;
                    navMash.SetDestination(plantPos);
                }
                anim.CrossFade(walkAnimName, 0.3f, PlayMode.StopSameLayer);
                anim.PlayQueued(walkAnimName, QueueMode.CompleteOthers);
            }

            // Being within stoppingDistance with either no path or zero velocity counts as
            // arrival, and ReachedDestinationFix then picks the closest free plant again.
            if (!navMash.pathPending)
            {
                if (navMash.enabled)
                {
                    if (navMash.remainingDistance <= navMash.stoppingDistance)
                    {
                        if (!navMash.hasPath || navMash.velocity.sqrMagnitude == 0f)
                        {
                            ReachedDestinationFix();
                        }
                    }
                }
            }

            // A fence in the line cast overrides every other state and starts hitting. The
            // callback delay is playerHit.length / hSpeed; for example, a 1.2 s clip at hSpeed 1.5
            // gives 0.8 s.
            if (lineCastFence && !attackingFence)
            {
                followingPlayer = false;
                attackingPlayer = false;
                followingPlant = false;
                attackingFence = true;
                attackingPlant = false;
                navMash.velocity = Vector3.zero;
                navMash.isStopped = true;
                anim.CrossFade(hitAnimName, 0.3f, PlayMode.StopSameLayer);
                Invoke("WhatToDoAfterHitAnim", playerHit.length / hSpeed);
            }

            // Eating yields to the player and to fences; leaving the condition clears
            // attackingPlant and stops the turn so AttackPlant can start again later.
            if (lineCastPlant && !hurt && !attackingPlayer && !followingPlayer && !attackingFence && !faceingPlayer)
            {
                AttackPlant();
            }
            else if (attackingPlant) { attackingPlant = false; CancelInvoke("LookAtSmoothPlant"); }

            // The tank chases when within followRange with no fence or plant in the line cast and
            // the player alive, or when hurt and the player's y is below 2.4, whatever the range.
            // While the hit animation is playing, it does not start walking.
            if (isVisible)
            {
                if (((Vector3.Distance(this.transform.position, Player.position) < followRange && !lineCastFence && !lineCastPlant && !playerIsDead) ||
                   (hurt && Player.position.y < 2.4f)))
                {
                    if (damageSphere.gameObject.activeSelf) damageSphere.gameObject.SetActive(false);

                    // Inside minRange the facing line cast decides: facing starts a hit and
                    // schedules its callback, while not facing walks on toward the player.
                    if (Vector3.Distance(this.transform.position, Player.position) < minRange)
                    {
                        RaycastPlayerCheck();

                        if (faceingPlayer && !attackingPlayer)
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
                            anim.CrossFade(hitAnimName, 0.3f, PlayMode.StopSameLayer);
                            Invoke("WhatToDoAfterHitAnim", playerHit.length / hSpeed);
                        }
                        else if (!faceingPlayer && !anim.IsPlaying(hitAnimName))
                        {
                            navMash.isStopped = false;
                            navMash.SetDestination(Player.position);
                            if (attackingPlayer)
                            {
                                followingPlayer = true;
                                attackingPlayer = false;
                                followingPlant = false;
                                attackingFence = false;
                                attackingPlant = false;
                                CancelInvoke("LookAtSmoothPlant");
                                anim.CrossFade(walkAnimName, 0.3f, PlayMode.StopSameLayer);
                                anim.PlayQueued(walkAnimName, QueueMode.CompleteOthers);
                            }
                        }
                    }
                    else
                    {
                        if (!anim.IsPlaying(hitAnimName))
                        {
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
                                anim.CrossFade(walkAnimName, 0.3f, PlayMode.StopSameLayer);
                                anim.PlayQueued(walkAnimName, QueueMode.CompleteOthers);
                            }
                        }
                    }
                }
                else
                {
                    // Out of range, the chase is dropped and the plant switch runs on the next
                    // tick.
                    if (followingPlayer)
                    {
                        followingPlayer = false;
                        switchToPlantFolowing = true;
                    }
                }
            }
            else
            {
                // Not visible: the chase stops and the tank returns to plants.
                if (followingPlayer)
                {
                    followingPlayer = false;
                    switchToPlantFolowing = true;
                }
                // While the line cast hits a fence or plant, each set flag flips the damage sphere
                // once per tick, so with one flag set the sphere is active every other tick.
                if (lineCastFence)
                {
                    if (!damageSphere.gameObject.activeSelf) damageSphere.gameObject.SetActive(true);
                    else damageSphere.gameObject.SetActive(false);
                }
                if (lineCastPlant)
                {
                    if (!damageSphere.gameObject.activeSelf) damageSphere.gameObject.SetActive(true);
                    else damageSphere.gameObject.SetActive(false);
                }
            }
            // Death is handled at the end of the tick, and the while condition then ends the loop.
            if (dead) TurnOffStuff();
        }
    }

    /// <summary>
    /// Acts only when entering the eating state; calls made while attackingPlant is already true do
    /// nothing. LookAtSmoothPlant then runs every 0.03 s until a state change cancels it.
    /// </summary>
    private void AttackPlant()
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
            anim.CrossFade(eatAnimName, 0.3f, PlayMode.StopSameLayer);
            anim.PlayQueued(eatAnimName, QueueMode.CompleteOthers);
        }
    }

    /// <summary>
    /// Called on arrival and considers only free plants. A null result sends the next idle tick
    /// back to the full search at the top of _MainUpdate.
    /// </summary>
    private void ReachedDestinationFix()
    {
        plantTarget = GetClosestPlant();
        switchToPlantFolowing = true;
    }

    /// <summary>
    /// Finds the nearest transform tagged "ZombieEat" by squared distance, which ranks the same as
    /// true distance without a square root (3 and 4 units compare as 9 and 16). Returns null if the
    /// list's Capacity is 0 or no entry has the tag.
    /// </summary>
    private Transform GetClosestPlant()
    {
        if (plantTransforms.PlantTransformLists.Capacity == 0) return null;

        Transform ClosestPlantTransform = null;

        float minDist = Mathf.Infinity;
        Vector3 currentPos = transform.position;

        foreach (Transform Plants in plantTransforms.PlantTransformLists)
        {
            if (Plants.CompareTag("ZombieEat"))
            {
                Vector3 diff = Plants.position - currentPos;
                float curDist = diff.sqrMagnitude;
                if (curDist < minDist)
                {
                    minDist = curDist;
                    ClosestPlantTransform = Plants;
                }
            }
        }

        return ClosestPlantTransform;
    }

    /// <summary>
    /// The same scan as GetClosestPlant, but for plants tagged "Uzimtas".
    /// </summary>
    private Transform GetClosestTakenPlant()
    {
        if (plantTransforms.PlantTransformLists.Capacity == 0) return null;

        Transform ClosestPlantTransform = null;

        float minDist = Mathf.Infinity;
        Vector3 currentPos = transform.position;

        foreach (Transform Plants in plantTransforms.PlantTransformLists)
        {
            if (Plants.CompareTag("Uzimtas"))
            {
                Vector3 diff = Plants.position - currentPos;
                float curDist = diff.sqrMagnitude;
                if (curDist < minDist)
                {
                    minDist = curDist;
                    ClosestPlantTransform = Plants;
                }
            }
        }

        return ClosestPlantTransform;
    }

    /// <summary>
    /// The first collider hit on the line from rayCastStart to rayCastEnd decides the result. A
    /// "Tvoros" collider sets lineCastFence only. A "ZombieEat" collider is claimed by retagging it
    /// "Uzimtas", so later GetClosestPlant calls from any TankAI skip it, and then it is eaten. A
    /// plant already tagged "Uzimtas" is eaten only after alreadySearchedForTaken is set. Both
    /// plant cases require the tank not to be chasing, hit by the player, hurt or hitting a fence,
    /// and not already to have a plant in the cast.
    /// </summary>
    private void Raycasting()
    {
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
                if (!followingPlayer && !attackingPlayer && !hurt && !attackingFence && !lineCastPlant)
                {
                    lineCastFence = false;
                    lineCastPlant = true;
                    hit.collider.tag = "Uzimtas";
                    plantTarget = hit.transform;
                    AttackPlant();
                }
            }
            else if (hit.collider.CompareTag("Uzimtas") && alreadySearchedForTaken && !followingPlayer && !attackingPlayer && !hurt && !attackingFence && !lineCastPlant)
            {
                lineCastFence = false;
                lineCastPlant = true;
                plantTarget = hit.transform;
                AttackPlant();
            }
        }
        else
        {
            // When nothing is hit, both flags are cleared, and the plant block in _MainUpdate then
            // ends eating.
            if (lineCastFence) lineCastFence = false;
            if (lineCastPlant) lineCastPlant = false;
        }
    }

    /// <summary>
    /// InvokeRepeating calls this every 0.03 s. Each call turns the tank part of the way toward the
    /// plant by Time.deltaTime * rotationToPlantSpeed; for example, 0.02 * 5 moves it 10% of the
    /// way.
    /// </summary>
    private void LookAtSmoothPlant()
    {
        if (plantTarget != null)
        {
            Quaternion rotation = Quaternion.LookRotation(plantTarget.position - transform.position, Vector3.up);
            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * rotationToPlantSpeed);
        }
    }

    /// <summary>
    /// While hurt, plant claims and eating are blocked, and the tank chases the player when the
    /// player's y is below 2.4, whatever the range.
    /// </summary>
    public void Hurt()
    {
        hurt = true;
        // Hurt lasts 5 s from the latest hit.
        CancelInvoke("DisableHurtBool");
        Invoke("DisableHurtBool", 5f);
    }

    private void DisableHurtBool()
    {
        hurt = false;
    }

    /// <summary>
    /// Only marks the tank as dead; the next _MainUpdate tick or WhatToDoAfterHitAnim call performs
    /// TurnOffStuff.
    /// </summary>
    public void Death()
    {
        dead = true;
    }

    /// <summary>
    /// The navMash.enabled guard makes this run once per life, because it disables the agent.
    /// AlwaysAnimate lets the death clip play off-screen. Sink starts after 2 s and Disable fires
    /// at 5.5 s, so the body sinks for about 3.5 s.
    /// </summary>
    private void TurnOffStuff()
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
            anim.CrossFade(dieAnimName, 0.3f, PlayMode.StopSameLayer);
            InvokeRepeating("Sink", 2f, 0.04f);
            Invoke("Disable", 5.5f);
        }
    }

    /// <summary>
    /// Invoked every 0.04 s but scaled by the frame's Time.deltaTime. At 60 fps each call moves
    /// about 0.033 units, which is about 0.83 units per second.
    /// </summary>
    private void Sink()
    {
        transform.Translate(-Vector3.up * 2 * Time.deltaTime);
    }

    /// <summary>
    /// Deactivating runs OnDisable, which cancels Sink and stops the coroutine.
    /// </summary>
    private void Disable()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Updates only lineCastFence; when nothing is hit, the flag keeps its previous value.
    /// </summary>
    private void RaycastFenceCheck()
    {
        triggered = Physics.Linecast(rayCastStart.position, rayCastEnd.position, out hit, layers);

        if (triggered)
        {
            if (hit.collider.CompareTag("Tvoros"))
            {
                lineCastFence = true;
            }
            else
            {
                lineCastFence = false;
            }
        }
    }

    /// <summary>
    /// The tank counts as facing the player when any collider on Playerlayer lies on the line from
    /// startPL to endPL.
    /// </summary>
    private void RaycastPlayerCheck()
    {
        faceingPlayer = Physics.Linecast(startPL.position, endPL.position, out hit, Playerlayer);
    }

    /// <summary>
    /// Runs one hit length after each hit starts. With the player alive, it keeps hitting and
    /// reschedules itself while the tank faces the player or a fence. Otherwise it goes back to
    /// walking, chasing if within followRange or hurt, and switching to plants if not. With the
    /// player dead, it plays filler and returns to plants. A dead tank is turned off here as well.
    /// </summary>
    private void WhatToDoAfterHitAnim()
    {
        if (!dead)
        {
            if (!playerIsDead)
            {
                RaycastPlayerCheck();
                RaycastFenceCheck();
                if (faceingPlayer && !lineCastFence)
                {
                    anim.PlayQueued(hitAnimName, QueueMode.CompleteOthers);
                    Invoke("WhatToDoAfterHitAnim", playerHit.length / hSpeed);
                }
                else if (!faceingPlayer && !lineCastFence)
                {
                    anim.Play(filler);
                    if ((Vector3.Distance(this.transform.position, Player.position) < followRange && !lineCastFence && !lineCastPlant) || hurt)
                    {
                        navMash.isStopped = false;
                        navMash.SetDestination(Player.position);
                        followingPlayer = true;
                    }
                    else switchToPlantFolowing = true;

                    attackingPlayer = false;
                    followingPlant = false;
                    attackingFence = false;
                    attackingPlant = false;
                    CancelInvoke("LookAtSmooth");
                    CancelInvoke("LookAtSmoothPlant");
                    if (damageSphere.gameObject.activeSelf) damageSphere.gameObject.SetActive(false);
                    anim.CrossFade(walkAnimName, 0.3f, PlayMode.StopSameLayer);
                    anim.PlayQueued(walkAnimName, QueueMode.CompleteOthers);
                }
                else if (lineCastFence)
                {
                    anim.PlayQueued(hitAnimName, QueueMode.CompleteOthers);
                    Invoke("WhatToDoAfterHitAnim", playerHit.length / hSpeed);
                }
            }
            else
            {
                anim.Play(filler);
                if (damageSphere.gameObject.activeSelf) damageSphere.gameObject.SetActive(false);

                attackingPlayer = false;
                switchToPlantFolowing = true;
                faceingPlayer = false;
                anim.CrossFade(walkAnimName, 0.3f, PlayMode.StopSameLayer);
            }
        }
        else TurnOffStuff();
    }

    /// <summary>
    /// Drops the chase only when the tank is visible and following. A hit already in progress is
    /// ended by WhatToDoAfterHitAnim, which checks playerIsDead.
    /// </summary>
    public void PlayerDied()
    {
        playerIsDead = true;
        if (isVisible && followingPlayer)
        {
            followingPlayer = false;
            attackingPlayer = false;
            hurt = false;
            switchToPlantFolowing = true;
        }
    }

    /// <summary>
    /// Clearing the flag lets the range check in _MainUpdate start a chase again.
    /// </summary>
    public void PlayerRevived()
    {
        playerIsDead = false;
    }
}
