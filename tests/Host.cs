using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example host as a player would: its scenes, its commands, the engine's reset.
/// </summary>
static class Host {

	/// <summary>
	/// Resets the engine, builds the garage and stores the given prefs ("key=value") before its first frame.
	/// </summary>
	public static void Start(params string[] prefs) {
		Program.Start();
		foreach (string pref in prefs) PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
	}

	/// <summary>
	/// As Start, with levels 1 and 2 bought, then loads the scene.
	/// </summary>
	public static void Level(string scene, params string[] prefs) {
		Start(prefs);
		PlayerPrefs.SetInt("LevelReached", 2);
		Do("load " + scene);
	}

	public static void Do(params string[] commands) {
		foreach (string command in commands) Program.Command(command);
	}

	public static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }

	public static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }

	public static int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }

	public static bool Recorded(string line) { return Engine.records.Contains(line); }
}
