/*
 * Tests the countdown, the parking level and the passenger level. Each test builds the scene from
 * linked objects, rests wheels on a stand or stop, and steps 0.02-second frames. It then checks
 * what is shown, held kinematic or counted.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The parking and passenger levels and their countdown.</summary>
public class LevelTests : SceneTest
{
	/// <summary>
	/// timeleft's Start takes the Text on its own object, so the Text goes on before the first
	/// frame.
	/// </summary>
	static timeleft Timer(float seconds)
	{
		timeleft timer = Script<timeleft>("timeleft");
		timer.gameObject.AddComponent<Text>();
		timer.timer = seconds;
		return timer;
	}

	[Fact]
	public void TimerRunsOutAndShowsLevelFailedButNotWhilePaused()
	{
		timeleft timer = Timer(1);
		timeleft.islevelfailed = true;
		// The first frame runs Start, which clears the pause, then one Update: 1 - 0.02 leaves
		// 0.98 seconds.
		Host.Step();
		Assert.False(timeleft.islevelfailed);
		timeleft.islevelfailed = true;
		float left = timer.timer;
		Steps(100);
		Assert.Equal(left, timer.timer);
		Assert.False(timer.levelfailedGUI.activeSelf);

		timeleft.islevelfailed = false;
		// 100 frames of 0.02 seconds are 2 seconds, more than the 0.98 left, so the timer clamps
		// at 0, shows "0" and sets the pause.
		Steps(100);
		Assert.True(timer.levelfailedGUI.activeSelf);
		Assert.True(timeleft.islevelfailed);
		Assert.Equal("0", timer.GetComponent<Text>().text);
	}

	[Fact]
	public void ParkingCompletesWhenAllFourWheelsOfTheSelectedBusRestOnTheStand()
	{
		PlayerPrefs.SetString("selectedbus", "bus2");
		parking_manage parking = Script<parking_manage>("parking_manage");
		timeleft timer = Timer(60);
		WheelCollider[] wheels = Wheels(parking, parking.jeep2, "mywc5", "mywc6", "mywc7", "mywc8");
		Collider stand = Shown(parking.stopstand);
		Host.Step();
		Assert.Equal(new[] { parking.jeep2 }, new[] { parking.jeep1, parking.jeep2, parking.jeep3, parking.jeep4, parking.jeep5 }.Where(j => j.activeSelf));

		// Three wheels of four on the stand bring no completion screen, and the timer keeps
		// running.
		Rest(stand, wheels.Take(3).ToArray());
		Host.Step();
		Assert.False(parking.complete_game_GUI.activeSelf);
		Assert.False(timeleft.islevelfailed);

		Rest(stand, wheels[3]);
		Host.Step();
		Assert.True(parking.complete_game_GUI.activeSelf);
		Assert.True(parking.level_complete_text.activeSelf);
		Assert.True(parking.jeep2.rigidbody.isKinematic);
		float left = timer.timer;
		Steps(10);
		Assert.Equal(left, timer.timer);
	}

	/// <summary>A passenger level with the selected bus, its wheels, and a passenger waiting to walk to its door.</summary>
	static passenger_stop_manage Passengers(string bus, out WheelCollider[] wheels)
	{
		PlayerPrefs.SetString("selectedbus", bus);
		passenger_stop_manage stop = Script<passenger_stop_manage>("passenger_stop_manage");
		stop.gameObject.AddComponent<Animator>();
		Timer(60);
		wheels = bus == "bus1" ? Wheels(stop, stop.Bus, "mywc", "mywc2", "mywc3", "mywc4") : Wheels(stop, stop.Bus2, "mywc5", "mywc6", "mywc7", "mywc8");
		(bus == "bus1" ? stop.Bus2 : stop.Bus).AddComponent<Rigidbody>();
		FollowTarget walk = stop.passengeronstop.AddComponent<FollowTarget>();
		// Disabled so the passenger stays put until the bus stands still at the stand.
		walk.enabled = false;
		walk.speed = 1;
		walk.target = bus == "bus1" ? stop.entrancepoint1 : stop.entrancepoint2;
		stop.passengeronstop.SetActive(true);
		stop.stop1.AddComponent<Collider>();
		stop.stop1.transform.position = new Vector3(10, 0, 0);
		stop.totalpassenger = 1;
		return stop;
	}

	[Fact]
	public void PassengersBoardAtTheStandAndGetOffAtTheStopUntilTheLevelCompletes()
	{
		passenger_stop_manage stop = Passengers("bus1", out WheelCollider[] wheels);
		stop.noofpassengers = 2;
		Collider door = stop.entrancepoint1.AddComponent<Collider>();
		stop.entrancepoint1.transform.position = new Vector3(0, 0, 5);
		ArrowGPS arrow = Script<ArrowGPS>("ArrowGPS");
		Rest(Shown(stop.stopstand), wheels);
		Host.Step();
		Assert.True(stop.Bus.rigidbody.isKinematic);
		Assert.True(stop.passengeronstop.GetComponent<FollowTarget>().enabled);
		Assert.True(stop.stop1.activeSelf);
		Assert.True(timeleft.islevelfailed);
		Assert.Equal(2, stop.GetComponent<Animator>().GetFloat("iswalk"));
		Steps(10);
		// The walker misses the frame in which it is enabled, since that frame's running scripts
		// were already gathered. The next 10 frames move it 10 × 0.02 × speed 1 = 0.2 toward the
		// door at z 5.
		Assert.Equal(0.2f, stop.passengeronstop.transform.position.z, 3);

		// With noofpassengers at 2, the first door trigger keeps the bus held; the second releases
		// it and points the GPS at stop1.
		stop.gameObject.SendMessage("OnTriggerEnter", door);
		Assert.True(stop.Bus.rigidbody.isKinematic);
		stop.gameObject.SendMessage("OnTriggerEnter", door);
		Assert.False(stop.Bus.rigidbody.isKinematic);
		Assert.Same(stop.stop1, ArrowGPS.target);
		Host.Step();
		// From the arrow at the origin to stop1 at (10, 0, 0), the yaw is atan2(10, 0) / 2 = π/4,
		// so rotation.y = sin(π/4) ≈ 0.7071.
		Assert.Equal(0.7071f, arrow.transform.rotation.y, 3);

		Rest(stop.stop1.GetComponent<Collider>(), wheels);
		// Resting on the stop holds the bus again. 40 frames (0.8 s) are too few for the
		// completion screen; 60 frames (1.2 s) bring it, with one exiting passenger clone.
		Steps(40);
		Assert.True(stop.Bus.rigidbody.isKinematic);
		Assert.Equal(1, stop.GetComponent<Animator>().GetFloat("iswalk"));
		Assert.False(stop.levelcompleteGUI.activeSelf);
		Steps(20);
		Assert.Single(Host.objects, o => o.name == "passengertoexit(Clone)");
		Assert.True(stop.levelcompleteGUI.activeSelf);
		Assert.True(stop.levelcompletetext.activeSelf);
	}

	[Fact]
	public void Bus2LetsThePassengerOffAndALevelLeftUnfinishedCountsAfreshWhenPlayedAgain()
	{
		passenger_stop_manage stop = Passengers("bus2", out WheelCollider[] wheels);
		stop.totalpassenger = 2;
		Rest(Shown(stop.stop1), wheels);
		Host.Step();
		Assert.True(stop.Bus2.rigidbody.isKinematic);
		Assert.Equal(1, stop.GetComponent<Animator>().GetFloat("iswalk"));
		Steps(110);
		Assert.True(stop.nextpassneger.activeSelf);

		// The next frame unloads every object. Statics are reset only in the constructor, so the
		// second play must still complete with one passenger.
		Application.LoadLevel("mainmenu");
		Host.Step();
		stop = Passengers("bus2", out wheels);
		Rest(Shown(stop.stop1), wheels);
		Steps(60);
		Assert.True(stop.levelcompleteGUI.activeSelf);
	}
}
