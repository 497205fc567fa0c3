//A game played through the host as a player would, with its own PlayerPrefs file and output.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	public readonly StringWriter Output = new StringWriter();
	public readonly Host Host;
	readonly string prefs = Path.GetTempFileName();

	public Play(int level, Action setUp = null)
	{
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Host = new Host(Output);
		if (setUp != null) {
			setUp();
		}
		Host.Load(level);
	}

	//A story level, played in the given language from the intro's start.
	public static Play Story(int level, string lang = "en")
	{
		return new Play(level, () => {
			PlayerPrefs.SetString("lang", lang);
			IntroCutscene.pipescore = 1337;
			IntroCutscene.died = false;
		});
	}

	public string Log { get { return Output.ToString(); } }

	public DialogBox Box { get { return this["Init"].GetComponent<DialogBox>(); } }

	//Waits for each line to be typed out, then taps the box for the next one.
	public void Lines(int count)
	{
		for (int i = 0; i < count; i++) {
			Until(() => GUI.lastFrame.Any(d => d.kind == "Button" && d.text == "➥"), 90);
			Run("wait 3", "tap ➥", "wait 0.1");
		}
	}

	public GameObject this[string name] { get { return Host.Find(name); } }

	//The line of `show` for the named object, or null when the screen doesn't show it.
	public string Seen(string name)
	{
		int start = Log.Length;
		Run("show");
		return Log.Substring(start).Split('\n').FirstOrDefault(l => l.StartsWith("[see] " + name + " ("));
	}

	public void Run(params string[] commands)
	{
		foreach (string c in commands) {
			Host.Run(c);
		}
	}

	//Checks the story's progress, then that the closing fade of the given seconds loads the level
	//select.
	public void EndsStory(int progress, float fade = 10)
	{
		Assert.Equal(progress, PlayerPrefs.GetInt("storyProgress"));
		Run("wait " + (fade + 0.1f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.Contains("[level] 1", Log);
	}

	//Runs frames until the condition holds, for at most the given seconds of frames.
	public void Until(Func<bool> condition, float seconds = 30)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) {
			Host.Frame();
		}
		Assert.True(condition(), "timed out");
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}
}
