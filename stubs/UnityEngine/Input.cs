// A stand-in for the Unity engine: the input, clock, screen, levels and GUI that the host drives.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Escape, R, LeftControl }

	public static class Input {
		// set by the host for one frame
		public static KeyCode? keyDown;
		public static bool mouseDown;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static float GetAxis(string name) {
			float value;
			return axes.TryGetValue(name, out value) ? value : 0;
		}
	}

	public static class Time {
		public const float deltaTime = 0.02f;
	}

	public static class Screen {
		public const int width = 800;
		public const int height = 600;
	}

	public static class Application {
		// read by the host at the end of the frame
		public static string levelToLoad;
		public static bool quit;

		public static void LoadLevel(string name) { levelToLoad = name; }
		public static void Quit() { quit = true; }
	}

	public static class GUI {
		// what this frame's GUI shows
		public static readonly List<string> lines = new List<string>();

		public static void Label(Rect position, string text) {
			lines.Add("label: " + text);
		}

		// true when this frame's click lies inside position; GUI y counts from the top of the screen
		public static bool Button(Rect position, string text) {
			lines.Add("button: " + text);
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.GetMouseButtonDown(0) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}
}
