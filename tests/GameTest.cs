using System;
using System.IO;
using UnityEngine;

/// <summary>Each test starts on a fresh stand-in and an empty save folder, and plays through the example's commands.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string Save = Path.Combine(Path.GetTempPath(), "farm-test-" + Guid.NewGuid().ToString("N"));

	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(log);
		UnityHost.Reset();
		Directory.CreateDirectory(Save);
		UnityHost.SaveFolder = Save;
	}

	/// <summary>Starts the game on this test's save, as `dotnet run --project example --save DIR --seed 1` does.</summary>
	protected void Boot() => Game.Boot(Save, 1);

	/// <summary>Types the player's commands, one a line.</summary>
	protected void Do(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
	}

	/// <summary>Plays from the title to the given day (1 to 5) as the player does: the farm, day select with
	/// the days before it starred, that day chosen, the one-time offer refused if one comes.</summary>
	protected void ToDay(int day)
	{
		SaveLoadManager.SaveBool(true, "TutorialDone");
		for (int d = 1; d < day; d++) if (!SaveLoadManager.Exists(d + "DayStars")) SaveLoadManager.SaveInt(1, d + "DayStars");
		Boot();
		Do("tap Play", "wait 1");
		FarmToDay(day);
	}

	/// <summary>From the farm to the given day through day select, the one-time offer refused if one comes.</summary>
	protected void FarmToDay(int day)
	{
		Do("tap ToDaySelect", "wait 1", "tap Day" + day, "tap GoToDay", "wait 0.5");
		if (Find("OfferNoThanks") != null) Do("tap OfferNoThanks");
		Do("wait 1.5");
		Xunit.Assert.Equal("Day", Scene);
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

	/// <summary>What the scripts logged so far.</summary>
	protected string Log => log.ToString();

	/// <summary>A script that threw fails the test, though the stand-in, like Unity, logs it and goes on.</summary>
	public void Dispose()
	{
		UnityHost.Reset();
		Console.SetOut(console);
		Directory.Delete(Save, true);
		Xunit.Assert.DoesNotContain("Exception: ", Log);
	}
}
