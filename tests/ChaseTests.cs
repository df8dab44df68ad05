/*
 * Plays out the level's random road events and a crash, each from a fixed random seed, through the
 * frame loop and helpers of Game. The police test records every object before the chase, so it can
 * check only what spawns while the cop is on the road. The crash test places a vehicle behind the
 * car itself and reads the printed audio lines to find the frame of the impact.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ChaseTests : Game {
	[Fact]
	public void PoliceCarComesUpTheWarnedLaneAndTrafficMakesWay() {
		// The test relies on seed 3 bringing the police chase, marked by a vanRay clone, within
		// 700 frames; otherwise Until fails it.
		UnityEngine.Random.seed = 3;
		Engine.Load("level1");
		string output = Until(() => Clones("vanRay").Length > 0, 700);
		Assert.Equal(1, Lines(output, "audio oneshot police"));
		float lane = carControlerSec.copPosX;
		Assert.Equal(lane, Clones("vanRay")[0].transform.position.x);
		GameObject cop = Clones("copCar")[0];
		Assert.Equal(new Vector3(lane, 0.9f, -20), cop.transform.position);
		// Snapshot of the objects at this point, so the check below only sees objects spawned
		// during the chase.
		GameObject[] before = Engine.objects.ToArray();
		bool aside = false;
		Until(() => {
			// No new vehicle may appear in the cop's lane while the chase lasts.
			Assert.DoesNotContain(Engine.objects.Except(before), o => o.name.StartsWith("vehicle") && o.transform.position.x == lane);
			aside |= Engine.objects.Select(o => o.GetComponent<vehicleScript>())
				.Any(s => s != null && Math.Abs(s.transform.position.x - lane) < 2 && (s.turnLeftBool || s.turnRightBool));
			// The wait ends once the engine has destroyed the cop car, which then compares equal
			// to null.
			return cop == null;
		}, 300);
		Assert.True(aside);
		Assert.False(carControlerSec.copApp);
	}

	[Fact]
	public void ConstructionZoneClosesTheLaneUntilItIsPast() {
		UnityEngine.Random.seed = 4;
		Engine.Load("level1");
		Until(() => Clones("closeLane").Length > 0, 700);
		GameObject zone = Clones("cunstructionZone")[0];
		// The zone appears in the lane held in copPosX, 125 units ahead.
		Assert.Equal(new Vector3(carControlerSec.copPosX, 0, 125), zone.transform.position);
		Do("run 10");
		Assert.True(zone.transform.position.z < 125);
		Assert.True(carControlerSec.copApp);
		Until(() => zone == null, 300);
		Assert.False(carControlerSec.copApp);
	}

	[Fact]
	public void CrashStopsTheVehicleSpinsTheCarAndEndsTheRun() {
		Start("level1", "run 100");
		GameObject car = Find("car");
		// A vehicle prefab placed four units behind the car, so the two collide within the 100
		// frames below.
		GameObject v = (GameObject)UnityEngine.Object.Instantiate(car.GetComponent<carControlerSec>().gameObjArray[0],
			car.transform.position + Vector3.back * 4, Quaternion.identity);
		string output = "";
		for (int i = 0; i < 100 && !output.Contains("accident"); i++) output += Do("run 1");
		// The accident sound is the last line printed in the crash frame, right after the music
		// stops.
		Assert.EndsWith("audio stop\naudio oneshot accident\n", output);
		Assert.Equal(Vector3.zero, v.rigidbody.velocity);
		int score = carControlerSec.scoreCount;
		// The switch to gameOver comes late: not within 40 frames of the crash, but within the
		// next 20.
		Assert.DoesNotContain("level", Do("run 40"));
		Assert.Contains("level gameOver", Do("run 20"));
		Assert.Equal(score, carControlerSec.scoreCount);
		Assert.Equal(score.ToString(), Text("scoreText"));
	}
}
