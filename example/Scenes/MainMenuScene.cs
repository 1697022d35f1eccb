/*
 * Builds the main menu in code: a moving camera aimed at a target object, and one canvas that
 * holds the MainMeniu and LoadLevel components along with the button panel, settings panel,
 * credits panel and exit popup. Lambdas wire each panel's buttons and toggles straight to methods
 * on those components. The objects those components control are stored in their public fields.
 * Panels that start closed are deactivated only after their children and references are set, so
 * MainMeniu and Credits can show them later.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Build index 2: the main menu with settings, exit popup, credits and Play.</summary>
public static class MainMenuScene
{
	public static void Build()
	{
		GameObject cam = Kit.MenuSetup();
		GameObject target = Kit.Obj("CameraTarget");
		cam.transform.position = new Vector3(0, 3, -8);
		cam.AddComponent<RandomMainMenuCameraMovement>().targetToLookAt = target.transform;

		GameObject canvas = Kit.Obj("Canvas");
		MainMeniu menu = canvas.AddComponent<MainMeniu>();
		LoadLevel escape = canvas.AddComponent<LoadLevel>();
		escape.Scene = -1;
		escape.fader = Kit.Fader(canvas);
		// The same object is stored as both the menu's loadingImage and the LoadLevel's Loading,
		// so either component can show it.
		menu.loadingImage = escape.Loading = Kit.Hidden("Loading", canvas);

		GameObject select = Kit.Obj("MenuSelect", canvas);
		menu.meniuselect = select;
		Kit.Anim(select, "MeniuButtonAppear", 0.5f);
		select.AddComponent<MeniuButtonAppear>();
		Kit.Btn("PlayFarm", select, () => menu.Play(1));
		Kit.Btn("PlayDaySelect", select, () => menu.Play(3));
		Kit.Btn("OpenSettings", select, () => menu.SettingsApear(true));
		Kit.Btn("Exit", select, () => menu.Exitpop(true));
		// Credits lives on the button panel. Its credits field is filled further down, once the
		// credits panel exists, and the Open and Close delegates bound here reach that same
		// instance.
		Credits credits = select.AddComponent<Credits>();
		Kit.Btn("OpenCredits", select, credits.Open);

		GameObject settings = Kit.Obj("Settings", canvas);
		menu.Settings = settings;
		MainSettings ms = settings.AddComponent<MainSettings>();
		ms.Low = Kit.Tog("Low", settings);
		ms.Medium = Kit.Tog("Medium", settings);
		ms.High = Kit.Tog("High", settings);
		Kit.Group(ms.Low, ms.Medium, ms.High);
		ms.ShowShadowsToggle = Kit.Tog("Shadows", settings);
		// Both callbacks discard the value they receive and call a parameterless handler on
		// MainSettings.
		ms.Audio = Kit.Tog("Sound", settings, on => ms.AudioOnOffChange());
		ms.Volume = Kit.Sld("Volume", settings, v => ms.VolumeSliderChange());
		ms.FpsToggle = Kit.Tog("ShowFPS", settings);
		Kit.Btn("CloseSettings", settings, () => menu.SettingsApear(false));
		settings.SetActive(false);

		GameObject creditsPanel = Kit.Obj("CreditsPanel", canvas);
		credits.credits = creditsPanel;
		Kit.Label("CreditsText", creditsPanel, "Made by the farm team");
		Kit.Btn("CloseCredits", creditsPanel, credits.Close);
		creditsPanel.SetActive(false);

		menu.exitpopup = Kit.Obj("ExitPopup", canvas);
		Kit.Label("ExitQuestion", menu.exitpopup, "Leave the farm?");
		Kit.Btn("ExitForGood", menu.exitpopup, menu.ExitForGood);
		Kit.Btn("Stay", menu.exitpopup, () => menu.Exitpop(false));
		menu.exitpopup.SetActive(false);
		menu.resumeuzribu = Kit.Hidden("ExitShade", canvas);
	}
}
