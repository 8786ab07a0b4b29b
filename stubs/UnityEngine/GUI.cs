// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI that records what is drawn each frame and
// answers a pending tap, GUI skins and fonts, and GUITexture's hit test.
using System.Collections.Generic;

namespace UnityEngine {

	public class Font : Object { }

	public class GUIStyle {
		public Font font;
	}

	public class GUISkin : Object {
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public class GUIRecord {
		public string kind, text;
		public Rect rect;
		public Color color;
	}

	public class GUI {
		static GUISkin defaultSkin = new GUISkin();
		static GUISkin current = defaultSkin;

		public static Color color = Color.white;
		public static List<GUIRecord> drawn = new List<GUIRecord>();
		public static Vector2? tap;

		/// <summary>
		/// Setting null brings back the default skin, as in Unity.
		/// </summary>
		public static GUISkin skin { get { return current; } set { current = value ?? defaultSkin; } }

		internal static void Clear() {
			drawn.Clear();
			color = Color.white;
		}

		static void Draw(string kind, Rect rect, string text) {
			drawn.Add(new GUIRecord { kind = kind, rect = rect, text = text, color = color });
		}

		/// <summary>
		/// The first control under the pending tap takes it.
		/// </summary>
		static bool Take(Rect rect) {
			if (tap == null || !rect.Contains(tap.Value)) return false;
			tap = null;
			return true;
		}

		public static void Box(Rect position, string text) { Draw("Box", position, text); }

		public static void Label(Rect position, string text) { Draw("Label", position, text); }

		public static bool Button(Rect position, string text) {
			Draw("Button", position, text);
			return Take(position);
		}

		public static int Toolbar(Rect position, int selected, string[] texts) {
			Draw("Toolbar", position, texts[selected]);
			Vector2? point = tap;
			return Take(position) ? (int)((point.Value.x - position.x) / (position.width / texts.Length)) : selected;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			Draw("HorizontalSlider", position, value.ToString());
			Vector2? point = tap;
			return Take(position) ? leftValue + (point.Value.x - position.x) / position.width * (rightValue - leftValue) : value;
		}
	}

	public class GUITexture : Component {
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y)); }
	}
}
