using System;
using System.IO;
using UnityEngine;

/// <summary>Each test starts on a fresh stand-in and an empty save folder, and plays through the example's commands.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string Save = Path.Combine(Path.GetTempPath(), "farm-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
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

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

	public void Dispose()
	{
		UnityHost.Reset();
		Directory.Delete(Save, true);
	}
}
