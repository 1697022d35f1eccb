using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>What a scene's inspector would hold, made in code: objects, blank UI and wiring.</summary>
public static class Kit
{
	public static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>What every menu scene starts with: NormalTimeScale and the EventSystem, and the main camera (returned).</summary>
	public static GameObject MenuSetup()
	{
		GameObject setup = Obj("Setup");
		setup.AddComponent<NormalTimeScale>();
		setup.AddComponent<EventSystem>();
		GameObject cam = Obj("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		return cam;
	}

	public static GameObject Hidden(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	public static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static Image Picture(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<Image>();
	}

	public static Button Btn(string name, GameObject parent, UnityAction onClick)
	{
		Button b = Obj(name, parent).AddComponent<Button>();
		b.onClick.AddListener(onClick);
		return b;
	}

	public static Toggle Tog(string name, GameObject parent, UnityAction<bool> onChange = null)
	{
		Toggle t = Obj(name, parent).AddComponent<Toggle>();
		if (onChange != null) t.onValueChanged.AddListener(onChange);
		return t;
	}

	public static Slider Sld(string name, GameObject parent, UnityAction<float> onChange = null)
	{
		Slider s = Obj(name, parent).AddComponent<Slider>();
		if (onChange != null) s.onValueChanged.AddListener(onChange);
		return s;
	}

	/// <summary>Toggles of which one is on at a time, as a ToggleGroup keeps them.</summary>
	public static void Group(params Toggle[] toggles)
	{
		foreach (Toggle t in toggles)
		{
			Toggle self = t;
			t.onValueChanged.AddListener(on =>
			{
				if (!on) return;
				foreach (Toggle other in toggles) if (other != self) other.isOn = false;
			});
		}
	}

	/// <summary>A menu canvas: LoadLevel (Escape to scene, LoadSceneSelected to selected) with its fader and
	/// Loading screen, UISFX with its clips and the teeth and fangs counters.</summary>
	public static LoadLevel MenuCanvas(GameObject canvas, int scene, int selected, int clips)
	{
		LoadLevel load = canvas.AddComponent<LoadLevel>();
		load.Scene = scene;
		load.SelectedLevel = selected;
		load.fader = Fader(canvas);
		load.Loading = Hidden("Loading", canvas);
		UISFX sfx = canvas.AddComponent<UISFX>();
		sfx.audioSource = canvas.AddComponent<AudioSource>();
		sfx.clips = Clips(clips);
		DisplayMoney display = canvas.AddComponent<DisplayMoney>();
		display.teeth = Label("Teeth", canvas, "0");
		display.fangs = Label("Fangs", canvas, "0");
		return load;
	}

	/// <summary>A full-screen black image that fades, hidden until a load asks for it.</summary>
	public static Fader2 Fader(GameObject canvas)
	{
		Fader2 fader = Obj("Fader", canvas).AddComponent<Fader2>();
		fader.Fader = Picture("FaderImage", fader.gameObject);
		fader.Fader.color = new Color(0, 0, 0, 0);
		fader.Fader.gameObject.SetActive(false);
		return fader;
	}

	public static Animation Anim(GameObject go, string clip, float length)
	{
		Animation a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		a.AddClip(new AnimationClip { length = length }, clip);
		return a;
	}

	public static AudioClip[] Clips(int count, float length = 0.5f)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = AudioClip.Create("clip" + i, (int)(44100 * length), 1, 44100, false);
		return clips;
	}
}
