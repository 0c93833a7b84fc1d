using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh with the host's scenes for each test, runs its first frame, and
/// keeps what it prints.</summary>
public abstract class GameTest {
	protected readonly StringWriter output = new StringWriter();
	protected readonly StringWriter errors = new StringWriter();

	protected GameTest() {
		Console.SetOut(output);
		Console.SetError(errors);
		PlayerPrefs.DeleteAll();
		Scenes.Start();
		Run("frames 1");
	}

	/// <summary>Types the commands into the host.</summary>
	protected static void Run(params string[] commands) {
		foreach (string command in commands) {
			Program.Run(command);
		}
	}

	/// <summary>Loads game_N as a level choice does.</summary>
	protected static void Play(int level) {
		Application.LoadLevel("game_" + level);
		Run("frames 1 0");
	}

	protected static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	protected static T Script<T>(string name) {
		return Find(name).GetComponent<T>();
	}

	protected static string TextOf(string name) {
		return Script<Text>(name).text;
	}

	protected static string SpriteOf(string name) {
		return Script<Image>(name).sprite.name;
	}

	protected string[] Lines() {
		return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}
}
