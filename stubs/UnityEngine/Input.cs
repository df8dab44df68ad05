// Stand-in for the Unity engine's input, time, screen and application: the host sets the input each frame,
// and what the phone would do (load a level, quit, open a store page) is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static List<Touch> touches = new List<Touch>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>
		/// Only Horizontal is read, as -1, 0 or 1 from the arrow keys with no smoothing, unlike
		/// Unity; any other axis gives 0.
		/// </summary>
		public static float GetAxis(string axis) {
			if (axis != "Horizontal") return 0;
			return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Fixed at 0.02 seconds times timeScale, whereas Unity reports the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Screen {
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class Application {
		public static void LoadLevel(string name) {
			if (!Engine.levels.ContainsKey(name)) { Debug.Log("no level " + name); return; }
			Debug.Log("level " + name);
			Engine.next = name;
		}

		public static void Quit() {
			Debug.Log("quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url) { Debug.Log("url " + url); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
