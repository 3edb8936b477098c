/*
 * Tests the race HUD and the finish-line script. A race is built with every bus and rival shown,
 * and positions and states are put in PlayerPrefs. The player's wheel then rests on the finish
 * line, and the tests check what is shown, what is saved and how many ads are asked for.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The race: its HUD, its start and its finish.</summary>
public class RaceTests : SceneTest
{
	/// <summary>A race level as its scene shows it at first: every bus and rival shown.</summary>
	static finishline Race(int levelnum)
	{
		finishline race = Script<finishline>("finishline");
		race.levelnum = levelnum;
		race.lastposnum = 5;
		foreach (GameObject car in Cars(race).Concat(new[] { race.car1, race.car2, race.car3, race.car4, race.car5 })) car.SetActive(true);
		return race;
	}

	static GameObject[] Cars(finishline race)
	{
		return new[] { race.storagecar1, race.storagecar2, race.storagecar3, race.storagecar4, race.storagecar5, race.playercar1, race.playercar2, race.playercar3, race.playercar4, race.playercar5 };
	}

	[Fact]
	public void HudShowsTheLapTextAndThePositionPlusOne()
	{
		// playercar 1 shows as "2", one more than the saved value.
		PlayerPrefs.SetString("lap", "2/3");
		PlayerPrefs.SetInt("playercar", 1);
		GameObject hud = new GameObject("postext");
		Text position = hud.AddComponent<Text>();
		postext script = hud.AddComponent<postext>();
		Host.Step();
		Assert.Equal("2/3", script.laptext.text);
		Assert.Equal("2", position.text);
	}

	[Fact]
	public void RaceStartShowsTheSelectedBusHidesEliminatedRivalsAndLevel1ResetsThem()
	{
		// With bus3 selected and car2state at 1, only storagecar3 and playercar3 stay shown and
		// car2 is hidden. savedlevel becomes the level number.
		PlayerPrefs.SetString("selectedbus", "bus3");
		PlayerPrefs.SetInt("car2state", 1);
		finishline race = Race(2);
		Host.Step();
		Assert.Equal(new[] { race.storagecar3, race.playercar3 }, Cars(race).Where(c => c.activeSelf));
		Assert.Equal(new[] { race.car1, race.car3, race.car4, race.car5 }, new[] { race.car1, race.car2, race.car3, race.car4, race.car5 }.Where(c => c.activeSelf));
		Assert.Equal(2, PlayerPrefs.GetInt("savedlevel"));

		// Level 1 sets every car state back to 0.
		for (int n = 1; n <= 5; n++) PlayerPrefs.SetInt("car" + n + "state", 1);
		Race(1);
		Host.Step();
		Assert.All(Enumerable.Range(1, 5), n => Assert.Equal(0, PlayerPrefs.GetInt("car" + n + "state")));
	}

	/// <summary>Level 2 with bus1, the positions of the player and the rivals 1 to 5, until the bus reaches the finish line.</summary>
	static finishline Finish(params int[] positions)
	{
		PlayerPrefs.SetString("selectedbus", "bus1");
		PlayerPrefs.SetInt("playercar", positions[0]);
		for (int n = 1; n <= 5; n++) PlayerPrefs.SetInt("car" + n + "pos", positions[n]);
		finishline race = Race(2);
		// Only mywc2 is given, on playercar1. Touching the shown finish line ends the race within
		// 5 frames, raising the wall and asking for one ad.
		race.mywc2 = race.playercar1.AddComponent<WheelCollider>();
		race.mywc2.ground = Shown(race.finishlinee);
		Steps(5);
		Assert.True(race.carwall.activeSelf);
		Assert.Equal(1, AdmobManager.instance.interstitials);
		return race;
	}

	[Fact]
	public void PlayerFinishingLastLosesAndAsksForOneAd()
	{
		// positions[0] is the player; finishing fifth of five loses, and carelim is saved as 6.
		finishline race = Finish(5, 0, 1, 2, 3, 4);
		Assert.True(race.levelloseGUI.activeSelf);
		Assert.False(race.levelwinGUI.activeSelf);
		Assert.Equal(6, PlayerPrefs.GetInt("carelim"));
	}

	[Fact]
	public void RivalFinishingLastIsEliminatedAndHiddenInTheNextLevel()
	{
		// Rival car3 in fifth place is eliminated: its image shows, only car3state is 1, carelim
		// is 3 and timeScale drops to 0.
		finishline race = Finish(2, 0, 1, 5, 3, 4);
		Assert.True(race.levelwinGUI.activeSelf);
		Assert.True(race.car3image.activeSelf);
		Assert.Equal(new[] { 0, 0, 1, 0, 0 }, Enumerable.Range(1, 5).Select(n => PlayerPrefs.GetInt("car" + n + "state")));
		Assert.Equal(3, PlayerPrefs.GetInt("carelim"));
		Assert.Equal(0, Time.timeScale);

		Application.LoadLevel("3");
		// timeScale stays 0, so these frames have a deltaTime of 0, yet Start still runs and hides
		// car3 in the next level.
		Host.Step();
		finishline next = Race(3);
		Host.Step();
		Assert.False(next.car3.activeSelf);
	}
}
