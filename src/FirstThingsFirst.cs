/*
 * Intro panel: FirstThingsFirstStart plays its appear animation and arms the panel. A later
 * Disapear call hides it and starts the radio, and a quarter second after that it starts the timer
 * and fades in the game UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstThingsFirst : MonoBehaviour {

    public Timer timer;
    public UIFadeInOut uiFade;
    public Button backgroundButton;
    public RadioManager radioM;
    private Animation anim;

    private bool goodToGo;

	public void FirstThingsFirstStart()
    {
        anim = GetComponent<Animation>();
        anim.Play("Appear");
        goodToGo = true;
    }

    public void Disapear()
    {
        // goodToGo and the cached Animation are both set only in FirstThingsFirstStart, so calls
        // made before it do nothing.
        if(goodToGo)
        {
            // Calls are ignored while either animation is playing, so the panel cannot be
            // dismissed twice.
            if(!anim.IsPlaying("Appear") && !anim.IsPlaying("Disapear"))
            {
                anim.Play("Disapear");
                backgroundButton.interactable = false;
                // The panel deactivates after the length of the component's default clip.
                Invoke("Disable", anim.clip.length);
                Invoke("UIElements", 0.25f);
                radioM.StartRadio();
            }
        }
    }

    void UIElements()
    {
        timer.StartTheTimer();
        uiFade.FadeInUI();
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }
}
