using System.Collections;
using System.Collections.Generic;
using MovementEffects;
using UnityEngine;

/// <summary>
/// Fades the player's colour and, when a zombie renderer is set, the zombie material colour.
/// Registers itself on the GameManager.
/// </summary>
public class ShaderColorChange : MonoBehaviour
{
    private GameManager gameManager;
    [Header("- Player Colors -")]
    public Renderer Playeris;
    public Color32 FirstPC, SecondPC, ThirdPC;

    [Header("- Zombie Colors -")]
    public Renderer Zombiai;
    public Color32 FirstZC, SecondZC, ThirdZC;

    private IEnumerator<float> playerFade, zombieFade;

    void Awake()
    {
        // Needs an object tagged "GameManager" with a GameManager component in the scene, or this
        // throws.
        gameManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
        gameManager.shaderColorChange = this;
    }

    public void ColorChangeFast()
    {
        // The two coroutines run side by side. Only the player fade continues into the long fade.
        playerFade = Timing.RunCoroutine(_LerpColor());
        if (Zombiai != null)
        {
            zombieFade = Timing.RunCoroutine(_LerpZombieColor());
        }
    }

    void OnDestroy()
    {
        // The fades run on the coroutine package's own object, which outlives this one, so they
        // are stopped here.
        Timing.KillCoroutines(playerFade);
        Timing.KillCoroutines(zombieFade);
    }

    IEnumerator<float> _LerpColor()
    {
        float duration = 3f; //This will be your time in seconds.
        float smoothness = 0.02f; //This will determine the smoothness of the lerp. Smaller values are smoother. Really it's the time between updates.
        float progress = 0f; //This is the float that will be sent to the Lerp function.
        // 0.02 / 3 is about 0.0067 per step, so about 150 steps of 0.02 s, roughly 3 seconds.
        float increment = smoothness / duration; //The amount of change to apply.
        while (progress < 1)
        {
            // Each step lerps from the current colour, not from the start colour, so the change
            // eases out and is close to SecondPC well before progress reaches 1. Renderer.material
            // gives this renderer its own material copy.
            Playeris.material.color = Color.Lerp(Playeris.material.color, SecondPC, progress);
            progress += increment;
            yield return Timing.WaitForSeconds(smoothness);
        }
        playerFade = Timing.RunCoroutine(_LongFade());
    }

    IEnumerator<float> _LongFade()
    {
        float duration = 180f; //This will be your time in seconds.
        float smoothness = 0.25f; //This will determine the smoothness of the lerp. Smaller values are smoother. Really it's the time between updates.
        float progress = 0f; //This is the float that will be sent to the Lerp function.
        // 0.25 / 180 is about 0.0014 per step, so 720 steps of 0.25 s, about three minutes.
        float increment = smoothness / duration; //The amount of change to apply.
        while (progress < 1)
        {
            // A linear fade from SecondPC to ThirdPC that does not depend on the current colour.
            Playeris.material.color = Color.Lerp(SecondPC, ThirdPC, progress);
            progress += increment;
            yield return Timing.WaitForSeconds(smoothness);
        }
    }

    IEnumerator<float> _LerpZombieColor()
    {
        float duration = 3f; //This will be your time in seconds.
        float smoothness = 0.02f; //This will determine the smoothness of the lerp. Smaller values are smoother. Really it's the time between updates.
        float progress = 0f; //This is the float that will be sent to the Lerp function.
        float increment = smoothness / duration; //The amount of change to apply.
        while (progress < 1)
        {
            // sharedMaterial is the material asset itself, so every renderer using it changes
            // colour too.
            Zombiai.sharedMaterial.color = Color.Lerp(Zombiai.sharedMaterial.color, SecondZC, progress);
            progress += increment;
            yield return Timing.WaitForSeconds(smoothness);
        }
    }
}
