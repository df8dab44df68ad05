/*
 * Loads the gameOver level with preset scores and checks what it shows, where its buttons lead,
 * pausing and the Escape key. The statics set before Start are what that level reads, and the Game
 * constructor clears them before the next test. Printed ad and level lines show which stubbed ad
 * ran and which level loaded.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : Game {
	[Fact]
	public void ResultShowsScoreKmMusicAndOneInterstitial() {
		carControlerSec.scoreCount = 321;
		carControlerSec.kmCount = 7;
		string output = Start("gameOver", "run 3");
		Assert.Equal("321", Text("scoreText"));
		Assert.Equal("7", Text("kmText"));
		Assert.Contains("audio play menu", output);
		// Exactly one interstitial in the first three frames.
		Assert.Equal(1, Lines(output, "ad interstitial YOUR_ADMOB_INTERSTITIAL_ID shown"));
		Assert.Equal(new Rect(730, 360, 60, 40), Find("SoundBtn").guiTexture.pixelInset);
		Assert.Equal(new Rect(658, 360, 60, 40), Find("Pause").guiTexture.pixelInset);
		Assert.Equal(new Rect(584, 360, 60, 40), Find("Home").guiTexture.pixelInset);
	}

	[Fact]
	public void ReplayStartsTheChosenLevelFromNothing() {
		carControlerSec.scoreCount = 500;
		carControlerSec.kmCount = 9;
		SelectBg.bgLevel = "level2";
		// Replay hides the dynamic ad, then loads the level in SelectBg.bgLevel.
		string output = Start("gameOver", "tap replayBtn");
		Assert.Contains("ad dynamic hidden\nlevel level2", output);
		Assert.Equal(0, carControlerSec.kmCount);
		// Km restarts at 0 and score from nothing, gaining 1 or 2 in its first frame.
		Assert.InRange(carControlerSec.scoreCount, 1, 2);
	}

	[Fact]
	public void ContinueAfterTheVideoKeepsTheScore() {
		carControlerSec.scoreCount = 500;
		Start("gameOver", "run 1");
		Assert.Equal("contShort", Find("continue").renderer.material.name);
		// The first tap plays the video and only swaps the button's material; the level changes on
		// the second tap.
		string output = Do("tap continue");
		Assert.Contains("An AdColony video is starting to play.\nad video YOUR_ADCOLONY_ZONE_ID", output);
		Assert.DoesNotContain("level", output);
		Assert.Equal("cont", Find("continue").renderer.material.name);
		Assert.Contains("level level1", Do("tap continue"));
		// The earlier 500 is kept, plus the 1 or 2 of the level's first frame.
		Assert.InRange(carControlerSec.scoreCount, 501, 502);
	}

	[Fact]
	public void ChoosingAgainLeadsThroughRoadAndBackgroundIntoTheLevel() {
		string output = Start("gameOver", "run 1", "tap SelectLevel", "tap twoWay", "tap level2");
		// Ad lines dropped so only the order of the level loads is checked.
		Assert.Contains("level selectWay\nlevel selectBg\nlevel level2", output.Replace("ad dynamic hidden\n", ""));
		Assert.True(SelectWay.twoWayBool);
		Assert.Contains("level selectBg", Start("gameOver", "tap SelectBg"));
	}

	[Fact]
	public void ButtonsAreIgnoredWhilePausedAndEmptySpaceAlways() {
		Start("gameOver", "run 1", "tap Pause");
		// While paused every button prints nothing; tapping empty space prints nothing paused or
		// not.
		Assert.Equal("", Do("tap replayBtn", "tap continue", "tap SelectLevel", "tap SelectBg", "tap 50 50"));
		Do("tap Pause");
		Assert.Equal("", Do("tap 50 50"));
	}

	[Fact]
	public void BackQuits() {
		Assert.Contains("quit", Start("gameOver", "key Escape"));
		Assert.True(Engine.quit);
	}
}
