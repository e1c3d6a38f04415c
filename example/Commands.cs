/*
 * Turns one typed line into one input to the running scene, the way a player or the inspector
 * would give it, and then moves time on. The line is split into words and echoed, and the first
 * word picks the action: a click, drag, Escape press, touch, focus change, car move, speed, wait
 * or a tool tick. Most actions end with one host frame of 1/30 s. "wait" runs the host for a given
 * time instead, and "show" prints the screen without moving time. Buttons, tools and printed
 * widgets are all found by searching Host.Objects. Numbers are read in the invariant culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The typed input: each command acts as a player or the inspector would, then the host runs one frame.
/// </summary>
public static class Commands
{
	/// <summary>
	/// The step each acting command advances: 1/30 s, about 0.0333 s.
	/// </summary>
	const float frame = 1f / 30;

	/// <summary>Runs one command line; false once the run should end.</summary>
	public static bool Execute(string line)
	{
		// Runs of spaces count as one break, so "drag  knob 5 0" gives four words.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
		{
			// A blank line is not echoed, runs no frame and keeps the run going.
			return true;
		}
		Host.Out.WriteLine("> " + line.Trim());
		// The player car only exists in the game scene. Checking here, before the switch, lets the
		// move and speed cases use PlayerCarController.instance without a null test.
		if ((w[0] == "move" || w[0] == "speed") && PlayerCarController.instance == null)
		{
			Host.Out.WriteLine("no car in this scene");
			return true;
		}
		switch (w[0])
		{
			case "click":
				// Calls the listener's onClick with the button's own object, as a tap would. If
				// the button is missing or has no handler, nothing is called, but the frame below
				// still runs.
				UIEventListener click = Button(w[1]);
				if (click != null && click.onClick != null)
				{
					click.onClick(click.gameObject);
				}
				break;
			case "drag":
				UIEventListener drag = Button(w[1]);
				if (drag != null && drag.onDrag != null)
				{
					// Words 2 and 3 are the drag delta, x then y, so "drag knob 5 -3" passes (5,
					// -3).
					drag.onDrag(drag.gameObject, new Vector2(F(w[2]), F(w[3])));
				}
				break;
			case "key":
				// Always presses Escape; any words after "key" are ignored.
				Host.PressKey(KeyCode.Escape);
				break;
			case "touch":
				Host.Touch(new Vector2(F(w[1]), F(w[2])));
				break;
			case "wait":
				// Returns at once, so no extra single frame follows the wait.
				Host.Run(F(w[1]));
				return !Host.Quit;
			case "focus":
				Host.Focus(w[1] == "on");
				break;
			case "move":
				// Only x and z change; the car keeps its height, so "move 10 40" puts it at (10,
				// y, 40).
				Transform car = PlayerCarController.instance.m_transform;
				car.position = new Vector3(F(w[1]), car.position.y, F(w[2]));
				break;
			case "speed":
				PlayerCarController.instance.currentSpeed = F(w[1]);
				break;
			case "tick":
				// Takes the first object named w[1] that has a MonoBehaviour with a public runFlag
				// field. Setting that field to true is how an editor tool is started. LINQ's First
				// throws if no such component exists.
				MonoBehaviour tool = Host.Objects.Where(o => o.name == w[1]).SelectMany(o => o.GetComponents<MonoBehaviour>())
					.First(m => m.GetType().GetField("runFlag") != null);
				tool.GetType().GetField("runFlag").SetValue(tool, true);
				break;
			case "show":
				Show();
				return true;
			case "quit":
				return false;
			default:
				Host.Out.WriteLine("unknown command: " + w[0]);
				return true;
		}
		// Every case that breaks out of the switch gets exactly one frame, and the run goes on
		// unless that frame asked the host to quit.
		Host.Frame(frame);
		return !Host.Quit;
	}

	static float F(string s)
	{
		// The invariant culture means "0.5" always parses with a dot, whatever the machine's
		// locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>The active button NAME, or PARENT/NAME where two share a name.</summary>
	static UIEventListener Button(string path)
	{
		// "okbtn" matches by name alone. "one/delete1" also needs the parent to be named "one".
		// With three or more parts, only the first and the last are checked.
		string[] p = path.Split('/');
		// Only objects active in the hierarchy count, and the first in Host.Objects order that
		// holds a UIEventListener wins.
		UIEventListener b = Host.Objects.Where(o => o.activeInHierarchy && o.name == p[p.Length - 1]
			&& (p.Length == 1 || (o.transform.parent != null && o.transform.parent.name == p[0])))
			.Select(o => o.GetComponent<UIEventListener>()).FirstOrDefault(l => l != null);
		if (b == null)
		{
			// The note is printed and null is returned, so callers skip the action.
			Host.Out.WriteLine("no active button " + path);
		}
		return b;
	}

	/// <summary>Prints the screen: the active labels and sprites, the menu's state and, in the game, the guide's.</summary>
	public static void Show()
	{
		foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy).ToList())
		{
			UILabel l = o.GetComponent<UILabel>();
			// A label is printed only if it is enabled and has text. Newlines become spaces so
			// each label stays on one output line.
			if (l != null && l.enabled && !string.IsNullOrEmpty(l.text))
			{
				Host.Out.WriteLine("label " + Path(o) + ": " + l.text.Replace("\n", " "));
			}
			UISprite s = o.GetComponent<UISprite>();
			// A sprite is printed if it has a name or is not fully filled. For example, an unnamed
			// bar at fill 0.4 prints as "fill 0.40".
			if (s != null && s.enabled && (!string.IsNullOrEmpty(s.spriteName) || s.fillAmount != 1))
			{
				Host.Out.WriteLine("sprite " + Path(o) + ": " + s.spriteName + " fill " + s.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			}
		}
		if (ModeUIcontroller.instance != null)
		{
			Host.Out.WriteLine("curmainuistate " + ModeUIcontroller.instance.curmainuistate);
		}
		// The guide line also reads the PlayerCarState, MinimapController and PlayerCarController
		// instances, so it is only printed in the game scene where the guide exists.
		if (GuideModeController.instance != null)
		{
			GuideModeController g = GuideModeController.instance;
			Host.Out.WriteLine("guide state " + PlayerCarState.instance.CurrentState + ", to pickup " + g.getdisPlayerToStart().ToString("0.0", CultureInfo.InvariantCulture)
				+ ", to destination " + g.getdisPlayerToEnd().ToString("0.0", CultureInfo.InvariantCulture) + ", crashes " + g.CrashPersonNum
				+ ", time stopped " + g.timestop + ", path points " + MinimapController.instance.path.Count);
			Vector3 car = PlayerCarController.instance.m_transform.position;
			Host.Out.WriteLine("car at " + car.x.ToString("0.0", CultureInfo.InvariantCulture) + " " + car.z.ToString("0.0", CultureInfo.InvariantCulture)
				+ ", in-car view " + PlayerCarController.instance.isincar + ", device " + GlobalInf.CurrentQuality + " (LOD " + Shader.globalMaximumLOD
				+ ", anti-aliasing " + QualitySettings.antiAliasing + ")");
		}
	}

	static string Path(GameObject o)
	{
		// Prints the same PARENT/NAME form that Button accepts, so a printed name can be typed
		// back into click.
		return o.transform.parent != null ? o.transform.parent.name + "/" + o.name : o.name;
	}
}
