/*
 * Drives the game through the host's text commands, one test for each player job, and checks the
 * scene with GameObject.Find. Find returns only objects that are active, parents included, so Null
 * means hidden and NotNull means shown. Run follows each command with a frame. A direct
 * SendMessage runs no frame, so a test can act twice before a pending level load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, typed into the host as a player would.</summary>
public class JobTests : GameTest {
	/// <summary>
	/// The line the ad stub prints when it shows an ad it has loaded.
	/// </summary>
	const string Ad = "StartApp shows an interstitial ad";

	[Fact]
	public void PlayShowsTheLevelListAndMenuGoesBack() {
		Run("click Menu PlayButton");
		Assert.Null(Find("AnaMenu"));
		Assert.NotNull(Find("LevelMenu"));
		Run("click Menu MenuButton");
		Assert.NotNull(Find("AnaMenu"));
		Assert.Null(Find("LevelMenu"));
	}

	[Fact]
	public void MenuSoundButtonMutesAndUnmutes() {
		Run("click Menu SoundButton");
		Assert.True(AudioListener.pause);
		Assert.Equal("sound_off", SpriteOf("SoundButton"));
		Run("click Menu SoundButton");
		Assert.False(AudioListener.pause);
		Assert.Equal("sound_on", SpriteOf("SoundButton"));
	}

	[Fact]
	public void VoteOpensTheStorePage() {
		Run("click Menu VoteButton");
		Assert.Equal(new[] { "Opens URL market://details?id=com.example.game" }, Lines());
	}

	[Fact]
	public void QuitShowsTheAdThenQuits() {
		Run("click Menu QuitButton");
		Assert.Equal(new[] { Ad, "Application quits" }, Lines());
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BackKeyClosesAShowingAdElseQuits() {
		// Opening level 1 shows an ad, and it is still showing after the loads back to the menu,
		// so the first Escape only closes it. The key is cleared at the end of each frame, so the
		// second Escape is a fresh press and quits.
		Run("click Menu PlayButton", "click LevelMenu buttonClick 1", "click GUI MainMenuButton", "key Escape");
		Assert.False(Engine.quit);
		Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelListShowsPagesOfTen() {
		Run("click Menu PlayButton");
		Assert.Equal("1", TextOf("LevelButton1"));
		Assert.Equal("level_open", SpriteOf("LevelButton1"));
		Assert.Equal("", TextOf("LevelButton2"));
		Assert.Equal("level_locked", SpriteOf("LevelButton2"));
		Assert.NotNull(Find("RightArrow"));
		Assert.Null(Find("LeftArrow"));
		Assert.Equal(20, PlayerPrefsX.GetBoolArray("levelBlock").Length);
		Run("click LevelMenu rightButton");
		Assert.Equal("level_locked", SpriteOf("LevelButton1"));
		Assert.Null(Find("RightArrow"));
		Assert.NotNull(Find("LeftArrow"));
		Run("click LevelMenu leftButton");
		Assert.Equal("1", TextOf("LevelButton1"));
	}

	[Fact]
	public void OpenLevelLoadsAfterOneAdAndLockedDoesNothing() {
		Run("click Menu PlayButton", "click LevelMenu buttonClick 2");
		Assert.Equal(0, Application.loadedLevel);
		// Two clicks with no frame between them, before the requested load happens at the end of
		// the next frame. The test expects one level load and exactly one ad line.
		Find("LevelMenu").SendMessage("buttonClick", 1);
		Find("LevelMenu").SendMessage("buttonClick", 1);
		Run("frames 1");
		Assert.Equal("game_1", Application.loadedLevelName);
		Assert.Single(Lines(), Ad);
	}

	[Fact]
	public void SecondLevelMenuOpensClearedLevels() {
		Run("click LevelChooser MenuChange", "click LevelChooser LevelClickButton 1");
		Assert.Null(Find("AnaMenu"));
		Assert.Equal("2. level locked !!", TextOf("LoadingText"));
		Assert.NotNull(Find("Lock2"));
		Play(1);
		// 1 m/s is 3.6 km/h. The sensors sit at x ±1 and z 18 and 22, inside the spot's 4 by 6 m
		// box around z 20, so level 1 clears and Lock2, which guards level 2, goes away.
		Run("drive 0 20 1", "frames 1", "click Game setMenuLevel", "click LevelChooser MenuChange");
		Assert.Null(Find("Lock2"));
		Assert.NotNull(Find("Lock3"));
		Find("LevelChooser").SendMessage("LevelClickButton", 1);
		Assert.Equal("LOADING ...", TextOf("LoadingText"));
		Run("frames 1");
		Assert.Equal("game_2", Application.loadedLevelName);
	}

	[Fact]
	public void ClockCountsDownScaledTime() {
		// Play runs its frame with 0 seconds, so these 30 frames of 1/30 s are the clock's first
		// second.
		Play(12);
		Run("frames 30");
		Assert.Equal("01:59", TextOf("TimeText"));
		Assert.Equal(11, Script<GameScript>("Game")._levelCount);
		Run("click GUI pauseButton");
		float left = Script<GameScript>("Game")._levelTimeLeft;
		// The GUI pause sets Time.timeScale to 0, so deltaTime is 0 and 60 frames leave the clock
		// where it was.
		Run("frames 60");
		Assert.Equal(left, Script<GameScript>("Game")._levelTimeLeft);
		Assert.Equal("01:59", TextOf("TimeText"));
	}

	[Fact]
	public void ParkingSlowlyClearsTheLevelOnce() {
		Play(1);
		Run("drive 0 20 1", "frames 1");
		Assert.NotNull(Find("ClearPanel"));
		Assert.Null(Find("GUI"));
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(PlayerPrefsX.GetBoolArray("levelBlock")[1]);
		Run("click Game nextGame", "frames 5");
		Assert.Null(Find("ClearPanel"));
	}

	[Fact]
	public void OnlyACrashedItemCrashesTheCar() {
		Play(1);
		// FindWithTag gives Steering, made before Pedals, for uiItem, and gives the Wall for
		// crashedItem.
		Run("hit uiItem");
		Assert.Null(Find("FinishCanvas"));
		Run("hit crashedItem");
		Assert.Equal("CRASHED", TextOf("FinishPage"));
		Assert.NotNull(Find("CrashedCanvas"));
		Assert.Equal(0.3f, Time.timeScale);
	}

	[Fact]
	public void ClockAtZeroIsOutOfTime() {
		Play(1);
		// Three frames of 60 s at time scale 1 run 180 s of game time.
		Run("frames 3 60");
		Assert.Equal("00:00", TextOf("TimeText"));
		Assert.Equal("OUT OF Time", TextOf("FinishPage"));
		Assert.NotNull(Find("TimeOutCanvas"));
	}

	[Fact]
	public void FinishPageRestartsSwapsAndLeaves() {
		Play(1);
		Run("hit crashedItem", "click FinishPage RestartMenu");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(Find("FinishCanvas"));
		Run("hit crashedItem");
		GameObject page = Find("FinishPage");
		// page is kept before LevelsButton hides it, since Find no longer returns it then.
		// SendMessage still reaches the scripts on a hidden object.
		Run("click FinishPage LevelsButton");
		Assert.Null(Find("FinishPage"));
		Assert.NotNull(Find("NextLevels1"));
		page.SendMessage("MainMenuButton");
		Run("frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void InGameMenuPausesClosesAndMoves() {
		Play(12);
		Run("click Game pauseButton");
		Assert.Null(Find("GUI"));
		Assert.Equal(0.000001f, Time.timeScale);
		// Argument finds the active PauseCanvas by name and, as it has no Text, passes the object
		// itself.
		Run("click Game closeMenu PauseCanvas");
		Assert.Null(Find("PauseCanvas"));
		Assert.NotNull(Find("GUI"));
		Assert.Equal(1f, Time.timeScale);
		Run("click Game nextGame");
		Assert.NotNull(Find("NextLevels2"));
		Run("click Game restartLevel");
		Assert.Equal(12, Application.loadedLevel);
		Assert.Null(Find("NextLevels2"));
		Run("click Game setMenuLevel");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PauseMenuPausesAndTogglesSound() {
		Play(1);
		Run("click GUI pauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Find("ResumeButton"));
		Assert.Null(Find("PauseButton"));
		Assert.Null(Find("Steering"));
		Run("click GUI ResumeButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("ResumeButton"));
		Assert.NotNull(Find("Steering"));
		// SoundLabel has a Text, so Argument passes that Text component to SoundButton.
		Run("click GUI SoundButton SoundLabel");
		Assert.Equal("Sound OFF", TextOf("SoundLabel"));
		Assert.True(AudioListener.pause);
		Assert.Equal("sound_off", SpriteOf("SoundIcon"));
		Assert.Null(Find("Siren"));
		Run("click GUI SoundButton");
		Assert.False(AudioListener.pause);
		Assert.NotNull(Find("Siren"));
		UIMenuList menu = Script<UIMenuList>("GUI");
		Run("click GUI RestartButton");
		Assert.Equal(1, Application.loadedLevel);
		// A restart rebuilds the scene, so the GUI object carries a new UIMenuList.
		Assert.NotSame(menu, Script<UIMenuList>("GUI"));
		Run("click GUI MainMenuButton");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SirenLightsOneAtATimeInTurn() {
		Play(1);
		// Each 0.5 s frame steps the siren: Light2 alone is expected after 0.5 s, and Light1 alone
		// after 1.5 s.
		Run("frames 1 0.5");
		Assert.Equal(new[] { "Light2" }, Lit());
		Run("frames 2 0.5");
		Assert.Equal(new[] { "Light1" }, Lit());
	}

	[Fact]
	public void GuiControlHidesGuiAndLogsIt() {
		// The base constructor's load and first frame have already run GuiControl. Debug.LogError
		// writes to the error stream, which the base captures.
		Assert.Null(Find("GUI"));
		Assert.Contains("gameObject - GUI--> active :False", errors.ToString());
	}

	static string[] Lit() {
		return new[] { "Light1", "Light2", "Light3" }.Where(n => Find(n) != null).ToArray();
	}
}
