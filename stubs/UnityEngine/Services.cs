// Stand-in for the Unity engine (UnityEngine): time, input, screen, application, quality settings, player
// prefs, the achievements service and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Space, Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// Holds what the host sets: axes stay held, a key is down for one frame and held until it is released,
	/// then up for one frame; a touch begins and ends the frame after.
	/// </summary>
	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static HashSet<KeyCode> up = new HashSet<KeyCode>();
		public static List<Touch> touchList = new List<Touch>();

		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return down.Contains(Key(name)); }
		public static bool GetKeyUp(string name) { return up.Contains(Key(name)); }
		public static bool GetKey(string name) { return held.Contains(Key(name)); }

		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		public static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

		internal static void EndFrame() {
			up = new HashSet<KeyCode>();
			down = new HashSet<KeyCode>();
			touchList = touchList.Where(t => t.phase == TouchPhase.Began).Select(t => new Touch { position = t.position, phase = TouchPhase.Ended }).ToList();
		}
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static bool showCursor = true;
	}

	/// <summary>
	/// LoadLevel records the level; the engine replaces the scene at the end of the frame.
	/// </summary>
	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName = "";

		public static void LoadLevel(string name) {
			Engine.Record("load " + name);
			Engine.pendingLevel = name;
		}

		public static void Quit() { Engine.Record("quit"); }

		public static void OpenURL(string url) { Engine.Record("url " + url); }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings {
		public static QualityLevel currentLevel = QualityLevel.Fantastic;
	}

	/// <summary>
	/// Kept in memory; loaded from and saved to the file named by PLAYERPREFS when it is set (key=value lines).
	/// </summary>
	public static class PlayerPrefs {
		public static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS"); } }

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
			if (!string.IsNullOrEmpty(path)) File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}

		internal static void Load() {
			values.Clear();
			if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				int split = line.LastIndexOf('=');
				int value;
				if (split > 0 && int.TryParse(line.Substring(split + 1), out value)) values[line.Substring(0, split)] = value;
			}
		}
	}

	/// <summary>
	/// The achievements service: records the progress per id and answers true.
	/// </summary>
	public static class Social {
		public static Dictionary<string, double> progress = new Dictionary<string, double>();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Social.progress[achievementID] = progress;
			Engine.Record("achievement " + achievementID + " " + progress);
			callback(true);
		}
	}

	public static class Debug {
		public static void Log(object message) { Engine.Record("log " + message); }
	}
}
