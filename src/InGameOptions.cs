/*
 * Backs an options menu: OnEnable copies saved graphics, shadow, audio, volume and FPS-display
 * settings into the toggles and slider. OnDisable reads the controls back and saves them all. The
 * public handlers apply a change right away: audio pause, listener volume, light shadows, quality
 * level with LowSettingChange.Shells, and the FPS object. Keys with no saved value leave the
 * control as it was, except graphics, which defaults to Medium (2).
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameOptions : MonoBehaviour
{
    [Header("- Graphics -")]
    public Toggle Low;
    public Toggle Medium;
    public Toggle High;
    /// <summary>
    /// 1 = Low, 2 = Medium, 3 = High; any other saved number leaves the toggles as they were.
    /// </summary>
    public int graphicsInt;

    public LowSettingChange lowsettingchange;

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

    [Header("- Obijektai -")]
    public Light Sviesa;
    public GameObject FpsObj;

    void OnEnable()
    {
        if (SaveLoadManager.Exists("GraphicsSettings"))
        {
            graphicsInt = SaveLoadManager.LoadInt("GraphicsSettings");
            {
                if (graphicsInt == 1)
                {
                    // Setting Toggle.isOn fires its onValueChanged event, so any handler wired to
                    // these toggles runs during loading as well.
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
            }
        }
        else
        {
            Medium.isOn = true;
            graphicsInt = 2;
        }

        if (SaveLoadManager.Exists("ShadowsSettings"))
        {
            Shadows = SaveLoadManager.LoadBool("ShadowsSettings");

            if (Shadows)
            {
                ShowShadowsToggle.isOn = true;
            }
            else
            {
                ShowShadowsToggle.isOn = false;
            }
        }

        if (SaveLoadManager.Exists("AudioSettingsAudioOn"))
        {
            AudioOn = SaveLoadManager.LoadBool("AudioSettingsAudioOn");

            if (AudioOn)
            {
                Audio.isOn = true;
            }
            else
            {
                Audio.isOn = false;
            }
        }

        if (SaveLoadManager.Exists("AudioVolume"))
        {
            VolumeFloat = SaveLoadManager.LoadFloat("AudioVolume");
            // This only moves the slider; AudioListener.volume changes only when
            // VolumeSliderChange runs.
            Volume.value = VolumeFloat;
        }

        if (SaveLoadManager.Exists("FPSSettings"))
        {
            FPS = SaveLoadManager.LoadBool("FPSSettings");

            if (FPS)
            {
                FpsToggle.isOn = true;
            }
            else
            {
                FpsToggle.isOn = false;
            }
        }

    }

    public void AudioOnOffChange()
    {
        if (Audio.isOn == false)
        {
            // Pausing the listener silences all audio without changing the stored volume.
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }
    }

    public void VolumeSliderChange()
    {
        AudioListener.volume = Volume.value;
    }

    void OnDisable()
    {
        if (Low.isOn)
        {
            // If no graphics toggle is on, graphicsInt keeps its loaded value.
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
        SaveLoadManager.SaveInt(graphicsInt, "GraphicsSettings");

        if (ShowShadowsToggle.isOn)
        {
            Shadows = true;
        }
        else { Shadows = false; }
        SaveLoadManager.SaveBool(Shadows, "ShadowsSettings");

        if (Audio.isOn)
        {
            AudioOn = true;
        }
        else { AudioOn = false; }
        SaveLoadManager.SaveBool(AudioOn, "AudioSettingsAudioOn");

        VolumeFloat = Volume.value;
        // Saved as shown on the slider, from 0 to 1 if the slider uses its default range.
        SaveLoadManager.SaveFloat(VolumeFloat, "AudioVolume");

        FPS = FpsToggle.isOn;
        SaveLoadManager.SaveBool(FPS, "FPSSettings");
    }
    public void ShadowToggle()
    {
        if (ShowShadowsToggle.isOn)
        {
            Sviesa.shadows = LightShadows.Hard;
        }
        else
        {
            Sviesa.shadows = LightShadows.None;
        }
    }

    public void SetGraphics()
    {
        // Checks are independent rather than else-if; with one toggle on, exactly one quality
        // level from 0 to 2 is applied, and only Low turns Shells off.
        if (Low.isOn)
        {
            QualitySettings.SetQualityLevel(0);
            lowsettingchange.Shells = false;
        }
        if (Medium.isOn)
        {
            QualitySettings.SetQualityLevel(1);
            lowsettingchange.Shells = true;
        }
        if (High.isOn)
        {
            QualitySettings.SetQualityLevel(2);
            lowsettingchange.Shells = true;
        }
    }

    public void FpsSwitch()
    {
        if (FpsToggle.isOn)
        {
            FpsObj.SetActive(true);
        }
        else
        {
            FpsObj.SetActive(false);
        }
    }

}
