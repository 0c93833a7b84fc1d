/*
 * Checks the rules the jobs rest on, by setting script fields between frames or sending messages
 * straight to scripts.
 */
using System.Linq;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases together.</summary>
public class RuleTests : GameTest {
	/// <summary>Opens the level list with another LevelCount, set before its Start runs.</summary>
	static void OpenLevelList(int levelCount) {
		// The list is shown now, but its Start waits for the next frame, so it starts with the
		// LevelCount set here.
		Find("Menu").SendMessage("PlayButton");
		Script<ChooseLevelList>("LevelMenu").LevelCount = levelCount;
		Run("frames 1");
	}

	[Fact]
	public void TwentyFiveLevelsHaveAThirdPageOfFive() {
		// 25 levels make pages of 10, 10 and 5, so the third page hides buttons six to ten.
		OpenLevelList(25);
		Run("click LevelMenu rightButton");
		Assert.NotNull(Find("RightArrow"));
		Run("click LevelMenu rightButton");
		Assert.Null(Find("RightArrow"));
		Assert.Equal("level_locked", SpriteOf("LevelButton5"));
		Assert.Null(Find("LevelButton6"));
	}

	[Fact]
	public void StoredFlagsAreResizedWithLevelOneOpenAndTheListOpensOnTheLastOpenPage() {
		// Twenty flags, with levels 2 to 12 open and level 1 closed. The list is expected to grow
		// them to 30 flags, open level 1, and start on the page of levels 11 to 20.
		bool[] stored = Enumerable.Range(0, 20).Select(i => i > 0 && i < 12).ToArray();
		PlayerPrefsX.SetBoolArray("levelBlock", stored);
		OpenLevelList(30);
		Assert.Equal(Enumerable.Range(0, 30).Select(i => i < 12), PlayerPrefsX.GetBoolArray("levelBlock"));
		Assert.Equal("11", TextOf("LevelButton1"));
		Assert.Equal("12", TextOf("LevelButton2"));
		Assert.Equal("", TextOf("LevelButton3"));
	}

	[Fact]
	public void ClockPadsMinutesAndSecondsToTwoDigits() {
		Play(1);
		GameScript game = Script<GameScript>("Game");
		// 605 s is 10 minutes 5 seconds. Frames of zero seconds refresh the text without moving
		// the clock.
		game._levelTimeLeft = 605;
		Run("frames 1 0");
		Assert.Equal("10:05", TextOf("TimeText"));
		game._levelTimeLeft = 59;
		Run("frames 1 0");
		Assert.Equal("00:59", TextOf("TimeText"));
	}

	[Fact]
	public void ParkingNeedsFourSensorsInsideUnderFiveKmh() {
		Play(1);
		// 1.5 m/s is 5.4 km/h. With Sensor4 hidden, Drive places only three sensors.
		Run("drive 0 20 1.5", "frames 1");
		Assert.Null(Find("ClearCanvas"));
		Find("Sensor4").SetActive(false);
		Run("drive 0 20 1", "frames 1");
		Assert.Equal(3, Script<CarParkingSpot>("ParkingSpot").inBound);
		Assert.Null(Find("ClearCanvas"));
	}

	[Fact]
	public void FinishPageSaysCrashedWhenBothFlagsAreSet() {
		Play(1);
		Run("frames 3 60");
		Script<GameScript>("Game").isCrashed = true;
		Find("FinishPage").SendMessage("Update");
		Assert.Equal("CRASHED", TextOf("FinishPage"));
	}

	[Fact]
	public void NextGamePicksThePanelByTensAndFallsBackToTheLast() {
		Play(1);
		Run("click Game nextGame");
		Assert.NotNull(Find("NextLevels1"));
		Assert.Null(Find("NextLevels2"));
		Script<GameScript>("Game")._levelCount = 25;
		Run("click Game nextGame");
		Assert.NotNull(Find("NextLevels2"));
	}
}
