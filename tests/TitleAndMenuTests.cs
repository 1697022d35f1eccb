/*
 * Drives the game from Boot through step strings (tap, wait, key, slide), then checks the scene,
 * objects found by name, the log and saved values. Play leads to Day on a new save, or to Farm
 * once TutorialDone is saved; Escape from Farm leads to MainMenu.
 */
using UnityEngine;
using Xunit;

public class TitleAndMenuTests : GameTest
{
	[Fact]
	public void PlayOnANewSaveFadesIntoTheTutorialDay()
	{
		Boot();
		Do("tap Play");
		// The tap only starts the fade; the scene changes after the one-second wait.
		Assert.True(Find("FaderImage").activeSelf);
		Assert.Equal("Title", Scene);
		Do("wait 1");
		Assert.Equal("Day", Scene);
	}

	[Fact]
	public void PlayLoadsTheFarmOnceTheTutorialIsDone()
	{
		SaveLoadManager.SaveBool(true, "TutorialDone");
		Boot();
		Do("tap Play", "wait 1");
		Assert.Equal("Farm", Scene);
	}
}

public class MainMenuTests : GameTest
{
	void ToMainMenu()
	{
		// This is saved before Boot so that Play goes to Farm, and Escape then leads to MainMenu.
		SaveLoadManager.SaveBool(true, "TutorialDone");
		Boot();
		Do("tap Play", "wait 1", "key Escape", "wait 1");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void SettingsAreSavedOnCloseAndShownAgain()
	{
		ToMainMenu();
		Do("tap OpenSettings");
		Assert.Contains("IDBao: ShowAd", Log);
		Assert.True(Find("Medium").GetComponent<UnityEngine.UI.Toggle>().isOn);
		Do("tap High", "tap Shadows", "tap Sound", "slide Volume 0.25", "tap ShowFPS", "tap CloseSettings");
		// Choosing High and closing stores 3 under GraphicsSettings; turning Sound off pauses the
		// AudioListener.
		Assert.Equal(3, SaveLoadManager.LoadInt("GraphicsSettings"));
		Assert.True(AudioListener.pause);
		Do("tap OpenSettings");
		Assert.True(Find("High").GetComponent<UnityEngine.UI.Toggle>().isOn);
		Assert.False(Find("Medium").GetComponent<UnityEngine.UI.Toggle>().isOn);
		Assert.True(Find("Shadows").GetComponent<UnityEngine.UI.Toggle>().isOn);
		Assert.False(Find("Sound").GetComponent<UnityEngine.UI.Toggle>().isOn);
		Assert.True(Find("ShowFPS").GetComponent<UnityEngine.UI.Toggle>().isOn);
		Assert.Equal(0.25f, Find("Volume").GetComponent<UnityEngine.UI.Slider>().value);
		// The slider's 0.25 is also applied as the listener volume.
		Assert.Equal(0.25f, AudioListener.volume);
	}

	[Fact]
	public void ExitAsksThenQuitsForGood()
	{
		ToMainMenu();
		Do("tap Exit");
		Assert.True(Find("ExitPopup").activeSelf);
		// While the popup shows, PlayFarm is expected not to be found; tapping Stay brings it
		// back.
		Assert.Null(Find("PlayFarm"));
		Do("tap Stay");
		Assert.NotNull(Find("PlayFarm"));
		Do("tap Exit", "tap ExitForGood");
		Assert.True(UnityHost.QuitRequested);
	}

	[Fact]
	public void CreditsOpenAndClose()
	{
		ToMainMenu();
		Do("tap OpenCredits");
		Assert.NotNull(Find("CreditsText"));
		Do("tap CloseCredits");
		Assert.Null(Find("CreditsText"));
	}

	[Fact]
	public void EscapeOnTheMainMenuQuits()
	{
		ToMainMenu();
		Do("key Escape");
		Assert.True(UnityHost.QuitRequested);
	}
}
