//A game played through the host as a player would, with its own PlayerPrefs file and output.
using System;
using System.IO;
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

	public string Log { get { return Output.ToString(); } }

	public GameObject this[string name] { get { return Host.Find(name); } }

	public void Run(params string[] commands)
	{
		foreach (string c in commands) {
			Host.Run(c);
		}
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
