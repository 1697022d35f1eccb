using UnityEngine;

/// <summary>Build index 0: the title with Play, the fader and the Loading screen.</summary>
public static class TitleScene
{
	public static void Build()
	{
		Kit.MenuSetup();
		Kit.Obj("FrameRates").AddComponent<FrameRates>();

		GameObject canvas = Kit.Obj("Canvas");
		FirstPlayMainMenu menu = canvas.AddComponent<FirstPlayMainMenu>();
		menu.fader = Kit.Fader(canvas);
		menu.Loading = Kit.Hidden("Loading", canvas);
		Kit.Label("Title", canvas, "Farm defence");
		Kit.Btn("Play", canvas, menu.PlayPressed);
	}
}
