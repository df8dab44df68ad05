/*
 * Resets the game's static state before each test, registers the levels and captures console
 * output around each batch of Host commands. Statics such as scores, flags and Input.touches
 * survive Engine.Load and outlive a test, which is why they are set back here and why parallel
 * test runs are turned off for the assembly. Until runs one frame at a time and fails the test
 * when its frame limit is reached.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh at a level, as the host does, and reads what it prints.
public abstract class Game {
	protected Game() {
		// The game's static counters and flags, set back to their state at launch.
		carControlerSec.scoreCount = carControlerSec.kmCount = 0;
		carControlerSec.pauseOn = carControlerSec.copApp = carControlerSec.instrucBool = false;
		carControlerSec.copPosX = 0;
		carControlerSec.soundTogle = true;
		SelectWay.twoWayBool = false;
		SelectBg.bgLevel = "level1";
		Time.timeScale = AudioListener.volume = 1;
		Engine.quit = false;
		Input.touches.Clear();
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		UnityEngine.Random.seed = 1;
		Levels.Register();
	}

	protected static string Start(string level, params string[] commands) {
		Engine.Load(level);
		return Do(commands);
	}

	protected static string Do(params string[] commands) {
		StringWriter w = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(w);
		try {
			foreach (string c in commands) Host.Command(c);
		} finally {
			Console.SetOut(console);
		}
		return w.ToString();
	}

	// Runs frames until the condition holds, at most the given number, and gives what they printed.
	protected static string Until(Func<bool> condition, int frames) {
		string output = "";
		// The condition is checked before each frame, so an already true condition runs none; with
		// a limit of 700, the test fails after 700 frames without it.
		for (int i = 0; !condition(); i++) {
			Assert.True(i < frames);
			output += Do("run 1");
		}
		return output;
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Instantiated objects carry the suffix "(Clone)" on their prefab's name.
	/// </summary>
	protected static GameObject[] Clones(string name) { return Engine.objects.Where(o => o.name == name + "(Clone)").ToArray(); }
	protected static string Text(string name) { return Find(name).guiText.text; }
	protected static string Texture(string name) { return Find(name).guiTexture.texture.name; }
	/// <summary>
	/// Counts lines equal to the given one after trimming, not lines containing it.
	/// </summary>
	protected static int Lines(string output, string line) { return output.Split('\n').Count(l => l.Trim() == line); }
}
