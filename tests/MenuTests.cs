/*
 * Checks the loading screen, the menu and the two selection screens: the frames the loading takes,
 * the ads and music the menu prints, and where each choice leads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void LoadingScreenCountsUpThenOpensTheMenu() {
		Assert.Contains("url market://search?q=pub:ExampleStudio", Start("logo", "tap resultBG"));
		// The tap above took 2 frames, press and lift, so after 198 frames the text reads 99% and
		// the menu loads within 2 more.
		Do("run 196");
		Assert.Equal("99%", Text("loadText"));
		Assert.Contains("level menu", Do("run 2"));
		Assert.Contains("quit", Start("logo", "key Escape"));
	}

	[Fact]
	public void MenuPlaysMusicShowsAdsAndStartsTheChosenLevel() {
		string output = Start("menu", "run 1");
		Assert.Contains("audio play menu", output);
		Assert.Contains("ad banner ca-app-pub-0000000000000000/1111111111 Top", output);
		Assert.Contains("ad interstitial ca-app-pub-0000000000000000/0000000000 shown", output);
		Assert.Equal(new Rect(730, 360, 60, 40), Find("SoundBtn").guiTexture.pixelInset);
		Assert.Equal(new Rect(658, 360, 60, 40), Find("Pause").guiTexture.pixelInset);
		Assert.Equal("", Do("tap 100 400"));
		output = Do("tap play");
		Assert.Contains("level level1", output);
		Assert.Contains("ad banner ca-app-pub-0000000000000000/1111111111 destroyed", output);
		Assert.Contains("quit", Start("menu", "key Escape"));
	}

	[Fact]
	public void ChoosingTheRoadSetsTwoWayUnlessPaused() {
		Start("selectWay");
		// Set directly rather than through the Pause button.
		carControlerSec.pauseOn = true;
		Assert.Equal("", Do("tap twoWay"));
		carControlerSec.pauseOn = false;
		Assert.Contains("level selectBg", Do("tap twoWay"));
		Assert.True(SelectWay.twoWayBool);
	}

	[Fact]
	public void ChoosingTheBackgroundStartsItsLevelFromTheMenu() {
		Assert.Contains("level level2", Start("selectBg", "tap level2"));
		Assert.Equal("background2", Find("background").renderer.material.name);
		// The chosen background stays in a static, so Play from the menu also starts level2.
		Assert.Contains("level level2", Start("menu", "tap play"));
	}
}
