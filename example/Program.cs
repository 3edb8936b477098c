// The start: plays Unity's part for the game's scripts of src/, with the stand-in host of stubs/. It
// builds each scene's objects as the scene would link them, sends a player's clicks and key, the bus's
// wheel contacts and the passenger's trigger at the bus door, steps frames, and prints what shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scene("mainmenu");
quitdialogueopen back = Add<quitdialogueopen>("quitdialogueopen");
GameObject more = Add<moreapps>("moreapps").gameObject;
GameObject play = Add<playgame>("playgame").gameObject;
Host.keys.Add(KeyCode.Escape);
Frames(1);
Host.keys.Clear();
Show();
more.SendMessage("OnMouseDown");
play.SendMessage("OnMouseDown");
Frames(1);

Scene(Application.loadedLevelName);
leftarrow arrow = Add<leftarrow>("leftarrow");
arrow.bus1.SetActive(true);
arrow.selectbtn.SetActive(true);
Frames(1);
for (int click = 0; click < 3; click++)
{
	arrow.gameObject.SendMessage("OnMouseDown");
	Show();
}
// Written by the bus select button, which is not in src/.
PlayerPrefs.SetString("selectedbus", "bus1");
Load("levelselection");

level_manage manage = Add<level_manage>("level_manage");
foreach (var overlay in typeof(level_manage).GetFields().Where(f => f.FieldType == typeof(GameObject))) ((GameObject)overlay.GetValue(manage)).SetActive(true);
level_selection button = Add<level_selection>("level1button");
button.levelname = "1";
Frames(1);
Show();
button.gameObject.SendMessage("OnMouseDown");
Frames(1);

Scene(Application.loadedLevelName);
Add<loadingscript>("loadingscript");
Frames(1);

Scene(Application.loadedLevelName);
Console.WriteLine("(a parking level)");
parking_manage parking = Add<parking_manage>("parking_manage");
Timer();
WheelCollider[] wheels = Wheels(parking.jeep1);
(parking.mywc, parking.mywc2, parking.mywc3, parking.mywc4) = (wheels[0], wheels[1], wheels[2], wheels[3]);
Collider stand = Shown(parking.stopstand);
Frames(30);
Rest(wheels, stand);
Frames(1);
Show();

Load("2");
Console.WriteLine("(a passenger level)");
passenger_stop_manage stop = Add<passenger_stop_manage>("passenger_stop_manage");
stop.gameObject.AddComponent<Animator>();
Timer();
wheels = Wheels(stop.Bus);
(stop.mywc, stop.mywc2, stop.mywc3, stop.mywc4) = (wheels[0], wheels[1], wheels[2], wheels[3]);
stop.Bus2.AddComponent<Rigidbody>();
stop.noofpassengers = 1;
stop.totalpassenger = 1;
FollowTarget walk = stop.passengeronstop.AddComponent<FollowTarget>();
walk.enabled = false;
walk.speed = 2;
walk.target = stop.entrancepoint1;
stop.passengeronstop.SetActive(true);
Collider door = stop.entrancepoint1.AddComponent<Collider>();
door.transform.position = new Vector3(0, 0, 1);
Collider exitstop = stop.stop1.AddComponent<Collider>();
exitstop.transform.position = new Vector3(20, 0, 0);
Add<ArrowGPS>("ArrowGPS");
Frames(1);
Rest(wheels, Shown(stop.stopstand));
Frames(1);
while (!walk.transform.position.Equals(door.transform.position)) Frames(1);
Console.WriteLine("the passenger reaches the bus door");
stop.gameObject.SendMessage("OnTriggerEnter", door);
Frames(1);
Show();
Rest(wheels, exitstop);
Frames(60);
Show();

Load("3");
Console.WriteLine("(a race level)");
// Written during the race by the race's position script, which is not in src/: the player first,
// rival 4 last.
PlayerPrefs.SetInt("playercar", 0);
for (int n = 1; n <= 5; n++) PlayerPrefs.SetInt("car" + n + "pos", n == 4 ? 5 : n);
PlayerPrefs.SetString("lap", "3/3");
finishline race = Add<finishline>("finishline");
race.levelnum = 3;
race.lastposnum = 5;
foreach (GameObject car in new[] { race.car1, race.car2, race.car3, race.car4, race.car5 }) car.SetActive(true);
GameObject hud = new GameObject("postext");
hud.AddComponent<Text>();
hud.AddComponent<postext>().laptext.gameObject.SetActive(true);
hornplay horn = Add<hornplay>("hornplay");
horn.hornobject = race.playercar1;
race.playercar1.AddComponent<AudioSource>();
horn.sound = new AudioClip { name = "horn" };
race.mywc2 = race.playercar1.AddComponent<WheelCollider>();
Frames(1);
horn.gameObject.SendMessage("OnMouseDown");
race.mywc2.ground = Shown(race.finishlinee);
Frames(2);
Show();

Load("mainmenu");
Add<quitgame>("quitgame").gameObject.SendMessage("exitgame");

static T Add<T>(string name) where T : MonoBehaviour => new GameObject(name).AddComponent<T>();

static void Frames(int count)
{
	for (int i = 0; i < count; i++) Host.Step();
}

static void Scene(string name) => Console.WriteLine("\n== scene " + name);

// Where no script of src/ moves on to the next scene, the example loads it itself.
static void Load(string level)
{
	Console.WriteLine("\n(the example loads " + level + " itself)");
	Application.LoadLevel(level);
	Frames(1);
	Scene(level);
}

static void Show()
{
	var shown = Host.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Text>() is Text text ? o.name + " \"" + text.text + "\"" : o.name);
	Console.WriteLine("shows: " + string.Join(", ", shown));
}

static void Timer()
{
	timeleft timer = Add<timeleft>("timeleft");
	timer.gameObject.AddComponent<Text>();
	timer.timer = 60;
}

// A bus's four wheels, on the bus, which gets its Rigidbody.
static WheelCollider[] Wheels(GameObject bus)
{
	bus.AddComponent<Rigidbody>();
	return Enumerable.Range(0, 4).Select(i => bus.AddComponent<WheelCollider>()).ToArray();
}

static Collider Shown(GameObject ground)
{
	ground.SetActive(true);
	return ground.AddComponent<Collider>();
}

static void Rest(WheelCollider[] wheels, Collider ground)
{
	foreach (WheelCollider wheel in wheels) wheel.ground = ground;
}
