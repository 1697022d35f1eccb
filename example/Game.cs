using System.IO;
using UnityEngine;

/// <summary>Registers the six scenes as Unity's build settings list them and starts the game.</summary>
public static class Game
{
	public static void Boot(string save, int? seed)
	{
		UnityHost.Reset();
		UnityHost.SaveFolder = save ?? Path.Combine(Path.GetTempPath(), "farm-save");
		Directory.CreateDirectory(UnityHost.SaveFolder);
		if (seed.HasValue) Random.InitState(seed.Value);
		UnityHost.RegisterScene(0, "Title", TitleScene.Build);
		UnityHost.RegisterScene(1, "Farm", FarmScene.Build);
		UnityHost.RegisterScene(2, "MainMenu", MainMenuScene.Build);
		UnityHost.RegisterScene(3, "DaySelect", DaySelectScene.Build);
		UnityHost.RegisterScene(4, "Day", DayScene.Build);
		UnityHost.RegisterScene(5, "DanceFloor", DanceFloorScene.Build);
		// The publisher's SDK objects live once, through every load.
		GameObject sdk = new GameObject("SDK");
		sdk.AddComponent<IDBao>();
		sdk.AddComponent<UIGame>();
		Object.DontDestroyOnLoad(sdk);
		UnityHost.LoadFirstScene();
	}
}
