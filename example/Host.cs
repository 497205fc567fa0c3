/*
 * The host: it plays the engine's part that the scripts don't. It starts the engine anew,
 * registers a builder for each level, runs frames at 60 a second and feeds them the player's input
 * from typed commands (tap, hold, release, wait, key, send, turn, show, quit), and shows the
 * player what the screen holds.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public partial class Host
{
	/// <summary>
	/// Kept across commands and changed only by Aim, so a later tap or hold reuses the last aim. It
	/// starts at the screen's centre.
	/// </summary>
	Vector2 pointer = new Vector2(Screen.width / 2, Screen.height / 2);
	/// <summary>
	/// Set by Hold after its press frame and cleared by Release before its release frame. While it
	/// is set, every frame reports the pointer as held, including the frames that Wait runs.
	/// </summary>
	bool holding;

	/// <summary>
	/// Resets the engine, then registers builders for levels 0 to 11. Load looks levels up by these
	/// numbers.
	/// </summary>
	public Host(TextWriter output)
	{
		Engine.Reset();
		Engine.Out = output;
		Engine.Levels.Clear();
		Engine.Levels[0] = BuildTitle;
		Engine.Levels[1] = BuildLevelSelect;
		Engine.Levels[2] = BuildIntro;
		Engine.Levels[3] = BuildStory1;
		Engine.Levels[4] = BuildStory2;
		Engine.Levels[5] = BuildStory3;
		Engine.Levels[6] = BuildStory4;
		Engine.Levels[7] = BuildStory5;
		Engine.Levels[8] = BuildStory6;
		Engine.Levels[9] = BuildStory7;
		Engine.Levels[10] = BuildCredits;
		Engine.Levels[11] = BuildStats;
	}

	/// <summary>
	/// One frame runs straight after loading.
	/// </summary>
	public void Load(int level)
	{
		Engine.LoadLevel(level);
		Frame();
	}

	public void Frame(bool press = false, bool release = false, KeyCode key = KeyCode.None)
	{
		Engine.Frame(pointer, press, holding || press, release, key);
	}

	/// <summary>
	/// Runs frames at 60 a second, rounded. For example, 0.5 runs 30 frames, 0.01 runs 1 (0.6
	/// rounds up) and 0.005 runs none.
	/// </summary>
	public void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++) {
			Frame();
		}
	}

	/// <summary>
	/// A tap spans two frames: a press frame, which also counts as held, then a release frame.
	/// </summary>
	public void Tap(string target)
	{
		Aim(target);
		Frame(press: true);
		Frame(release: true);
	}

	public void Hold(string target)
	{
		Aim(target);
		Frame(press: true);
		holding = true;
	}

	public void Release()
	{
		holding = false;
		Frame(release: true);
	}

	//Points at a screen point "X Y", a button of the last frame by its text or style, or an object
	//through the main camera.
	void Aim(string target)
	{
		// Two numbers, read in invariant culture, form a raw screen point, as in "tap 100 240".
		// Anything else falls through to buttons, then to objects.
		string[] xy = target.Split(' ');
		float x, y;
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			pointer = new Vector2(x, y);
			return;
		}
		GUI.Drawn button = GUI.lastFrame.FirstOrDefault(d => d.kind == "Button" && (d.text == target || d.style == target));
		if (button != null) {
			// GUI rects count y from the top and screen points from the bottom. A rect (10, 20,
			// 100, 40) on a 480-high screen aims at (60, 440).
			pointer = new Vector2(button.rect.x + button.rect.width / 2, Screen.height - button.rect.y - button.rect.height / 2);
			return;
		}
		GameObject o = Engine.Find(target);
		if (o == null || Camera.main == null) {
			// Run catches and logs this exception.
			throw new ArgumentException("nothing to aim at named " + target);
		}
		Vector3 p = Camera.main.WorldToScreenPoint(o.transform.position);
		pointer = new Vector2(p.x, p.y);
	}

	public void Send(string target, string method, string argument = null)
	{
		int number;
		// "send Init Go 3" passes the int 3. A non-numeric argument stays a string, and no
		// argument passes null.
		object value = argument == null ? null : int.TryParse(argument, out number) ? (object)number : argument;
		GameObject o = Engine.Find(target);
		// A name that Find cannot resolve makes this check throw NullReferenceException, which Run
		// also catches.
		if (!o.activeInHierarchy) {
			throw new ArgumentException(target + " is not active");
		}
		o.SendMessage(method, value);
		Frame();
	}

	public void Turn(string target, float degrees)
	{
		// Rotates about the world z axis.
		Engine.Find(target).transform.Rotate(0, 0, degrees, Space.World);
		Frame();
	}

	public void Show()
	{
		foreach (GUI.Drawn d in GUI.lastFrame) {
			Engine.Log("[gui] " + d);
		}
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && o.guiText != null)) {
			Engine.Log("[text] " + o.name + ": " + o.guiText.text);
		}
		Engine.Log("[fade] " + CameraFade.Describe());
		Engine.Log("[screen] " + Screen.orientation);
		Camera main = Camera.main;
		// Lists active, rendered, enabled objects that the main camera sees, with their screen
		// points. Without a main camera, none are listed.
		foreach (GameObject o in Engine.Objects.Where(o => main != null && o.activeInHierarchy && o.renderer != null && o.renderer.enabled && main.Sees(o.transform.position))) {
			Vector3 p = main.WorldToScreenPoint(o.transform.position);
			Engine.Log("[see] " + o.name + " " + new Vector2(p.x, p.y) + (o.renderer.material != null ? " " + o.renderer.material.Describe() : string.Empty));
		}
	}

	public void Quit()
	{
		PlayerPrefs.Save();
	}

	public GameObject Find(string name)
	{
		return Engine.Find(name);
	}

	//Runs one command; false once the game has ended.
	public bool Run(string line)
	{
		// Splits the line into the command and the untouched rest, so "tap Play Game" aims at
		// "Play Game". A blank line gives no words and reaches the empty case.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1] : string.Empty;
		try {
			switch (words.Length > 0 ? words[0] : string.Empty) {
			case "tap":
				Tap(rest);
				break;
			case "hold":
				Hold(rest);
				break;
			case "release":
				Release();
				break;
			case "wait":
				Wait(float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "key":
				// Enum.Parse is case-sensitive here, so an unknown key name throws
				// ArgumentException, which is logged below.
				Frame(key: (KeyCode)Enum.Parse(typeof(KeyCode), rest));
				break;
			case "send":
				string[] parts = rest.Split(' ');
				// Fewer than two words raise IndexOutOfRangeException, which is logged below.
				Send(parts[0], parts[1], parts.Length > 2 ? parts[2] : null);
				break;
			case "turn":
				string[] turn = rest.Split(' ');
				Turn(turn[0], float.Parse(turn[1], CultureInfo.InvariantCulture));
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			case "":
				break;
			default:
				Engine.Log("unknown command: " + line);
				break;
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException) {
			Engine.Log("cannot " + line + ": " + e.Message);
		}
		// Returns false once Engine.quit is set.
		return !Engine.quit;
	}
}
