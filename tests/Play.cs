using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game in-process as a new process would, and plays typed commands through the
/// host, returning what the game printed.</summary>
static class Play
{
	static StringWriter output;
	static string prefs;

	/// <summary>A fresh start at scene 0; the saved prefs stay from the last start when keepPrefs.</summary>
	internal static string Start(string lang = "en_US.UTF-8", bool keepPrefs = false)
	{
		if (!keepPrefs || prefs == null)
			prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Environment.SetEnvironmentVariable("LANG", lang);
		foreach (var singleton in new[] { typeof(GameManager), typeof(AdsHandler), typeof(BgSoundController) })
			singleton.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		output = new StringWriter();
		Console.SetOut(output);
		Host.Boot();
		return Said();
	}

	/// <summary>A fresh start, then the given scene loaded at the end of the next frame.</summary>
	internal static void Enter(int level)
	{
		Start();
		Do("wait 0.1");
		Application.LoadLevel(level);
	}

	internal static string Do(params string[] commands)
	{
		foreach (var command in commands)
			Host.Command(command);
		return Said();
	}

	/// <summary>Holds the Escape key down for that long, as a finger does.</summary>
	internal static string HoldEscape(string seconds)
	{
		Input.Press(KeyCode.Escape);
		string said = Do("wait " + seconds);
		Input.held.Clear();
		return said;
	}

	static string Said()
	{
		string said = output.ToString();
		output.GetStringBuilder().Clear();
		return said;
	}

	internal static GameObject Named(string name) { return Engine.objects.Find(o => o.name == name); }

	internal static string Sprite(string name) { return Named(name).GetComponent<tk2dSprite>().spriteName; }

	internal static int Count(string text, string part) { return text.Split(part).Length - 1; }
}
