/*
 * Settings panel that loads the saved graphics, shadow, audio and FPS choices into its controls on
 * enable and writes all of them back on disable. The volume slider and the audio toggle act on
 * AudioListener at once. The graphics, shadow and FPS choices are only stored here.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainSettings : MonoBehaviour {

    [Header("- Graphics -")]
    public Toggle Low;
    public Toggle Medium;
    public Toggle High;
    public int graphicsInt;

    [Header("- Shadows -")]
    public Toggle ShowShadowsToggle;
    public bool Shadows;
    

    [Header("- Audio -")]
    public Toggle Audio;
    public Slider Volume;
    public bool AudioOn;
    public float VolumeFloat;

    [Header("- Show FPS -")]
    public Toggle FpsToggle;
    public bool FPS;

    private void OnEnable()
    {
        if (SaveLoadManager.Exists("GraphicsSettings"))
        {
            graphicsInt = SaveLoadManager.LoadInt("GraphicsSettings");

            // A saved 1, 2 or 3 selects Low, Medium or High; any other saved value leaves the
            // toggles as they were.
            if (graphicsInt == 1)
            {
                Low.isOn = true;
                Medium.isOn = false;
                High.isOn = false;
            }
            else if (graphicsInt == 2)
            {
                Low.isOn = false;
                Medium.isOn = true;
                High.isOn = false;
            }
            else if (graphicsInt == 3)
            {
                Low.isOn = false;
                Medium.isOn = false;
                High.isOn = true;
            }
        }else if(!SaveLoadManager.Exists("GraphicsSettings"))
        {
             // With no saved choice, Medium is selected and stored as 2.
             Medium.isOn = true;
              graphicsInt = 2;
        }


        // The shadow and FPS toggles change only when their key exists; otherwise they keep their
        // scene values.
        if (SaveLoadManager.Exists("ShadowsSettings"))
        {
            Shadows = SaveLoadManager.LoadBool("ShadowsSettings");

            if (Shadows)
            {
                ShowShadowsToggle.isOn = true;
            }
            else ShowShadowsToggle.isOn = false;
        }

        if(SaveLoadManager.Exists("AudioVolume"))
        {
            // Volume and the on-flag are restored only when both keys exist; with the volume key
            // but no on-flag, nothing here changes.
            if (SaveLoadManager.Exists("AudioSettingsAudioOn"))
            {
                AudioOn = SaveLoadManager.LoadBool("AudioSettingsAudioOn");
                VolumeFloat = SaveLoadManager.LoadFloat("AudioVolume");
                Volume.value = VolumeFloat;
                AudioListener.volume = VolumeFloat;

                if (AudioOn)
                {
                    Audio.isOn = true;
                }
                else
                {
                    Audio.isOn = false;
                }
            }
            
        }else
            if(!SaveLoadManager.Exists("AudioVolume"))
        {
            // On first run the controls show audio on and full volume, and AudioListener is not
            // touched.
            Audio.isOn = true;
            Volume.value = 1;

        }

        if (SaveLoadManager.Exists("FPSSettings"))
        {
            FPS = SaveLoadManager.LoadBool("FPSSettings");
            if (FPS)
            {
                FpsToggle.isOn = true;
            }
            else FpsToggle.isOn = false;
        }
    }

    public void VolumeSliderChange()
    {
        AudioListener.volume = Volume.value;

    }

    public void AudioOnOffChange()
    {
        if (!Audio.isOn)
        {
            // Pausing the listener silences all audio without changing the volume value.
            AudioListener.pause = true;

        }
        else AudioListener.pause = false;
    }

    private void OnDisable()
    {
         
        // Low wins if several toggles are on; with none on, graphicsInt keeps its loaded or
        // default value.
        if (Low.isOn)
        {
            graphicsInt = 1;
        }
        else if (Medium.isOn)
        {
            graphicsInt = 2;
        }
        else if (High.isOn)
        {
            graphicsInt = 3;
        }

        // All five keys are written on every close, so after the first close each Exists check in
        // OnEnable succeeds.
        SaveLoadManager.SaveInt(graphicsInt, "GraphicsSettings");

        if (ShowShadowsToggle.isOn)
        {
            Shadows = true;
        }
        else Shadows = false;
            SaveLoadManager.SaveBool(Shadows, "ShadowsSettings");

        VolumeFloat = Volume.value;
        SaveLoadManager.SaveFloat(VolumeFloat, "AudioVolume");

        if (Audio.isOn)
        {
            AudioOn = true;
        }
        else
        {
            AudioOn = false;
        }
        SaveLoadManager.SaveBool(AudioOn, "AudioSettingsAudioOn");

        FPS = FpsToggle.isOn;

        SaveLoadManager.SaveBool(FPS, "FPSSettings");

    }

}
