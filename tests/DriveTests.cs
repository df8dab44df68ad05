/*
 * Drives level1 through Host commands and checks the road, the score, steering, braking, traffic,
 * combos, the instructions, pause, sound and the Home button. Most tests load a level with Start
 * and read what it prints; some set static flags such as SelectWay.twoWayBool between two loads,
 * which the Game constructor clears before the next test. Touches added straight to Input.touches
 * stay held for every later frame, unlike hold, which lifts its touch.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class DriveTests : Game {
	static Vector3 Car() { return Find("car").transform.position; }

	[Fact]
	public void DrivingScrollsTheRoadAndCountsScoreAndKm() {
		// After 51 frames no km is counted yet; the next frame moves the background about 1.2
		// units, raises the score and shows km 1.
		Start("level1", "run 51");
		Assert.Equal("km: 0", Text("kmText"));
		float z = Find("background").transform.position.z;
		int score = carControlerSec.scoreCount;
		Do("run 1");
		Assert.InRange(z - Find("background").transform.position.z, 1.19f, 1.22f);
		Assert.True(carControlerSec.scoreCount > score);
		Assert.Equal("Score: " + carControlerSec.scoreCount, Text("scoreText"));
		Assert.Equal("km: 1", Text("kmText"));

		// Set before the second load so it takes effect in that level; the two-way road gives 2
		// points a frame.
		SelectWay.twoWayBool = true;
		Start("level1", "run 10");
		score = carControlerSec.scoreCount;
		Do("run 1");
		Assert.Equal(2, carControlerSec.scoreCount - score);
	}

	[Fact]
	public void ArrowsSteerWithBlinkerAndTurnSoundWithinTheBoundary() {
		// Holding takes 31 frames, 30 pressed and one lift; the blinker stays on through the lift
		// frame and goes off on the next.
		string output = Start("level1", "hold leftArrow 30");
		Assert.InRange(Car().x, -3.5f, -1.5f);
		Assert.Equal("yellowOn", Find("yellowLightLeft").renderer.material.name);
		Assert.Equal(1, Lines(output, "audio oneshot turn"));
		Do("run 1");
		Assert.NotEqual("yellowOn", Find("yellowLightLeft").renderer.material.name);

		// 201 frames of right steering leave the car at exactly 7.5, the right boundary.
		output = Do("hold rightArrow 200");
		Assert.Equal(7.5f, Car().x);
		Assert.Equal(1, Lines(output, "audio oneshot turn"));
	}

	[Fact]
	public void BrakingStopsTheScoreAndBringsTrafficFromBehindAwayFromTheCar() {
		Start("level1", "run 100");
		Rect r = Find("deaccBtn").guiTexture.pixelInset;
		// Added directly rather than with hold, so the brake stays pressed for the rest of the
		// test.
		Input.touches.Add(new Touch { phase = TouchPhase.Stationary, position = new Vector2(r.x + 1, r.y + 1) });
		Do("run 1");
		int score = carControlerSec.scoreCount, behind = 0;
		for (int i = 0; i < 300; i++) {
			Do("run 1");
			// Vehicles at z -20 are the ones that came from behind; none may be within 2 units of
			// the car's x.
			foreach (GameObject v in Engine.objects.Where(o => o.name.StartsWith("vehicle") && o.transform.position.z == -20)) {
				Assert.True(Math.Abs(v.transform.position.x - Car().x) > 2);
				behind++;
			}
		}
		Assert.Equal(score, carControlerSec.scoreCount);
		Assert.True(behind > 0);

		float x = Car().x;
		r = Find("leftArrow").guiTexture.pixelInset;
		// A second held touch, with the brake still held: steering works while braking and the
		// score stays frozen.
		Input.touches.Add(new Touch { phase = TouchPhase.Stationary, position = new Vector2(r.x + 1, r.y + 1) });
		Do("run 5");
		Assert.True(Car().x < x);
		Assert.Equal(score, carControlerSec.scoreCount);
	}

	[Fact]
	public void TrafficComesTowardTheCarInItsLanesAndChangesLaneWithBlinkers() {
		// The exact x positions of the four lanes where traffic spawns.
		float[] lanes = { -6.370036f, -2.164444f, 2.301704f, 6.576787f };
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		// Decimals are written with a comma for the rest of this test, so spawn positions are
		// checked under that culture too; the Game constructor puts the invariant culture back.
		CultureInfo.CurrentCulture = comma;
		Start("level1");
		Until(() => Engine.objects.Any(o => !o.isPrefab && o.GetComponent<vehicleScript>() != null), 200);
		// Takes the last object as the vehicle just spawned.
		GameObject v = Engine.objects.Last();
		Assert.InRange(v.transform.position.z, 123, 125);
		Assert.Contains(v.transform.position.x, lanes);
		Do("run 100");
		// The vehicle may already be destroyed within these 100 frames.
		Assert.True(v == null || v.transform.position.z < 125);
		vehicleScript turning = null;
		Until(() => (turning = Engine.objects.Select(o => o.GetComponent<vehicleScript>())
			.FirstOrDefault(s => s != null && !s.gameObject.isPrefab && (s.turnLeftBool || s.turnRightBool))) != null, 1500);
		Assert.Equal("yellowOn", (turning.turnLeftBool ? turning.yellowLightLeft : turning.yellowLightRight).renderer.material.name);

		SelectWay.twoWayBool = true;
		Start("level1");
		Until(() => Engine.objects.Any(o => !o.isPrefab && o.GetComponent<vehicleScriptOpp>() != null), 1000);
		v = Engine.objects.Last(o => o.GetComponent<vehicleScriptOpp>() != null);
		// Oncoming traffic uses only the two right lanes, x 2.30 and 6.58, and moves toward
		// negative z.
		Assert.Contains(v.transform.position.x, lanes.Skip(2));
		Do("run 1");
		Assert.True(v.rigidbody.velocity.z < 0);
	}

	[Fact]
	public void ComboTextAddsToTheScoreFloatsUpAndGoes() {
		Start("level1", "run 400");
		Assert.Empty(Clones("comboText"));
		int score;
		// Stops on the frame a combo appears, or when the level changes; the indexing below then
		// fails if no combo came.
		do {
			score = carControlerSec.scoreCount;
			Do("run 1");
		} while (Clones("comboText").Length == 0 && Engine.level == "level1");
		string combo = Clones("comboText")[0].guiText.text;
		Assert.Contains(combo, new[] { "+100", "+200", "+300" });
		// The combo value plus the usual 1 or 2 points of that frame.
		Assert.InRange(carControlerSec.scoreCount - score - int.Parse(combo), 1, 2);
		Do("run 30");
		// After 30 frames the text has floated above y 0.1, and within 40 more it is gone.
		Assert.True(Clones("comboText")[0].transform.position.y > 0.1f);
		Do("run 40");
		Assert.Empty(Clones("comboText"));
	}

	[Fact]
	public void InstructionsShowOnTheFirstLevelOnly() {
		Start("level1", "run 1");
		Assert.NotNull(Find("instructions"));
		Do("tap instructions");
		Assert.Null(Find("instructions"));
		Start("level2", "run 1");
		Assert.Null(Find("instructions"));
	}

	[Fact]
	public void PauseFreezesAndMutesTheLevelAndIgnoresHome() {
		// Once paused, 50 frames and a tap on Home print nothing and leave the score as it was.
		Start("level1", "run 10", "tap Pause");
		Assert.Equal("play", Texture("Pause"));
		Assert.Equal(0, AudioListener.volume);
		int score = carControlerSec.scoreCount;
		Assert.Equal("", Do("run 50", "tap Home"));
		Assert.Equal(score, carControlerSec.scoreCount);
		Do("tap Pause");
		Assert.Equal("pause", Texture("Pause"));
		Assert.True(carControlerSec.scoreCount > score);
	}

	[Fact]
	public void SoundButtonSilencesTheNextLevelsUntilTappedAgain() {
		// The sound setting lives in the static soundTogle, so the menu loaded by Home also starts
		// silent.
		Assert.Contains("audio pause", Start("level1", "run 1", "tap SoundBtn"));
		Assert.Equal("soundOff", Texture("SoundBtn"));
		string output = Do("tap Home");
		Assert.DoesNotContain("audio play", output);
		Assert.Equal("soundOff", Texture("SoundBtn"));
		Assert.Contains("audio play menu", Do("tap SoundBtn"));
		Assert.Equal("soundOn", Texture("SoundBtn"));
	}

	[Fact]
	public void HomeGoesToTheMenu() {
		Assert.Contains("level menu", Start("level1", "run 1", "tap Home"));
	}
}
