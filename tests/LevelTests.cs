/*
 * Plays the level scene through the Play base: each test starts a level with Start, feeds Do a
 * script of steps (waits in seconds of game time, button presses, trigger entries, parcel taps,
 * box drops) and asserts on the game scripts, on PlayerPrefs and on the status text Do returns.
 * Prefs that a level reads, such as coins or the unlocked-level counter, are set before Start so
 * the level picks them up. The win, game-over and star checks rest on timings, so the waits sit
 * just past the delays they test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The level scene (scene 1): what the player does there, each with the rules it rests on.</summary>
public class LevelTests : Play
{
	/// <summary>
	/// Each row gives the level, the chosen truck index, the expected timer, the camera's height
	/// and distance, and the truck's local y after start. For example, level 1 with truck 0 gets
	/// 1000 seconds and a camera at 2 over 5.
	/// </summary>
	[Theory]
	[InlineData(1, 0, 1000f, 2f, 5f, -200f)]
	[InlineData(3, 1, 180f, 5f, 15f, 950f)]
	[InlineData(6, 3, 240f, 5f, 15f, 917.6f)]
	[InlineData(7, 2, 520f, 5f, 15f, -200f)]
	public void LevelStart(int level, int truck, float seconds, float height, float distance, float spawnHeight)
	{
		// Set before Start so the coin label reads "340" once the level loads.
		PlayerPrefs.SetInt("stringToStoreCoins", 340);
		Start(level, 2, truck);
		Assert.Equal(seconds, Manager.timerTime, 0);
		Assert.Equal("340", Logic.coins.GetComponent<Text>().text);
		// Exactly one of the four trucks is active, and it is the chosen index.
		for (int i = 0; i < 4; i++)
			Assert.Equal(i == truck, Logic.playerVehiclesArray[i].activeSelf);
		RCCCarCamera camera = Logic.mainCamera.GetComponent<RCCCarCamera>();
		Assert.Same(Logic.playerVehiclesArray[truck].transform, camera.playerCar);
		Assert.Equal((height, distance), (camera.height, camera.distance));
		// Levels 3-6 move the chosen truck to their spawn point; the others leave it where the scene has it.
		Assert.Equal(spawnHeight, Logic.playerVehiclesArray[truck].transform.localPosition.y, 1);
		// The dialog box and help screen start parked off screen at x -900.
		Assert.Equal(-900, GameObject.Find("DialogBox").transform.localPosition.x);
		Assert.Equal(-900, GameObject.Find("HelpScreen").transform.localPosition.x);
	}

	[Fact]
	public void TimedMode()
	{
		Start(2);
		// Level 2 starts at 120 seconds, so 91 seconds leave 29. The one-second range allows for
		// frame steps.
		Do("wait 91");
		Assert.InRange(Manager.timerTime, 28.5f, 29.5f);
		Assert.True(Playing("FuelSound"));
		// Thirty more seconds pass zero. The fuel-out panel moves on screen to x 0, the controls
		// move away to 900, and the truck is left all but stopped.
		Do("wait 30");
		Assert.True(Manager.FuelEmpty);
		Assert.Equal(0, GameObject.Find("FuelRunout").transform.localPosition.x);
		Assert.Equal(900, Logic.controlsObj.transform.position.x);
		Assert.InRange(Logic.playerVehiclesArray[0].GetComponent<Rigidbody>().velocity.z, 0f, 1f);
	}

	[Fact]
	public void RewardVideoAddsTime()
	{
		Start(2);
		// By 121 seconds the fuel is out, so the video button is on offer. Pressing it asks the ad
		// service for sequence 5.
		Do("wait 121", "press WatchVideo_To_GetTime");
		Assert.Equal(5, ConsoliAds.Instance.Sequences.Last());
		// A watched video sets the timer to 100 and swaps the panels back. The next second proves
		// the timer runs again.
		Do("watched");
		Assert.InRange(Manager.timerTime, 99.9f, 100f);
		Assert.Equal(900, GameObject.Find("FuelRunout").transform.localPosition.x);
		Assert.Equal(0, Logic.controlsObj.transform.localPosition.x);
		Do("wait 1");
		Assert.InRange(Manager.timerTime, 98.9f, 99.1f);
	}

	[Fact]
	public void PauseAndResume()
	{
		Start(2);
		// Equal with no tolerance: while paused the timer does not move at all.
		Assert.Contains("dialog PauseText", Do("press pauseButton"));
		float timer = Manager.timerTime;
		Do("wait 1");
		Assert.Equal(timer, Manager.timerTime);
		Assert.Contains("dialog -", Do("press ResumeBtn"));
		Do("wait 1");
		Assert.InRange(Manager.timerTime, timer - 1.1f, timer - 0.9f);
	}

	[Fact]
	public void PauseIsRefusedWhilePausedOrAfterGameOver()
	{
		Start(2);
		// Counts ad requests so the test can check that a second pause while paused, or a pause
		// after game over, asks for no ad.
		int asked = ConsoliAds.Instance.Sequences.Count;
		Do("press pauseButton", "press pauseButton");
		Assert.Equal(asked + 1, ConsoliAds.Instance.Sequences.Count);
		// On level 2 with the default truck, hurdle2 and then hurdle1 end the run, as 1274 shows.
		Do("press ResumeBtn", "enter hurdle2", "enter hurdle1");
		Assert.Contains("dialog GameOverText", Do("press pauseButton"));
		Assert.Equal(asked + 1, ConsoliAds.Instance.Sequences.Count);
	}

	[Fact]
	public void Level1TutorialWinsAfterTheTenthControl()
	{
		Start(1);
		// Each label shows only while its control is next, and each right press raises
		// tutorialCounter by one.
		for (int i = 0; i < 10; i++)
		{
			Assert.True(Shows("Label" + i));
			Do("press Control" + i);
			Assert.Equal(i + 1, Logic.tutorialCounter);
		}
		// The win comes between 4.5 and 5.5 seconds after the tenth control.
		Do("wait 4.5");
		Assert.False(Manager.winG);
		Assert.Contains("dialog WinText", Do("wait 1"));
		// The win is raised once: the level bar stays hidden behind the win dialog.
		Assert.False(Logic.levelCompleteBarObj.activeSelf);
	}

	[Fact]
	public void LockedTutorialControlDoesNothing()
	{
		Start(1);
		// An out-of-order press leaves the counter at 0 and the first label still showing.
		Do("press Control3");
		Assert.Equal(0, Logic.tutorialCounter);
		Assert.True(Shows("Label0"));
	}

	[Fact]
	public void Level2HandoverPaysAndWins()
	{
		Start(2);
		// The tap arrow needs about 1.5 seconds after arriving. One handover raises the coins from
		// 100 to 200, both in the game and in the saved pref.
		Do("enter Port0", "wait 1.5");
		Assert.True(Logic.tapArrows[0].activeInHierarchy);
		Do("tap Parcel0", "wait 8");
		Assert.Equal(200, GameLogicScript.coinsval);
		Assert.Equal(200, PlayerPrefs.GetInt("stringToStoreCoins"));
		Assert.True(Manager.winG);
		// Level 3 is current now, but the unlocked levels rise by one a win.
		Assert.Equal(2, PlayerPrefs.GetInt("trackcounter"));
		Assert.False(Logic.levelCompleteBarObj.activeSelf);
	}

	[Fact]
	public void TapBesideTheHighlightedParcelDeliversNothing()
	{
		Start(2);
		// Parcel3 is not the parcel this stop highlights, so the coins stay at 100 and there is no
		// win.
		Do("enter Port0", "wait 1.5", "tap Parcel3", "wait 8");
		Assert.Equal(100, GameLogicScript.coinsval);
		Assert.False(Manager.winG);
	}

	[Fact]
	public void Level3HandsOverTwoPairs()
	{
		Start(3);
		Hand("Port1", "Parcel1");
		Assert.Equal(150, GameLogicScript.coinsval);
		// Finishing the first pair opens the next port.
		Assert.True(Logic.DryPorts[2].activeSelf);
		Hand("Port2", "Parcel2");
		Assert.True(Manager.winG);
		Assert.Equal(200, PlayerPrefs.GetInt("stringToStoreCoins"));
		// The first pair's flags, forced after its handover, end nothing.
		Assert.Equal(0, Logic.gameovercounter);
		Assert.False(Logic.levelCompleteBarObj.activeSelf);
	}

	[Fact]
	public void AHandoverHidesTheChosenTruckAndBringsBackOnlyIt()
	{
		// Truck 1 is chosen. During the handover no truck is active, and afterwards only truck 1
		// returns.
		Start(3, 2, 1);
		Do("enter Port1", "wait 1");
		Assert.DoesNotContain(Logic.playerVehiclesArray, truck => truck.activeSelf);
		Do("tap Parcel1", "wait 10");
		Assert.Equal(new[] { false, true, false, false }, Logic.playerVehiclesArray.Select(truck => truck.activeSelf));
	}

	[Fact]
	public void Level4PicksUpThenHandsOverThreePairs()
	{
		Start(4);
		// Level 4's boxes start hidden. Picking up at Port3 shows all of them and pays 50, from
		// 100 to 150.
		Assert.False(Logic.Boxes[0].activeSelf);
		Do("enter Port3", "wait 7");
		Assert.True(Logic.Boxes.All(box => box.activeSelf));
		Assert.Equal(150, GameLogicScript.coinsval);
		Hand("Port4", "Parcel0");
		Hand("Port5", "Parcel1");
		Hand("Port6", "Parcel2");
		Assert.True(Manager.winG);
		Assert.Equal(300, PlayerPrefs.GetInt("stringToStoreCoins"));
		// Checks that no NullReferenceException was reported during the three handovers.
		Assert.Equal(0, Count("NullReferenceException"));
	}

	[Fact]
	public void Level5TransfersAndChecksCargo()
	{
		Start(5);
		// The damaged truck shows about 4 seconds after arrival. Five seconds later its boxes are
		// gone and the player's boxes are all shown.
		Do("enter Port7", "wait 4");
		Assert.True(Shows("DamagedTruck"));
		Do("wait 5");
		Assert.False(Logic.damagetruckboxes[0].activeSelf);
		Assert.True(Logic.Boxes.All(box => box.activeSelf));
		Do("enter Port8", "wait 8", "enter Port9", "wait 12", "enter Port10", "wait 8");
		Assert.True(Manager.winG);
		Assert.Equal(300, PlayerPrefs.GetInt("stringToStoreCoins"));
	}

	[Fact]
	public void Level5CargoCheckFailsOnALostBoxFrom2To5()
	{
		Start(5);
		// Box003 is Boxes[2], since Box002 maps to index 1 (see 1372). Losing it makes the cargo
		// check at Port8 fail about 3 seconds after its text appears.
		Do("enter Port7", "wait 9", "drop Box003", "enter Port8", "wait 4");
		Assert.True(Shows("Level5Text"));
		Assert.Contains("dialog GameOverText", Do("wait 3"));
	}

	[Fact]
	public void Level6PicksUpThreeAndDropsThree()
	{
		// With six levels already unlocked and level 6 the last, the win offers no next button and
		// the counter stays at 6.
		PlayerPrefs.SetInt("trackcounter", 6);
		Start(6);
		Do("enter Port11", "wait 8", "enter Port12", "wait 8", "enter Port13", "wait 8");
		Assert.True(Logic.Boxes.All(box => box.activeSelf));
		Do("enter Port14", "wait 8", "enter Port15", "wait 8", "enter Port16", "wait 8");
		Assert.True(Manager.winG);
		Assert.False(Logic.levelCompleteBarObj.activeSelf);
		Assert.Equal(400, PlayerPrefs.GetInt("stringToStoreCoins"));
		Assert.False(Shows("NextButton"));
		Assert.Equal(6, PlayerPrefs.GetInt("trackcounter"));
	}

	/// <summary>
	/// Ten controls and then 5.1 seconds, just past the win delay that 1110 to 1112 bracket.
	/// </summary>
	void WinLevel1()
	{
		Start(1);
		for (int i = 0; i < 10; i++)
			Do("press Control" + i);
		Do("wait 5.1");
	}

	[Fact]
	public void WinShowsStarsAndOpensTheNextLevel()
	{
		WinLevel1();
		Assert.Contains("dialog WinText", Game.Status());
		Assert.True(Playing("WinSound"));
		// The win makes level 2 current and unlocks it. The stars show 2 seconds later, and Next
		// loads level 2 with its 120-second timer.
		Assert.Equal(2, Manager.currentLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("trackcounter"));
		Assert.Contains("stars 3 ", Do("wait 2"));
		Do("press NextButton");
		Assert.Equal(120, Manager.timerTime, 0);
	}

	[Fact]
	public void ReplayReplaysTheLevelWonAndMainMenuLoadsTheMenu()
	{
		WinLevel1();
		// Restart replays level 1 (1000 seconds), not the level the win made current. Main menu
		// loads scene 0.
		Do("press RestartBtn");
		Assert.Equal(1, Manager.currentLevel);
		Assert.Equal(1000, Manager.timerTime, 0);
		Assert.StartsWith("scene 0", Do("press MainMenuBtn"));
	}

	/// <summary>
	/// On level 2, waiting 65 seconds leaves about 53.5 at the tap and earns 2 stars. Waiting 90
	/// leaves about 28.5 and earns 1.
	/// </summary>
	[Theory]
	[InlineData(65, 2)]
	[InlineData(90, 1)]
	public void StarsFollowTheTimeLeft(int idle, int stars)
	{
		Start(2);
		Do("wait " + idle, "enter Port0", "wait 1.5", "tap Parcel0");
		Assert.Contains("stars " + stars + " ", Do("wait 10"));
	}

	[Fact]
	public void DamageReachingTheTrucksLifeEndsTheRun()
	{
		Start(2);
		// One hurdle2 hit leaves no dialog, and hurdle1 then ends the run.
		Assert.Contains("dialog -", Do("enter hurdle2"));
		Assert.Contains("dialog GameOverText", Do("enter hurdle1"));
		Assert.True(Playing("GameOverSound"));
	}

	[Fact]
	public void DamageBelowLifeGoesOnAndReachingItEndsTheRunOnce()
	{
		// With truck 3, two hurdle2 hits still leave the run going.
		Start(2, 2, 3);
		Assert.Contains("dialog -", Do("enter hurdle2", "enter hurdle2"));
		Assert.Contains("dialog GameOverText", Do("enter hurdle1"));
		// The chosen truck is off the road behind the dialog, so no later hit ends the run again.
		Assert.StartsWith("? no truck is driving", Game.Do("enter hurdle2"));
		// The game-over sound is reported only once across the whole test.
		Assert.Equal(1, Count("gameover sound playing"));
	}

	[Fact]
	public void LosingAllSixBoxesEndsTheRun()
	{
		// After all six drops, the all-boxes text shows within 3.5 seconds, then gives way to game
		// over and hides a second later.
		Start(2);
		foreach (GameObject box in Logic.Boxes)
			Do("drop " + box.name);
		Do("wait 3.5");
		Assert.True(Shows("AllBoxDroppedText"));
		Assert.Contains("dialog GameOverText", Do("wait 3"));
		Do("wait 1");
		Assert.False(Shows("AllBoxDroppedText"));
	}

	[Fact]
	public void AStopWhosePairIsLostEndsTheRun()
	{
		Start(3);
		// On level 3, Port1's pair is Box002 and Box005. Losing both before arrival shows the
		// requirement text and ends the run about 3 seconds later.
		Do("drop Box002", "drop Box005", "enter Port1");
		Assert.True(Shows("ReqText"));
		Assert.Contains("dialog GameOverText", Do("wait 3.1"));
	}

	[Fact]
	public void GearboxButtonsSwitchGear()
	{
		Start(2);
		// Pressing forward switches to reverse: isForwardEnable goes false and only the reverse
		// indicators show. Pressing reverse switches back.
		Do("press gearboxforward");
		Assert.False(Manager.isForwardEnable);
		Assert.Equal((true, true, false, false), (Shows("GearReverse"), Shows("gearboxreverse"), Shows("GearForward"), Shows("gearboxforward")));
		Do("press gearboxreverse");
		Assert.True(Manager.isForwardEnable);
		Assert.Equal((false, false, true, true), (Shows("GearReverse"), Shows("gearboxreverse"), Shows("GearForward"), Shows("gearboxforward")));
	}

	[Fact]
	public void CameraChangeCyclesTheActiveTrucksFourCameras()
	{
		// Each press moves to the next of the four cameras, wrapping from 3 to 0, with exactly one
		// active.
		Start(2, 2, 2);
		foreach (int angle in new[] { 1, 2, 3, 0 })
		{
			Do("press CameraChange_Method");
			Assert.Equal(angle, System.Array.FindIndex(Logic.cameraArray3, camera => camera.activeSelf));
			Assert.Single(Logic.cameraArray3, camera => camera.activeSelf);
		}
	}

	[Fact]
	public void HelpScreenAndMissionInfoShowAndHide()
	{
		// The help screen pauses the game while shown. The info panel shows the current level's
		// mission, Mission3.
		Start(3);
		Assert.Contains("HelpScreen", Do("press showHelpScreen"));
		Assert.True(Manager.pauseStatus);
		Assert.DoesNotContain("HelpScreen", Do("press hideHelpScreen"));
		Assert.False(Manager.pauseStatus);
		Assert.Contains("Mission3", Do("press showInfo"));
		Assert.DoesNotContain("Mission3", Do("press hideInfo"));
	}

	[Fact]
	public void BrakeSoundButtonPlaysTheBrakeSound()
	{
		Start(2);
		Do("press breakSoundPlay");
		Assert.True(Playing("brakesound"));
	}

	[Fact]
	public void HurdlesDamageTheTruckAndWarnForThreeSeconds()
	{
		// With truck 1, hurdle1 brings damage to 1 and Tree1 brings it to 3. Each hit shows its
		// warning for about 3 seconds.
		Start(2, 2, 1);
		Assert.Contains("damage 1 ", Do("enter hurdle1"));
		Assert.True(Shows("Hurdle1Message"));
		Do("wait 3.1");
		Assert.False(Shows("Hurdle1Message"));
		Assert.Contains("damage 3 ", Do("enter Tree1"));
		Assert.True(Shows("Hurdle2Message"));
	}

	[Fact]
	public void ADroppedBoxIsFlaggedChargedAndLeftOnTheRoad()
	{
		Start(2);
		// A drop costs 20 coins, from 100 to 80. The box is flagged by index, unparented from the
		// truck and untagged.
		Assert.Contains("coins 80 ", Do("drop Box002"));
		Assert.True(collisionDetection.droppedBox[1]);
		Assert.True(Shows("BoxDropText"));
		Assert.Null(Logic.Boxes[1].transform.parent);
		Assert.Equal("Untagged", Logic.Boxes[1].tag);
		Do("wait 3.1");
		Assert.False(Shows("BoxDropText"));
	}

	[Fact]
	public void ADropUnder20CoinsChargesNothingAndAnotherBoxIsOnlyLogged()
	{
		// With 10 coins, under the 20 a drop costs, nothing is charged.
		PlayerPrefs.SetInt("stringToStoreCoins", 10);
		Start(2);
		Assert.Contains("coins 10 ", Do("drop Box001"));
		Assert.True(collisionDetection.droppedBox[0]);
		// A box-tagged object outside Boxes is logged as dropped but flags no index, so only one
		// flag is set.
		new GameObject("Crate", typeof(Collider)).tag = "boxes";
		Do("drop Crate");
		Assert.Equal(2, Count("box dropped"));
		Assert.Single(collisionDetection.droppedBox, dropped => dropped);
	}

	[Fact]
	public void ControlsTutorialUnlocksOneByOneThenSwitchesToOnFootControls()
	{
		// Every 2.1 seconds a popup attaches to the next control and unlocks its trigger. The
		// on-foot button has no popup, so it does not advance the popup count.
		Start(2, 1);
		int popup = 0;
		foreach (string control in new[] { "Control0", "Control1", "Control2", "Control3", "Control4", "OnFootButton", "DualTouch1", "DualTouch2" })
		{
			if (control == "OnFootButton")
			{
				Do("press " + control);
				continue;
			}
			Do("wait 2.1");
			GameObject button = GameObject.Find(control), shown = GameObject.Find("TutPopup" + popup);
			Assert.Same(button.transform, shown.transform.parent);
			Assert.True(button.GetComponent<EventTrigger>().enabled);
			if (popup == 0)
			{
				// The first popup sits at x -80, and the next control stays locked until the
				// current one is pressed.
				Assert.Equal(-80, shown.transform.localPosition.x);
				Assert.False(GameObject.Find("Control1").GetComponent<EventTrigger>().enabled);
			}
			Do("press " + control);
			Assert.False(Shows("TutPopup" + popup));
			popup++;
		}
	}

	[Fact]
	public void PortDetectionRaisesArrivalForTheTruckOnly()
	{
		Start(2);
		// A non-truck object entering the port does not count as arrival. The truck's entry is
		// logged once and hides the first level object.
		Engine.Trigger(GameObject.Find("hurdle1"), Logic.DryPorts[0]);
		Assert.False(PortDetection.PortDetected);
		Do("enter Port0");
		Assert.Equal(1, Count("Car Collides"));
		Assert.False(Logic.allLevelsArrayObj[0].activeSelf);
	}
}
