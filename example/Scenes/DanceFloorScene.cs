/*
 * Builds the dance floor scene in code. It makes six lamps, one looping dance object for each name
 * in DaySelectScene.Dances, and a canvas holding the level loader, the DanceFloorManager that is
 * handed all of them, and a hidden help panel. Every lamp starts disabled and every dance
 * inactive.
 */
using UnityEngine;

/// <summary>Build index 5, `DanceFloor`: the unlocked dances, one at a time, under six turning lights.</summary>
public static class DanceFloorScene
{
	public static void Build()
	{
		Kit.MenuSetup();

		// The lights wait, off, for the first dance.
		GameObject floor = Kit.Obj("Floor");
		LempuRotate[] lamps = new LempuRotate[6];
		for (int i = 0; i < 6; i++)
		{
			lamps[i] = Kit.Obj("Lamp" + (i + 1), floor).AddComponent<LempuRotate>();
			// Each lamp turns between -30 and 30 degrees on both axes.
			lamps[i].minRotateX = lamps[i].minRotateY = -30;
			lamps[i].maxRotateX = lamps[i].maxRotateY = 30;
			lamps[i].enabled = false;
		}
		// Sized from the same name list cloned below, so dances[i] matches dancesname[i].
		GameObject[] dances = new GameObject[DaySelectScene.Dances.Length];
		for (int i = 0; i < dances.Length; i++)
		{
			dances[i] = Kit.Obj("Dance" + i, floor);
			Animation a = Kit.Anim(dances[i], "Dance", 2f);
			// Makes the Dance state the default clip and loops it, so a dance object plays its
			// clip as soon as it is switched on.
			a.clip = a["Dance"].clip;
			a["Dance"].wrapMode = WrapMode.Loop;
			dances[i].SetActive(false);
		}

		GameObject canvas = Kit.Obj("Canvas");
		// Escape goes back where the floor was entered from: day select.
		LoadLevel load = canvas.AddComponent<LoadLevel>();
		load.danceFloorLevel = true;
		load.SelectedLevel = 3;
		load.fader = Kit.Fader(canvas);
		load.Loading = Kit.Hidden("Loading", canvas);
		DanceFloorManager manager = canvas.AddComponent<DanceFloorManager>();
		manager.loadLevel = load;
		manager.dances = dances;
		// The clone gives the manager its own array; changing it leaves DaySelectScene.Dances as
		// it is.
		manager.dancesname = (string[])DaySelectScene.Dances.Clone();
		manager.lempa1 = lamps[0]; manager.lempa2 = lamps[1]; manager.lempa3 = lamps[2];
		manager.lempa4 = lamps[3]; manager.lempa5 = lamps[4]; manager.lempa6 = lamps[5];
		manager.danceName = Kit.Label("DanceName", canvas);
		manager.count = Kit.Label("DanceCount", canvas);
		manager.danceFwd = Kit.Btn("NextDance", canvas, manager.NextDance);
		manager.danceBck = Kit.Btn("PreviousDance", canvas, manager.PreviousDance);

		DanceFloorExplenation help = canvas.AddComponent<DanceFloorExplenation>();
		help.explanation = Kit.Obj("DanceFloorExplanation", canvas);
		Kit.Label("DanceFloorExplanationText", help.explanation, "Tap the arrows to see every dance you unlocked");
		Kit.Btn("CloseExplanation", help.explanation, () => help.explanation.SetActive(false));
		// The panel is built and then hidden; its close button only deactivates it again.
		help.explanation.SetActive(false);
	}
}
