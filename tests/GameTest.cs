using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the program, with its own saved preferences and saves, an English
/// culture, and the stand-ins' services as a new phone has them.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string dir = Directory.CreateTempSubdirectory("game-test").FullName;
	readonly TextWriter console = Console.Out;
	readonly CultureInfo culture = CultureInfo.CurrentCulture;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(dir, "prefs.json"));
		Environment.SetEnvironmentVariable("SAVED_GAMES_DIR", Path.Combine(dir, "saves"));
		Console.SetOut(output);
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		AndroidNotificationManager.Instance.Scheduled.Clear();
		GooglePlayConnection.Instance.Disconnect();
		AudioListener.volume = 1f;
		UnityEngine.Random.InitState(7);
		Engine.Reset();
	}

	/// <summary>Starts the program again on the same preferences, as a player relaunching it.</summary>
	protected void Launch()
	{
		Engine.Reset();
		Host.Start();
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Execute(line);
	}

	protected static T Get<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no active object " + name);
		return go.GetComponent<T>();
	}

	protected static bool Shown(string name) => GameObject.Find(name) != null;

	protected static string Txt(string name) => Get<Text>(name).text;

	public void Dispose()
	{
		CultureInfo.CurrentCulture = culture;
		Console.SetOut(console);
		Directory.Delete(dir, true);
	}
}
