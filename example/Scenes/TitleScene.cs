using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>Build index 0: the title with Play, the fader and the Loading screen.</summary>
public static class TitleScene
{
	public static void Build()
	{
		GameObject setup = Kit.Obj("Setup");
		setup.AddComponent<FrameRates>();
		setup.AddComponent<NormalTimeScale>();
		setup.AddComponent<EventSystem>();
		Kit.Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();

		GameObject canvas = Kit.Obj("Canvas");
		FirstPlayMainMenu menu = canvas.AddComponent<FirstPlayMainMenu>();
		menu.fader = Kit.Fader(canvas);
		menu.Loading = Kit.Hidden("Loading", canvas);
		Kit.Label("Title", canvas, "Farm defence");
		Kit.Btn("Play", canvas, menu.PlayPressed);
	}
}
