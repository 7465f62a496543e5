// The host's part, played in code: registers a builder for each scene, loads one, and turns typed
// commands into input and frames.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Start(string scene, bool mobile, string prefsFile)
	{
		Engine.Reset();
		Application.isMobilePlatform = mobile;
		PlayerPrefs.Reset(prefsFile);
		// Scenes are registered before the first LoadScene names one.
		Scenes.Register();
		// Menu builds the persistent objects itself; any other starting scene gets them by loading
		// Boot first.
		if (scene != "Menu") Engine.LoadScene("Boot");
		Engine.LoadScene(scene);
		// The first frame, as the engine runs it before anything is on the screen.
		Engine.Frame();
	}

	/// <summary>
	/// The invariant culture makes 0.5 parse the same way under any locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Runs one command; false on "quit".
	public static bool Run(string line, TextWriter output)
	{
		// Spaces and tabs split the words, and runs of them count as one; a blank line does
		// nothing and keeps the loop going.
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		switch (w[0])
		{
			case "tap":
				// Only an active object that has a GUITexture matches, and the first such object
				// by name is taken. The tap presses at its rect centre and runs a frame, then
				// releases and runs another, so one frame has the button held and the next has it
				// released. Next, at inset (430, 150, 40, 40), is pressed at (450, 170).
				GameObject target = Engine.Objects.FirstOrDefault(o => o.name == w[1] && o.activeInHierarchy && o.GetComponent<GUITexture>() != null);
				if (target == null) { output.WriteLine("no " + w[1]); break; }
				Rect r = target.GetComponent<GUITexture>().GetScreenRect();
				Press(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0), true);
				Engine.Frame();
				Input.mouseButton = false;
				Engine.Frame();
				break;
			// The down and drag commands do the same thing: move the pointer with the button held,
			// then run one frame.
			case "down": Press(new Vector3(F(w[1]), F(w[2]), 0), true); Engine.Frame(); break;
			case "drag": Press(new Vector3(F(w[1]), F(w[2]), 0), true); Engine.Frame(); break;
			case "up": Press(new Vector3(F(w[1]), F(w[2]), 0), false); Engine.Frame(); break;
			case "touch":
				// The phase name is matched ignoring case; finger 0's earlier touch is replaced,
				// so there is never more than one of it.
				var phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true);
				Input.touches.RemoveAll(t => t.fingerId == 0);
				Input.touches.Add(new Touch { fingerId = 0, position = new Vector2(F(w[1]), F(w[2])), phase = phase });
				Engine.Frame();
				break;
			// The axis and tilt commands run no frame; the value takes effect at the next command
			// that does.
			case "axis": Input.axes[w[1]] = F(w[2]); break;
			case "tilt": Input.acceleration = new Vector3(F(w[1]), 0, 0); break;
			case "button": Input.buttonsUp.Add(w[1]); Engine.Frame(); break;
			case "wait": Engine.Frames(int.Parse(w[1])); break;
			case "show": Show(output); break;
			case "quit": return false;
			default: output.WriteLine("unknown command " + w[0]); break;
		}
		return true;
	}

	static void Press(Vector3 point, bool down)
	{
		Input.mousePosition = point;
		Input.mouseButton = down;
	}

	// The scene's name, then each visible GUI texture and text that is on the screen, nearest last.
	public static void Show(TextWriter output)
	{
		output.WriteLine("scene " + Application.loadedLevelName);
		// ToList fixes the list of objects before any line is written.
		foreach (GameObject g in Engine.Objects.Where(o => o.activeInHierarchy).OrderBy(o => o.transform.position.z).ToList())
		{
			var t = g.GetComponent<GUITexture>();
			if (t != null && t.enabled && t.texture != null && OnScreen(t.GetScreenRect()))
				output.WriteLine("  texture " + g.name + ": " + t.texture.name);
			var text = g.GetComponent<GUIText>();
			Vector3 p = g.transform.position;
			// A text counts as on screen by its anchor point alone: viewport position times screen
			// size, plus the pixel offset, taken as a 1 x 1 rect.
			if (text != null && text.enabled && text.text != "" && OnScreen(new Rect(p.x * Screen.width + text.pixelOffset.x, p.y * Screen.height + text.pixelOffset.y, 1, 1)))
				output.WriteLine("  text " + g.name + ": " + text.text.Replace("\n", " "));
		}
	}

	/// <summary>
	/// The overlap tests are strict, so a rect ending exactly at x 0 counts as off screen.
	/// </summary>
	static bool OnScreen(Rect r) { return r.xMax > 0 && r.xMin < Screen.width && r.yMax > 0 && r.yMin < Screen.height; }
}
