// Plays the host's part: starts at the loading screen and runs frames on typed commands, one a line,
// feeding taps, held touches and keys to the game as a phone would.
using System;
using System.Linq;
using UnityEngine;

public static class Host {

	static void Main() {
		Levels.Register();
		Engine.Load("logo");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
	}

	public static void Command(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0]) {
		case "run": Frames(int.Parse(w[1])); break;
		case "tap": Press(w.Length > 2 ? new Vector2(float.Parse(w[1]), float.Parse(w[2])) : Centre(w[1]), 1); break;
		case "hold": Press(Centre(w[1]), int.Parse(w[2])); break;
		case "key": Key(Enum.Parse<KeyCode>(w[1])); break;
		case "show": Show(); break;
		default: Console.WriteLine("commands: run N, tap NAME, tap X Y, hold NAME N, key NAME, show"); break;
		}
	}

	static void Frames(int n) {
		for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
	}

	// The centre of the object's GUITexture rect, else of its collider box.
	static Vector2? Centre(string name) {
		GameObject o = GameObject.Find(name);
		if (o == null) {
			Console.WriteLine("no object " + name);
			return null;
		}
		if (o.guiTexture != null) {
			Rect r = o.guiTexture.pixelInset;
			return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		}
		return new Vector2(o.transform.position.x, o.transform.position.y);
	}

	// A mouse press and a touch together, held for the given frames, then lifted on the next.
	static void Press(Vector2? point, int frames) {
		if (point == null) return;
		Vector2 p = point.Value;
		Input.mousePosition = p;
		Input.mouseDown = true;
		for (int i = 0; i < frames; i++) {
			Input.touches.Add(new Touch { position = p, phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary });
			Frames(1);
			Input.mouseDown = false;
			Input.touches.Clear();
		}
		Input.touches.Add(new Touch { position = p, phase = TouchPhase.Ended });
		Frames(1);
		Input.touches.Clear();
	}

	static void Key(KeyCode key) {
		Input.keys.Add(key);
		Input.keysDown.Add(key);
		Frames(1);
		Input.keys.Clear();
		Input.keysDown.Clear();
	}

	static void Show() {
		Console.WriteLine("level " + Engine.level);
		foreach (GameObject o in Engine.objects.Where(o => !o.isPrefab)) {
			string s = o.name + " " + o.transform.position;
			if (o.guiText != null) s += " text \"" + o.guiText.text + "\"";
			if (o.guiTexture != null) s += " texture " + o.guiTexture.texture?.name + " " + o.guiTexture.pixelInset;
			if (o.renderer != null) s += " material " + o.renderer.material?.name;
			Console.WriteLine(s);
		}
	}
}
