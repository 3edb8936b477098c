/*
 * Tests the menu scripts by sending them a player's key, clicks and messages, stepping frames, and
 * checking what is shown, saved or recorded by Application.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menus: main menu, bus selection, level selection and loading.</summary>
public class MenuTests : SceneTest
{
	[Fact]
	public void MainMenuOpensTheExitDialogTheStoreAndTheBusSelectionAndQuits()
	{
		quitdialogueopen back = Script<quitdialogueopen>("quitdialogueopen");
		GameObject more = Script<moreapps>("moreapps").gameObject;
		GameObject exit = Script<quitgame>("quitgame").gameObject;
		GameObject play = Script<playgame>("playgame").gameObject;
		// Audio starts paused so the check after the Escape frame shows that opening the exit
		// dialog unpauses it.
		AudioListener.pause = true;
		Host.keys.Add(KeyCode.Escape);
		Host.Step();
		Assert.True(back.exitdialoguebox.activeSelf);
		Assert.False(AudioListener.pause);

		more.SendMessage("OnMouseDown");
		// OpenURL only records the address, so its prefix is checked.
		Assert.StartsWith("https://play.google.com/store/apps/developer?id=", Application.requestedURL);
		exit.SendMessage("exitgame");
		Assert.True(Application.quitRequested);
		play.SendMessage("OnMouseDown");
		// The load asked for by the click clears the scene at the end of this frame.
		Host.Step();
		Assert.Equal("bus_selection", Application.loadedLevelName);
		Assert.Empty(Host.objects);
	}

	[Fact]
	public void HornPlaysItsClipOnClick()
	{
		hornplay horn = Script<hornplay>("hornplay");
		AudioSource source = horn.hornobject.AddComponent<AudioSource>();
		horn.sound = new AudioClip { name = "horn" };
		horn.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(new[] { horn.sound }, source.played);
	}

	[Fact]
	public void LeftArrowStepsFromBus1ToBus5AndDownShowingTheLocksOfSavedlevel3()
	{
		PlayerPrefs.SetInt("savedlevel", 3);
		leftarrow arrow = Script<leftarrow>("leftarrow");
		arrow.bus1.SetActive(true);
		arrow.selectbtn.SetActive(true);
		Host.Step();
		GameObject[] buses = { arrow.bus1, arrow.bus2, arrow.bus3, arrow.bus4, arrow.bus5 };
		// Each click shows the previous bus, wrapping from bus1 to bus5. With savedlevel 3, buses
		// 5 and 4 hide the select button and show jeep2lock and their own lock text; buses 3 to 1
		// show no lock text.
		foreach ((GameObject bus, GameObject locktext) in new[] { (arrow.bus5, arrow.lock5text), (arrow.bus4, arrow.lock4text), (arrow.bus3, null), (arrow.bus2, null), (arrow.bus1, null) })
		{
			arrow.gameObject.SendMessage("OnMouseDown");
			Assert.Equal(new[] { bus }, buses.Where(b => b.activeSelf));
			Assert.Equal(locktext == null, arrow.selectbtn.activeSelf);
			Assert.Equal(locktext != null, arrow.jeep2lock.activeSelf);
			Assert.Equal(locktext == null ? 0 : 1, new[] { arrow.lock2text, arrow.lock3text, arrow.lock4text, arrow.lock5text }.Count(l => l.activeSelf));
			Assert.True(locktext?.activeSelf ?? true);
		}
	}

	[Fact]
	public void LevelManageHidesTheOverlaysOfTheLevelsReachedOnly()
	{
		// Each case pairs a savedlevel with the highest level expected open. Only overlays above
		// it stay shown: savedlevel 1 leaves 3 to 10 covered.
		foreach ((int saved, int reached) in new[] { (0, 1), (4, 4), (1, 2) })
		{
			PlayerPrefs.SetInt("savedlevel", saved);
			level_manage manage = Script<level_manage>("level_manage");
			GameObject[] overlays = { manage.level2, manage.level3, manage.level4, manage.level5, manage.level6, manage.level7, manage.level8, manage.level9, manage.level10 };
			foreach (GameObject overlay in overlays) overlay.SetActive(true);
			Host.Step();
			Assert.Equal(Enumerable.Range(2, 9).Select(level => level > reached), overlays.Select(o => o.activeSelf));
		}
	}

	[Fact]
	public void LevelButtonSavesItsLevelAndTheLoadingSceneLoadsIt()
	{
		level_selection button = Script<level_selection>("level_selection");
		button.levelname = "3";
		// The click saves the level name and loads the loading scene, whose script loads that
		// level in its first frame.
		button.gameObject.SendMessage("OnMouseDown");
		Host.Step();
		Assert.Equal("3", PlayerPrefs.GetString("leveltoload"));
		Assert.Equal("loadinglevel", Application.loadedLevelName);
		Script<loadingscript>("loadingscript");
		Host.Step();
		Assert.Equal("3", Application.loadedLevelName);
	}
}
