/*
 * Runs one line of a text script as a player action on the live UI. The first word picks the
 * command, and the later words are object names or numbers. Input goes straight to the found
 * object's Button, Toggle, Slider or EventSystems pointer handlers, and after each input command
 * UnityHost.Frame advances one frame so the reaction takes hold. Drag and up share the static
 * dragged object and dragAt position, so an up on the dragged object ends the drag, and show
 * prints the scene and every object's visible state.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>The player's commands: tap, down, up, drag, slide, key, ads, wait, show.</summary>
public static class Commands
{
	/// <summary>
	/// The object of the last drag, held until Up runs on that same object; only then does Up also
	/// send end-drag and exit and clear the touches.
	/// </summary>
	static GameObject dragged;
	/// <summary>
	/// Position carried by every event Event builds. Drag moves it, and it keeps the last drag's
	/// end until the next drag, so later down and up events report that spot.
	/// </summary>
	static Vector2 dragAt;

	public static void Run(string line)
	{
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops the gaps,
		// so "  drag  Knob 10 -5" gives drag, Knob, 10, -5.
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # do nothing.
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		switch (w[0])
		{
			// wait, show and ads return here and skip the frame step below; wait runs its own
			// seconds of play.
			case "wait": UnityHost.RunSeconds(Number(w[1])); return;
			case "show": Show(); return;
			case "ads": UnityHost.SetAdOutcome(w[1]); return;
			// The key name is matched ignoring case, so "escape" gives KeyCode.Escape; a name that
			// is not a KeyCode makes Enum.Parse throw.
			case "key": UnityHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
			case "tap": Tap(Find(w[1])); break;
			// down sends only pointer-down, at dragAt, with no movement.
			case "down": Pointer<IPointerDownHandler>(Find(w[1]), h => h.OnPointerDown(Event(Vector2.zero))); break;
			case "up": Up(Find(w[1])); break;
			case "drag": Drag(Find(w[1]), new Vector2(Number(w[2]), Number(w[3]))); break;
			case "slide": Slide(Find(w[1]), Number(w[2])); break;
			// An unknown word is printed and runs no frame.
			default: Console.WriteLine("unknown command: " + w[0]); return;
		}
		// One frame after each input command lets handlers react before the next line runs.
		UnityHost.Frame();
	}

	/// <summary>
	/// Invariant culture so "0.5" parses with a dot on any machine locale.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static GameObject Find(string name)
	{
		// GameObject.Find sees only active objects; the null it gives for others makes every
		// action below a no-op.
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object " + name);
		return go;
	}

	static PointerEventData Event(Vector2 delta) => new PointerEventData(EventSystem.current) { position = dragAt, delta = delta };

	static void Pointer<T>(GameObject go, Action<T> call) where T : class
	{
		if (go == null) return;
		// ToList takes the handlers before any is called, so a handler that adds or removes
		// components does not disturb the loop.
		foreach (T handler in go.GetComponents<Component>().OfType<T>().ToList()) call(handler);
	}

	static void Tap(GameObject go)
	{
		if (go == null) return;
		Button button = go.GetComponent<Button>();
		Toggle toggle = go.GetComponent<Toggle>();
		// A Button wins over a Toggle on the same object; a disabled button prints a notice, while
		// a disabled toggle with no button is silently skipped.
		if (button != null && button.interactable) button.onClick.Invoke();
		else if (toggle != null && toggle.interactable) toggle.isOn = !toggle.isOn;
		else if (button != null) Console.WriteLine(go.name + " is not interactable");
	}

	static void Slide(GameObject go, float value)
	{
		if (go != null) go.GetComponent<Slider>().value = value;
	}

	/// <summary>
	/// Sends enter, down and begin-drag at the start point, then a single drag step for the whole
	/// offset, and leaves one Moved touch on finger 0 for code that reads touches.
	/// </summary>
	static void Drag(GameObject go, Vector2 by)
	{
		if (go == null) return;
		dragged = go;
		RectTransform rect = go.GetComponent<RectTransform>();
		// Without a RectTransform the drag starts from zero.
		dragAt = rect != null ? (Vector2)rect.position : Vector2.zero;
		Pointer<IPointerEnterHandler>(go, h => h.OnPointerEnter(Event(Vector2.zero)));
		Pointer<IPointerDownHandler>(go, h => h.OnPointerDown(Event(Vector2.zero)));
		Pointer<IBeginDragHandler>(go, h => h.OnBeginDrag(Event(Vector2.zero)));
		// Start (150,150) with offset (10,-5) gives (160,145) for the drag event and the touch.
		dragAt += by;
		Pointer<IDragHandler>(go, h => h.OnDrag(Event(by)));
		UnityHost.SetTouches(new Touch { fingerId = 0, position = dragAt, deltaPosition = by, phase = TouchPhase.Moved });
	}

	static void Up(GameObject go)
	{
		if (go == null) return;
		// End-drag comes before pointer-up and exit after it, mirroring the order Drag opened
		// them.
		if (go == dragged) Pointer<IEndDragHandler>(go, h => h.OnEndDrag(Event(Vector2.zero)));
		Pointer<IPointerUpHandler>(go, h => h.OnPointerUp(Event(Vector2.zero)));
		if (go == dragged)
		{
			Pointer<IPointerExitHandler>(go, h => h.OnPointerExit(Event(Vector2.zero)));
			UnityHost.SetTouches();
			dragged = null;
		}
	}

	static void Show()
	{
		Console.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			string state = null;
			Text text = go.GetComponent<Text>();
			Toggle toggle = go.GetComponent<Toggle>();
			Slider slider = go.GetComponent<Slider>();
			Button button = go.GetComponent<Button>();
			Image image = go.GetComponent<Image>();
			// Enabled text, toggle state and slider value are alternatives; image colour and
			// button state are appended. A slider at 0.5 prints "slider 0.5", and at 1 it prints
			// "slider 1".
			if (text != null && text.enabled) state = "\"" + text.text + "\"";
			else if (toggle != null) state = toggle.isOn ? "[x]" : "[ ]";
			else if (slider != null) state = "slider " + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
			if (image != null && image.enabled)
			{
				Color32 c = image.color;
				// Color32 channels are bytes 0 to 255, each printed as two hex digits; alpha is
				// left out.
				state = (state == null ? "" : state + " ") + "image #" + c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2");
			}
			if (button != null) state = (state == null ? "" : state + " ") + (button.interactable ? "(button)" : "(button, disabled)");
			// Objects with none of these components print nothing.
			if (state != null) Console.WriteLine("  " + go.name + ": " + state);
		}
	}
}
