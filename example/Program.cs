using System;
using UnityEngine;

/// <summary>
/// The host's part: builds the scenes, loads scene 0 and reads the player's commands, one a line.
/// dotnet run --project example [--save DIR] [--seed N]
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string save = null;
		int? seed = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--save") save = args[i + 1];
			else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
		}
		Game.Boot(save, seed);
		string line;
		while (!UnityHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Commands.Run(line);
		}
		UnityHost.Shutdown();
	}
}
