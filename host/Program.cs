// The start: plays Unity's part for the game's scripts. It loads the menu, then reads one command
// a line from standard input and runs a frame after each, until the input ends or the game quits.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	const float FrameSeconds = 1 / 30f;
	const string Usage = "commands: click OBJECT METHOD [ARG] | key Escape | frames N [SECONDS] | drive X Z SPEED | hit TAG | show";

	public static void Main() {
		Scenes.Start();
		Engine.Frame(FrameSeconds);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>Runs one command, then one frame, or N frames for "frames".</summary>
	public static void Run(string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		float seconds = FrameSeconds;
		switch (word.Length > 0 ? word[0] : "") {
			case "click":
				Named(word[1]).SendMessage(word[2], word.Length > 3 ? Argument(word[3]) : null);
				break;
			case "key":
				Engine.key = Enum.Parse<KeyCode>(word[1]);
				break;
			case "frames":
				frames = int.Parse(word[1]);
				seconds = word.Length > 2 ? Number(word[2]) : seconds;
				break;
			case "drive":
				Scenes.Drive(Number(word[1]), Number(word[2]), Number(word[3]));
				break;
			case "hit":
				GameObject.FindWithTag("Car").SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindWithTag(word[1]) });
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine(Usage);
				return;
		}
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Engine.Frame(seconds);
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static GameObject Named(string name) {
		GameObject named = GameObject.Find(name);
		if (named == null) {
			throw new ArgumentException("no active object named " + name);
		}
		return named;
	}

	/// <summary>A button's argument: a whole number, or the named object, or its Text if it has one.</summary>
	static object Argument(string word) {
		int number;
		if (int.TryParse(word, out number)) {
			return number;
		}
		GameObject named = Named(word);
		Text text = named.GetComponent<Text>();
		return text != null ? text : named;
	}

	static void Show() {
		Console.WriteLine(FormattableString.Invariant($"level {Application.loadedLevel} {Application.loadedLevelName}, Time.timeScale {Time.timeScale}, AudioListener.pause {AudioListener.pause}"));
		foreach (GameObject g in Engine.Active()) {
			Text text = g.GetComponent<Text>();
			Image image = g.GetComponent<Image>();
			Console.WriteLine("  " + g.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null && image.sprite ? " [" + image.sprite.name + "]" : ""));
		}
	}
}
