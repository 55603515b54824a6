/*
 * Covers the traffic crossing. In a started round, a car from SpawnPoolV is held at red and
 * released about three seconds after the light swaps to V. A pool with fewer than two waypoints
 * logs a failure and destroys itself. A fast car behind a slower one stops, takes its speed, and
 * raises the leader's target. A car's destroy timer counts only while it is not paused. Car builds
 * test cars on a straight 1000-unit path along +x.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The traffic crossing (SpawnPool, CarController, RoadController, RoadCheck).</summary>
public class TrafficTests
{
	static IEnumerable<CarController> Cars()
	{
		return Object.FindObjectsOfType(typeof(CarController)).Cast<CarController>();
	}

	[Fact]
	public void CarHeldAtRedIsReleasedThreeSecondsAfterTheSwap()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		Sim.Exec("click Store.MapBtnResponse Map1");
		Sim.Exec("click LevelS.LevelBtnResponse Level1");
		Sim.Exec("click Store.StoreBtnResponse Play");
		Sim.Exec("wait 1");
		var road = Object.FindObjectOfType<RoadController>();
		Assert.NotNull(road);

		// V starts red: its first car stops in the V trigger.
		CarController held = null;
		for (int i = 0; i < 400 && held == null; i++)
		{
			Host.Frame();
			// The held car is found by its pool's object name and a set CheckRoadPause; the loop
			// gives up after 400 frames.
			held = Cars().FirstOrDefault(c => c.transform.parent.name == "SpawnPoolV" && c.CheckRoadPause);
		}
		Assert.NotNull(held);
		Assert.Equal(RoadType.H, road.CanMoveRoadEnum);
		var at = held.transform.position;

		// This waits up to 500 frames for the light to swap from H to V.
		for (int i = 0; i < 500 && road.CanMoveRoadEnum == RoadType.H; i++)
			Host.Frame();
		Assert.Equal(RoadType.V, road.CanMoveRoadEnum);
		// Still held at 2.5 s and freed by 3.5 s puts the release in that window, and the car must
		// not creep while held.
		Host.Run(2.5f);
		Assert.True(held.CheckRoadPause);
		Assert.Equal(at, held.transform.position);
		Host.Run(1);
		Assert.False(held.CheckRoadPause);
		Host.Run(1);
		// A second after release the car must have driven more than one unit along z.
		Assert.True(held.transform.position.z > at.z + 1);
	}

	static SpawnPool Pool(int waypoints)
	{
		var go = new GameObject("Pool");
		for (int i = 0; i < waypoints; i++)
		{
			var w = new GameObject("W" + i);
			w.transform.SetParent(go.transform, false);
			// Waypoints are child objects spaced 10 units apart along x.
			w.transform.position = new Vector3(10 * i, 0, 0);
		}
		var sp = go.AddComponent<SpawnPool>();
		sp.CarList = new List<GameObject>();
		return sp;
	}

	[Fact]
	public void PoolWithFewerThanTwoWaypointsLogsAndDestroysItself()
	{
		TestBase.Fresh();
		var logs = new List<string>();
		var old = Debug.onLog;
		Debug.onLog = logs.Add;
		try
		{
			var bad = Pool(1);
			var good = Pool(2);
			Host.Frame();
			// Two frames let the failing pool log and finish destroying itself; a destroyed Unity
			// object then compares equal to null.
			Host.Frame();
			Assert.Single(logs, l => l.Contains("Init Car Move Path Fail !"));
			Assert.True(bad == null);
			Assert.True(good != null);
		}
		finally
		{
			Debug.onLog = old;
		}
	}

	/// <summary>A car facing +x driving from x to x+1000.</summary>
	static CarController Car(float x, float speed, float destroyTime = 30)
	{
		var go = MapExtras.MakeCar("Car");
		go.transform.rotation = Quaternion.Euler(0, 90, 0);
		var car = go.AddComponent<CarController>();
		car.Init(3, speed, destroyTime, new List<Vector3> { new Vector3(x, 0, 0), new Vector3(x + 1000, 0, 0) });
		return car;
	}

	[Fact]
	public void CarStopsBehindSlowerCarTakingItsSpeedAndRaisesTheLeadersTarget()
	{
		TestBase.Fresh();
		// The follower starts 5 units behind the leader at twice its speed, so it catches up at
		// once.
		var leader = Car(10, 6);
		var follower = Car(5, 12);
		Host.Frame();
		// After one frame the follower is down near the leader's 6, and the leader's target has
		// risen to the follower's 12.
		Assert.True(follower.moveSpeed < 7);
		Assert.Equal(12, leader.targetSpeed);
		float x = follower.transform.position.x;
		Host.Frame();
		// On the next frame the follower stays put while it is stopped.
		Assert.Equal(x, follower.transform.position.x);

		// The leader eases toward the raised target and pulls away; the follower drives on once clear.
		Host.Run(4);
		Assert.True(leader.moveSpeed > 10);
		Assert.True(follower.transform.position.x > x + 5);
	}

	[Fact]
	public void DestroyTimerDoesNotCountWhilePaused()
	{
		TestBase.Fresh();
		// A destroy time of 2 s: it survives 5 s paused and 1.5 s unpaused, then is gone by 2.5 s
		// unpaused.
		var car = Car(0, 5, 2);
		car.CheckRoadPause = true;
		Host.Run(5);
		Assert.True(car != null);
		car.CheckRoadPause = false;
		Host.Run(1.5f);
		Assert.True(car != null);
		Host.Run(1);
		Assert.True(car == null);
	}
}
