// Builds each scene from code, as its scene file would in Unity (the scene files are not here):
// the objects, tags and public fields that the scripts look up. Sprites are blank placeholders
// named for what they show.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>Starts the game with level 0 "menu" and levels 1 to 20 "game_1" to "game_20".</summary>
	public static void Start() {
		string[] levels = new string[21];
		levels[0] = "menu";
		for (int i = 1; i < levels.Length; i++) {
			levels[i] = "game_" + i;
		}
		Engine.Start(levels, Build);
	}

	static void Build(int level) {
		if (level == 0) {
			Menu();
		} else {
			Game(level);
		}
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.active = active;
		if (parent) {
			made.transform.parent = parent.transform;
		}
		return made;
	}

	static Sprite[] Art(params string[] names) {
		return names.Select(n => new Sprite { name = n }).ToArray();
	}

	static void Menu() {
		GameObject menu = Make("Menu");
		UIFonctionMenu ui = menu.AddComponent<UIFonctionMenu>();
		menu.AddComponent<StartAppBackPlugin>();
		ui.AnaMenu = Make("AnaMenu");
		ui.soundPlay = Make("SoundButton", ui.AnaMenu).AddComponent<Button>();
		ui.soundPlay.gameObject.AddComponent<Image>();
		ui.soundImage = Art("sound_on", "sound_off");

		ui.LevelMenu = Make("LevelMenu", null, false);
		ChooseLevelList list = ui.LevelMenu.AddComponent<ChooseLevelList>();
		list.Levelbutton = new GameObject[10];
		list.Leveltxt = new Text[10];
		for (int i = 0; i < 10; i++) {
			list.Levelbutton[i] = Make("LevelButton" + (i + 1), ui.LevelMenu);
			list.Levelbutton[i].AddComponent<Image>();
			list.Leveltxt[i] = list.Levelbutton[i].AddComponent<Text>();
		}
		list.LevelSprite = Art("level_open", "level_locked");
		list.leftRightButton = new GameObject[] { Make("RightArrow", ui.LevelMenu), Make("LeftArrow", ui.LevelMenu) };

		// The second level menu: LevelChooser opens it, and its lock icons stand on levels 2 to 20.
		LevelChooseMenu chooser = Make("LevelChooser").AddComponent<LevelChooseMenu>();
		chooser.changeMenu = Make("LevelMenu2", null, false);
		chooser.otherMenu = new GameObject[] { ui.AnaMenu, ui.LevelMenu };
		chooser.LoadingText = Make("LoadingText", chooser.changeMenu).AddComponent<Text>();
		for (int level = 2; level <= 20; level++) {
			Make("Lock" + level, chooser.changeMenu).AddComponent<LevelButtonControl>().levelCountHold = level - 1;
		}

		Make("GUI");
		Make("GuiControl").AddComponent<UIControlGui>();
	}

	static void Game(int level) {
		GameObject gui = Make("GUI");
		UIMenuList menu = gui.AddComponent<UIMenuList>();
		menu.buttons = new GameObject[] { Make("PauseButton", gui), Make("SoundIcon", gui), Make("ResumeButton", gui, false), Make("RestartButton", gui, false), Make("MainMenuButton", gui, false) };
		menu.soundPlay = menu.buttons[1].AddComponent<Button>();
		menu.buttons[1].AddComponent<Image>();
		menu.soundImage = Art("sound_on", "sound_off");
		menu._txt = Make("SoundLabel", gui).AddComponent<Text>();

		GameObject game = Make("Game", null, true, "game");
		GameScript script = game.AddComponent<GameScript>();
		UIFunction ui = game.AddComponent<UIFunction>();
		script.LevelCountName = true;
		script.UI = ui.gui = gui;
		script.timeText = Make("TimeText").AddComponent<Text>();
		// GameScript keeps each canvas shown; UIFunction and GameFinishPage swap the panels inside.
		script.clearCanvas = Make("ClearCanvas", null, false);
		ui.clearCanvasObject = Make("ClearPanel", script.clearCanvas, false);
		script.finishCanvas = Make("FinishCanvas", null, false);
		GameFinishPage finish = Make("FinishPage", script.finishCanvas).AddComponent<GameFinishPage>();
		finish.txt = finish.gameObject.AddComponent<Text>();
		ui.pauseCanvasObject = Make("PauseCanvas", null, false);
		ui.crashedCanvasObject = Make("CrashedCanvas", null, false);
		ui.timeCanvasObject = Make("TimeOutCanvas", null, false);
		ui.NextLevelObject = new GameObject[] { Make("NextLevels1", null, false), Make("NextLevels2", null, false) };
		finish.NextGameObject = ui.NextLevelObject[(level - 1) / 10];

		GameObject siren = Make("Siren", null, true, "siren");
		siren.AddComponent<sirenLight>().lights = new GameObject[] { Make("Light1", siren), Make("Light2", siren), Make("Light3", siren) };
		Make("Steering", null, true, "uiItem");
		Make("Pedals", null, true, "uiItem");

		GameObject spot = Make("ParkingSpot");
		spot.AddComponent<Collider>().bounds = new Bounds(new Vector3(0, 0, 20), new Vector3(4, 2, 6));
		spot.AddComponent<CarParkingSpot>();
		GameObject car = Make("Car", null, true, "Car");
		car.AddComponent<Rigidbody>();
		car.AddComponent<CarCrashedScript>();
		for (int i = 1; i <= 4; i++) {
			Make("Sensor" + i, car, true, "carSensor");
		}
		Make("Wall", null, true, "crashedItem");
		Drive(0, 0, 0);
	}

	/// <summary>Puts the car at (x, 0, z), moving at speed metres a second, with its sensors on its
	/// four corners, 2 m wide and 4 m long. The spot is 4 m wide and 6 m long around (0, 0, 20).</summary>
	public static void Drive(float x, float z, float speed) {
		GameObject car = GameObject.FindWithTag("Car");
		car.transform.position = new Vector3(x, 0, z);
		car.rigidbody.velocity = new Vector3(0, 0, speed);
		GameObject[] sensors = GameObject.FindGameObjectsWithTag("carSensor");
		for (int i = 0; i < sensors.Length; i++) {
			sensors[i].transform.position = new Vector3(x + (i % 2 == 0 ? -1 : 1), 0, z + (i < 2 ? -2 : 2));
		}
	}
}
