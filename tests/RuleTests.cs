/*
 * Pins down the thresholds, wrap-around, caps and failure paths that the scenario tests in
 * JobTests only pass through. It reuses the scene factories from JobTests and checks exact
 * boundary values, such as 299 against 300 points or a timer just above zero. It also checks that
 * state such as damage or a failed clock does not carry over when a mission is loaded again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// PreviousButton from car 0 wraps to car 2. Car 2 needs 600 points, so 599 keeps it locked and
	/// 600 opens it. Two NextButton presses go 2 → 0 → 1, and car 1 at 299 shows its 300-point
	/// lock.
	/// </summary>
	[Fact]
	public void CarLocks_At300And600Points_AndBrowsingWraps ()
	{
		CarSelection selection = World.Showroom ();
		selection.PreviousButton ();
		PlayerPrefs.SetInt ("TotalPoints", 599);
		World.Frames (0.1f);
		Assert.True (selection.C2Locked.activeSelf && selection.Select.activeSelf == false);
		PlayerPrefs.SetInt ("TotalPoints", 600);
		World.Frames (0.1f);
		Assert.True (selection.Select.activeSelf && selection.C2Locked.activeSelf == false);
		selection.NextButton ();
		selection.NextButton ();
		PlayerPrefs.SetInt ("TotalPoints", 299);
		World.Frames (0.1f);
		Assert.True (selection.C1Locked.activeSelf && selection.Select.activeSelf == false);
	}

	/// <summary>
	/// Three paid engine upgrades take 1500 − 900 = 600. The fourth call is refused at the cap,
	/// with the value at 1500 and the bar full, and the button is hidden. Two suspension upgrades
	/// then spend the last 600. The third call, with no coins left, hides that button too.
	/// </summary>
	[Fact]
	public void Upgrades_Cost300_StopAtTheirCaps_AndHideTheirButton ()
	{
		World.New ("Garage");
		PlayerPrefs.SetInt ("totalScore", 1500);
		ColoerSelection garage = World.Garage ();
		World.Frames (0.1f);
		for (int i = 0; i < 4; i++)
		{
			garage.EngineUpgrade ();
		}
		Assert.Equal (1500f, garage.eng01);
		Assert.Equal (1f, garage.engUp.fillAmount);
		Assert.Equal (600, garage.totalCoins);
		Assert.False (garage.engineUpgrade.activeSelf);
		garage.SuspensionUpgrade ();
		garage.SuspensionUpgrade ();
		Assert.Equal (0, garage.totalCoins);
		Assert.True (garage.suspensionUpgrade.activeSelf);
		garage.SuspensionUpgrade ();
		Assert.False (garage.suspensionUpgrade.activeSelf);
	}

	/// <summary>
	/// Only Level03 is saved, so only level 4 opens. Levels 2 and 5 stay locked, which shows each
	/// lock checks just the level before it, not a chain. The mode menu's buttons follow the same
	/// rule.
	/// </summary>
	[Fact]
	public void LevelUnlocks_FollowTheLevelBefore ()
	{
		World.New ("LevelSelection");
		PlayerPrefs.SetInt ("Level03", 1);
		LevelSelection levels = JobTests.Levels ();
		World.Frames (0.1f);
		Assert.True (levels.L4.GetComponent<Image> ().enabled);
		Assert.False (levels.L2.GetComponent<Image> ().enabled || levels.L5.GetComponent<Image> ().enabled);
		Application.LoadLevel ("ModeSelection");
		ModeSelection modes = JobTests.Modes ();
		World.Frames (0.1f);
		GameObject[] buttons = { modes.level02, modes.level03, modes.level04, modes.level05, modes.level06, modes.level07, modes.level08 };
		Assert.Equal (new[] { false, false, true, false, false, false, false }, buttons.Select (b => b.activeSelf));
	}

	/// <summary>
	/// A remaining time of 120 seconds or more reads "2:00", and half a second later it reads
	/// "1:59". From 0.3 seconds, the fail panel is still hidden after one half-second frame and
	/// shows after the next.
	/// </summary>
	[Fact]
	public void MissionTimer_ShowsMinutesAndSeconds_AndFailsAtZero ()
	{
		GameplayManager gm = World.Mission ("01");
		gm.timer = 120.6f;
		World.Frames (0.5f, 4);
		Assert.Equal ("2:00", gm.timerText.text);
		World.Frames (0.5f);
		Assert.Equal ("1:59", gm.timerText.text);
		gm.timer = 0.3f;
		World.Frames (0.5f);
		Assert.False (gm.failPanel.activeSelf);
		World.Frames (0.5f);
		Assert.True (gm.failPanel.activeSelf);
	}

	/// <summary>
	/// After the first stop, the passenger clock allows 50 seconds without failing but not 70. A
	/// mission with no stops must not fail from that clock.
	/// </summary>
	[Fact]
	public void PassengerClock_RunningOutFailsTheMission ()
	{
		GameplayManager gm = World.Mission ("02");
		World.Go ("Door", "Door");
		(BusTrigger first, BusTrigger next) = JobTests.Stops ();
		World.Frames (0.5f, 4);
		World.Enter (first, gm.playerCars[0]);
		World.Frames (10f, 5);
		Assert.False (gm.failPanel.activeSelf);
		World.Frames (10f, 2);
		Assert.True (gm.failPanel.activeSelf);
		gm = World.Mission ("01");
		World.Frames (0.5f, 5);
		Assert.False (gm.failPanel.activeSelf);
	}

	/// <summary>
	/// Two hits fill the meter to 0.4, so each hit adds 0.2. Seven hits would make 1.4, but the
	/// fill stops at 1. A reloaded mission starts empty again.
	/// </summary>
	[Fact]
	public void DamageMeter_FillsWithCollisions_FullAtFive ()
	{
		GameplayManager gm = World.Mission ("01");
		World.Frames (0.5f, 4);
		GameObject wall = World.Go ("Wall");
		World.Hit (gm.playerCars[0], wall);
		World.Hit (gm.playerCars[0], wall);
		World.Frames (0.5f);
		Assert.Equal (0.4f, gm.CImage.fillAmount, 4);
		for (int i = 0; i < 5; i++)
		{
			World.Hit (gm.playerCars[0], wall);
		}
		World.Frames (0.5f);
		Assert.Equal (1f, gm.CImage.fillAmount);
		gm = World.Mission ("01");
		World.Frames (0.5f, 5);
		Assert.Equal (0f, gm.CImage.fillAmount);
	}

	/// <summary>
	/// Light group 6 holds the indicators, with slot 1 for left and slot 0 for right. Group 5 holds
	/// the headlights. A blink is on after 0.25 seconds and off 0.5 seconds later, along with its
	/// sound. HeadLight flips both headlights on each call. The horn sound is still on after 0.75
	/// seconds and off by 1 second.
	/// </summary>
	[Fact]
	public void IndicatorsHeadlightsAndHorn ()
	{
		GameplayManager gm = World.Mission ("01");
		World.Frames (0.25f);
		gm.leftIndicaors ();
		World.Frames (0.25f);
		Assert.True (World.CarLight (gm, 6, 1).enabled && gm.IndicatorSound.activeSelf);
		Assert.False (World.CarLight (gm, 6, 0).enabled);
		World.Frames (0.25f, 2);
		Assert.False (World.CarLight (gm, 6, 1).enabled || gm.IndicatorSound.activeSelf);
		gm.rightIndicatorss ();
		World.Frames (0.25f, 2);
		Assert.True (World.CarLight (gm, 6, 0).enabled);
		Assert.False (World.CarLight (gm, 6, 1).enabled);
		gm.HeadLight ();
		Assert.True (World.CarLight (gm, 5, 0).enabled && World.CarLight (gm, 5, 1).enabled);
		gm.HeadLight ();
		Assert.False (World.CarLight (gm, 5, 0).enabled);
		gm.Horn ();
		World.Frames (0.25f, 3);
		Assert.True (gm.HornSound.activeSelf);
		World.Frames (0.25f);
		Assert.False (gm.HornSound.activeSelf);
	}

	/// <summary>
	/// Pause toggles between paused and playing. On resume it fires the "Hide Pause" animation
	/// trigger. Steering control set through SteerControls only takes effect on the frame after
	/// OkayButton. Releasing B switches back to tilt steering.
	/// </summary>
	[Fact]
	public void PauseControlsAndMissionButtons ()
	{
		GameplayManager gm = World.Mission ("06");
		World.Frames (0.5f, 4);
		gm.Pause ();
		World.Frames (0.5f, 2);
		Assert.True (gm.pausePanel.activeSelf && Time.timeScale == 0);
		Assert.Equal (124.5f, gm.timer);
		gm.Pause ();
		World.Frames (0.5f);
		Assert.False (gm.pausePanel.activeSelf);
		Assert.Equal ("Hide Pause", gm.pauseAnimator.trigger);
		RCCCarControllerV2 car = gm.playerCars[0].GetComponent<RCCCarControllerV2> ();
		gm.TiltControls ();
		Assert.True (car.useAccelerometerForSteer && car.steeringWheelControl == false);
		gm.SteerControls ();
		gm.OkayButton ();
		Assert.True (car.useAccelerometerForSteer);
		World.Frames (0.5f);
		Assert.True (car.steeringWheelControl && car.useAccelerometerForSteer == false);
		gm.ButtonControls ();
		Assert.False (car.useAccelerometerForSteer || car.steeringWheelControl);
		Input.released.Add (KeyCode.B);
		World.Frames (0.5f);
		Assert.True (car.useAccelerometerForSteer);
		gm.RestartGame ();
		Assert.Equal ("06", Application.loadedLevelName);
		gm.next ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		gm.mainMenu ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// The finish still opens the complete panel in scene 09, but it saves no progress for that
	/// scene.
	/// </summary>
	[Fact]
	public void Finish_MarksOnlyScenes01To08 ()
	{
		LevelStatusColliders car = JobTests.StuntLevel ("09");
		World.Frames (0.1f);
		World.Hit (car.gameObject, World.Go ("Finish", "LevelCompleteCollider"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Level09"));
		Assert.True (GameObject.Find ("RCCCanvas").GetComponent<LevelManager> ().levelCompletePanel.activeSelf);
	}

	/// <summary>
	/// Loading and fetching first make both interstitial networks ready. The show list from three
	/// pause-and-resume pairs then gives the order in which pausing tries the networks. The pause
	/// screen also sets its own top-centre banner.
	/// </summary>
	[Fact]
	public void AdOrders_PauseAndCompleteTryVungleFirst_FailTriesHeyzapFirst ()
	{
		GameplayManager gm = World.Mission ("01");
		PlayerPrefs.SetInt ("Ads Off", 0);
		World.Frames (0.5f);
		Vungle.loadAd ("DEFAULT90672");
		Heyzap.HZInterstitialAd.Fetch ();
		for (int i = 0; i < 3; i++)
		{
			gm.Pause ();
			gm.Pause ();
		}
		Assert.Equal (new[] { "Admob", "Vungle DEFAULT90672", "Vungle DEFAULT90672", "Heyzap" }, AdState.shows);
		Assert.Equal ("Banner TOP_CENTER", AdState.banners["defaultBanner"]);
	}

	/// <summary>
	/// "Ads Off" is never set to 0 here, unlike in the ad tests. So the initializer, the banner
	/// script and pausing must leave all three ad records empty.
	/// </summary>
	[Fact]
	public void AdsOff_NothingStartsOrShows ()
	{
		GameplayManager gm = World.Mission ("01");
		World.Make<AdsInitializer> ("Ads");
		World.Make<AdsLevelSelection> ("Banner");
		World.Frames (0.5f, 4);
		gm.Pause ();
		Assert.Empty (AdState.started);
		Assert.Empty (AdState.banners);
		Assert.Empty (AdState.shows);
	}
}
