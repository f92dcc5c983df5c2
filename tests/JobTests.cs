/*
 * Each test builds a small scene through the World helper and runs the game's own scripts against
 * it. The steps are: create components, wire their fields, advance simulated frames, then check
 * GameObject state, PlayerPrefs and the last loaded level name. Values saved in PlayerPrefs carry
 * over within a test and join the screens together. For example, cash from a finished mission must
 * still be there when the garage spends it. Several factory methods here are internal static, so
 * RuleTests can build the same scenes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, through the scripts as a scene holds them.
/// </summary>
public class JobTests
{
	/// <summary>
	/// The loading screen starts inactive and must be active after one second, then hidden after
	/// seven more. Calling Sound twice shows that it flips AudioListener.pause rather than setting
	/// it. RateUs and MoreGames must each open one store link, which gives the count of 2.
	/// </summary>
	[Fact]
	public void MainMenu_HidesLoadingAndOpensTheGame ()
	{
		World.New ("MainMenu");
		MainMenu menu = World.Make<MainMenu> ("Menu");
		menu.LoadingScreen = World.Go ("Loading", active: false);
		World.Frames (1f);
		Assert.True (menu.LoadingScreen.activeSelf);
		World.Frames (1f, 7);
		Assert.False (menu.LoadingScreen.activeSelf);
		menu.Sound ();
		Assert.True (AudioListener.pause);
		menu.Sound ();
		Assert.False (AudioListener.pause);
		menu.RateUs ();
		menu.MoreGames ();
		Assert.Equal (2, Application.openedURLs.Count (url => url.StartsWith ("https://play.google.com/store/apps/")));
		menu.Play ();
		Assert.Equal ("CarSelection", Application.loadedLevelName);
	}

	/// <summary>
	/// The saved "Car" value is a zero-based index, so 2 picks the third prefab. That clone must
	/// sit at the manager's own position, and no other car may be spawned. The menu stays hidden
	/// until the same seven-second loading period has passed.
	/// </summary>
	[Fact]
	public void MenuWithSavedCar_SpawnsItThenShowsTheMenu ()
	{
		World.New ("MainMenu");
		PlayerPrefs.SetInt ("Car", 2);
		MainMenuManager manager = World.Make<MainMenuManager> ("CarSpot");
		manager.transform.position = new Vector3 (1, 2, 3);
		manager.car01 = Host.Asset (World.Go ("car01"));
		manager.car02 = Host.Asset (World.Go ("car02"));
		manager.car03 = Host.Asset (World.Go ("car03"));
		manager.car04 = Host.Asset (World.Go ("car04"));
		manager.LoadingScreen = World.Go ("Loading");
		manager.MainMenu = World.Go ("Menu");
		World.Frames (1f);
		World.AssertNear (manager.transform.position, GameObject.Find ("car03(Clone)").transform.position);
		Assert.Null (GameObject.Find ("car01(Clone)"));
		Assert.False (manager.MainMenu.activeSelf);
		World.Frames (1f, 7);
		Assert.False (manager.LoadingScreen.activeSelf);
		Assert.True (manager.MainMenu.activeSelf);
		manager.Play ();
		Assert.Equal ("ModeSelection", Application.loadedLevelName);
		manager.SelectCar ();
		Assert.Equal ("CarSelection", Application.loadedLevelName);
	}

	/// <summary>
	/// Right after start, the showcase car must be unable to drive and must have its engine off.
	/// One NextButton press moves to car 1. With no points, car 1 shows its lock and hides Select.
	/// After 40 × 0.05 = 2 seconds the camera has reached its new spot. Setting TotalPoints to 300
	/// unlocks car 1 on the next frame, and selecting it saves index 1.
	/// </summary>
	[Fact]
	public void CarSelection_LocksBrowsesAndSavesTheCar ()
	{
		CarSelection selection = World.Showroom ();
		World.Frames (0.05f);
		RCCCarControllerV2 showcase = selection.objects[1].GetComponent<RCCCarControllerV2> ();
		Assert.False (showcase.canControl || showcase.runEngineAtAwake || showcase.engineRunning);
		selection.NextButton ();
		World.Frames (0.05f, 40);
		Assert.True (selection.C1Locked.activeSelf);
		Assert.False (selection.Select.activeSelf);
		World.AssertNear (new Vector3 (10, 1, -15), Camera.main.transform.position);
		PlayerPrefs.SetInt ("TotalPoints", 300);
		World.Frames (0.05f);
		Assert.True (selection.Select.activeSelf);
		selection.SelectButton ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Car"));
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	/// <summary>
	/// The garage camera starts on path 0. NextBus moves it to path 1 within 1.1 seconds, which
	/// also steps CarSelection to the locked car 1. Releasing Q goes back to path 0, where Select
	/// shows. PreviousBus from 0 wraps to index 3, so the paths form a loop of at least four
	/// entries.
	/// </summary>
	[Fact]
	public void GarageCamera_FollowsThePathsAndStepsCarSelection ()
	{
		CarSelection selection = World.Showroom ();
		CameraAnimations garage = World.Make<CameraAnimations> ("GarageCamera");
		garage.transform.position = new Vector3 (592.7405f, 27.56996f, 284.7844f);
		World.Frames (0.1f);
		garage.NextBus ();
		World.Frames (0.1f, 11);
		Assert.Equal (1, garage.busIndex);
		World.AssertNear (new Vector3 (584.9349f, 27.5625f, 305.799f), garage.transform.position);
		Assert.True (selection.C1Locked.activeSelf);
		Input.released.Add (KeyCode.Q);
		World.Frames (0.1f, 12);
		Assert.Equal (0, garage.busIndex);
		World.AssertNear (new Vector3 (592.749f, 27.57f, 284.793f), garage.transform.position);
		Assert.True (selection.Select.activeSelf);
		garage.PreviousBus ();
		World.Frames (0.1f, 11);
		Assert.Equal (3, garage.busIndex);
		World.AssertNear (new Vector3 (347.1679f, 27.97334f, 187.1739f), garage.transform.position);
		Assert.True (selection.C2Locked.activeSelf);
	}

	/// <summary>
	/// Car index 2 is spawned as "Car2(Clone)" at carPoint and starts with texture 3. TexTwo
	/// switches to texture 4 and saves 4 as CarColor. The saved upgrade keys end in the car index
	/// plus one as two digits, so index 2 uses "COM03" and "eng03". The two upgrades cost 300 each:
	/// 1000 − 600 = 400, which must show in both PlayerPrefs and the coin text. Holding R clears
	/// both upgrade values.
	/// </summary>
	[Fact]
	public void Customisation_PaintsUpgradesAndResets ()
	{
		World.New ("Garage");
		PlayerPrefs.SetInt ("Car", 2);
		PlayerPrefs.SetInt ("totalScore", 1000);
		ColoerSelection garage = World.Garage ();
		World.Frames (0.1f);
		GameObject car = GameObject.FindGameObjectWithTag ("PlayerCar");
		Assert.Equal ("Car2(Clone)", car.name);
		World.AssertNear (garage.carPoint.position, car.transform.position);
		Assert.Same (garage.textures[3], car.GetComponentInChildren<Renderer> ().material.mainTexture);
		garage.TexTwo ();
		garage.SuspensionUpgrade ();
		garage.EngineUpgrade ();
		World.Frames (0.1f);
		Assert.Same (garage.textures[4], car.GetComponentInChildren<Renderer> ().material.mainTexture);
		Assert.Equal (4, PlayerPrefs.GetInt ("CarColor"));
		Assert.Equal (0.1f, PlayerPrefs.GetFloat ("COM03"));
		Assert.Equal (1000f, PlayerPrefs.GetFloat ("eng03"));
		Assert.Equal (400, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal ("400", garage.totalCoinsText.text);
		Input.held.Add (KeyCode.R);
		World.Frames (0.1f);
		Assert.Equal (0f, PlayerPrefs.GetFloat ("COM03") + PlayerPrefs.GetFloat ("eng03"));
		garage.Back ();
		Assert.Equal ("ModeSelection", Application.loadedLevelName);
		garage.Ready ();
		Assert.Equal ("ModeSelection", Application.loadedLevelName);
	}

	/// <summary>
	/// Wires the mode menu with its two panels and a hidden loading screen. It also adds eight
	/// level buttons named Level1 to Level8, which buttons[0..7] fill in order.
	/// </summary>
	internal static ModeSelection Modes ()
	{
		ModeSelection modes = World.Make<ModeSelection> ("Modes");
		modes.modeSelection = World.Go ("Modes");
		modes.levelSelection = World.Go ("Levels");
		modes.loadingScreen = World.Go ("Loading", active: false);
		GameObject[] buttons = Enumerable.Range (1, 8).Select (i => World.Go ("Level" + i)).ToArray ();
		modes.level01 = buttons[0];
		modes.level02 = buttons[1];
		modes.level03 = buttons[2];
		modes.level04 = buttons[3];
		modes.level05 = buttons[4];
		modes.level06 = buttons[5];
		modes.level07 = buttons[6];
		modes.level08 = buttons[7];
		return modes;
	}

	/// <summary>
	/// With nothing saved, only the first level button is active. After CareerMode, the loading
	/// screen covers both panels for the first second. Once it hides, only the level panel comes
	/// back. Level buttons load scenes named by two-digit number, so Level03 loads "03".
	/// </summary>
	[Fact]
	public void ModeSelection_NewSaveCareerShowsTheLevelPanel ()
	{
		World.New ("ModeSelection");
		ModeSelection modes = Modes ();
		World.Frames (1f);
		Assert.True (modes.level01.activeSelf);
		Assert.False (modes.level02.activeSelf);
		modes.CareerMode ();
		World.Frames (1f);
		Assert.True (modes.loadingScreen.activeSelf);
		Assert.False (modes.modeSelection.activeSelf || modes.levelSelection.activeSelf);
		World.Frames (1f, 7);
		Assert.False (modes.loadingScreen.activeSelf);
		Assert.True (modes.levelSelection.activeSelf);
		modes.Level03 ();
		Assert.Equal ("03", Application.loadedLevelName);
		modes.FreeMode ();
		Assert.Equal ("FreeRoam", Application.loadedLevelName);
		modes.Back ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// The fields L2 to L11 and LL2 to LL11 are set by name through reflection, which fills twenty
	/// fields in the loop. If one of them is missing, GetField returns null and SetValue throws, so
	/// the helper fails before the test begins.
	/// </summary>
	internal static LevelSelection Levels ()
	{
		LevelSelection levels = World.Make<LevelSelection> ("Levels");
		for (int i = 2; i <= 11; i++)
		{
			typeof (LevelSelection).GetField ("L" + i).SetValue (levels, World.Make<Image> ("L" + i).gameObject);
			typeof (LevelSelection).GetField ("LL" + i).SetValue (levels, World.Make<Image> ("LL" + i).gameObject);
		}
		levels.LoadingScreen = World.Go ("Loading");
		return levels;
	}

	/// <summary>
	/// Saving Level01 as done unlocks only level 2. That means L2's image is enabled and its LL2
	/// object is hidden. Level 3 stays locked, with LL3 active and its image on. Scene names are
	/// not uniform: Level01 loads "Level01" while Level08 loads "Level04Rev".
	/// </summary>
	[Fact]
	public void LevelSelection_UnlocksAfterTheLevelBefore ()
	{
		World.New ("LevelSelection");
		PlayerPrefs.SetInt ("Level01", 1);
		LevelSelection levels = Levels ();
		World.Frames (1f);
		Assert.True (levels.L2.GetComponent<Image> ().enabled);
		Assert.False (levels.LL2.activeSelf);
		Assert.False (levels.L3.GetComponent<Image> ().enabled);
		Assert.True (levels.LL3.activeSelf && levels.LL3.GetComponent<Image> ().enabled);
		Assert.True (levels.LoadingScreen.activeSelf);
		World.Frames (1f, 7);
		Assert.False (levels.LoadingScreen.activeSelf);
		levels.Back ();
		Assert.Equal ("CarSelection", Application.loadedLevelName);
		levels.Level01 ();
		Assert.Equal ("Level01", Application.loadedLevelName);
		levels.Level08 ();
		Assert.Equal ("Level04Rev", Application.loadedLevelName);
	}

	/// <summary>
	/// The saved index 1 must turn on exactly the matching car and camera pair out of three. The
	/// others stay inactive.
	/// </summary>
	[Fact]
	public void ActiveCar_TurnsOnTheSavedCarAndItsCamera ()
	{
		World.New ("01");
		PlayerPrefs.SetInt ("Car", 1);
		ActiveCar active = World.Make<ActiveCar> ("ActiveCar");
		active.objects = Enumerable.Range (0, 3).Select (i => World.Go ("Car" + i, active: false)).ToArray ();
		active.Cameras = Enumerable.Range (0, 3).Select (i => World.Go ("Camera" + i, active: false)).ToArray ();
		World.Frames (0.1f);
		Assert.True (active.objects[1].activeSelf && active.Cameras[1].activeSelf);
		Assert.False (active.objects[0].activeSelf || active.Cameras[0].activeSelf || active.objects[2].activeSelf);
	}

	/// <summary>
	/// The night setting is forced on the SoundManager, so the sun is expected at zero intensity.
	/// Entering the mission trigger freezes the car's rigidbody while the pick-up camera runs. Five
	/// seconds later the car is free and the main camera is back. The complete panel waits between
	/// 4.5 and 6 seconds after the finish rotation starts. The 510 cash earned is added to the
	/// stored 100, giving 610. The garage upgrade then takes 300 of it: 610 − 300 = 310. The key is
	/// "COM02" because the car index is 1.
	/// </summary>
	[Fact]
	public void BusMission_PlaysWithTheSavedCarAndPaysTheGarage ()
	{
		GameplayManager gm = World.Mission ("03");
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().isDay = false;
		PlayerPrefs.SetInt ("Car", 1);
		PlayerPrefs.SetInt ("totalScore", 100);
		World.Frames (0.5f, 4);
		Assert.True (gm.playerCars[1].activeSelf);
		Assert.False (gm.playerCars[0].activeSelf);
		Assert.Equal ("Hide Loading", gm.loadingPanel.GetComponent<Animator> ().trigger);
		Assert.Equal (4f, gm.mainCam.GetComponent<RCCCarCamera> ().height);
		Assert.Equal (0f, GameObject.Find ("Sun").GetComponent<Light> ().intensity);
		World.Enter (gm, gm.playerCars[1]);
		Assert.Equal (RigidbodyConstraints.FreezeAll, gm.playerCars[1].GetComponent<Rigidbody> ().constraints);
		Assert.True (gm.pickCam.activeSelf);
		World.Frames (0.5f, 10);
		Assert.Equal (RigidbodyConstraints.None, gm.playerCars[1].GetComponent<Rigidbody> ().constraints);
		Assert.True (gm.mainCam.activeSelf && gm.pickCam.activeSelf == false);
		gm.StartCoroutine ("MissionCompleteRotation");
		Assert.True (gm.actionCam.activeSelf);
		World.Frames (0.5f, 9);
		Assert.False (gm.completePanel.activeSelf);
		World.Frames (0.5f, 3);
		Assert.True (gm.completePanel.activeSelf);
		Assert.Equal ("CASH EARNED : $ 510", gm.scoreText.text);
		Assert.Equal (610, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level03"));
		Application.LoadLevel ("Garage");
		ColoerSelection garage = World.Garage ();
		World.Frames (0.1f);
		GameObject car = GameObject.FindGameObjectWithTag ("PlayerCar");
		Assert.Equal ("Car1(Clone)", car.name);
		// Car 1 has no saved colour, so CarColor reads the given default of −1 and no texture is
		// applied.
		Assert.Null (car.GetComponentInChildren<Renderer> ().material.mainTexture);
		Assert.Equal (-1, PlayerPrefs.GetInt ("CarColor", -1));
		garage.SuspensionUpgrade ();
		World.Frames (0.1f);
		Assert.Equal (310, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal (0.1f, PlayerPrefs.GetFloat ("COM02"));
	}

	/// <summary>
	/// Time scale is zeroed before the first frame to prove that start-up sets it back to 1. It is
	/// set back to 1 again before GameOver, so the check that follows shows GameOver freezes time
	/// by itself. Back goes from scene "05" to "04". NextLevel goes to car selection, and both
	/// restore time scale to 1.
	/// </summary>
	[Fact]
	public void InRacePanels_FreezeAndRestoreTime ()
	{
		World.New ("05");
		LevelManager panels = World.Make<LevelManager> ("RCCCanvas");
		panels.pausePanel = World.Go ("Pause", active: false);
		panels.levelCompletePanel = World.Go ("Complete", active: false);
		panels.gameOverPanel = World.Go ("GameOver", active: false);
		Time.timeScale = 0;
		World.Frames (0.1f);
		Assert.Equal (1f, Time.timeScale);
		panels.Pause ();
		Assert.True (panels.pausePanel.activeSelf && Time.timeScale == 0);
		panels.Resume ();
		Assert.True (panels.pausePanel.activeSelf == false && Time.timeScale == 1);
		panels.LevelComplete ();
		Assert.True (panels.levelCompletePanel.activeSelf && Time.timeScale == 0);
		Time.timeScale = 1;
		panels.GameOver ();
		Assert.True (panels.gameOverPanel.activeSelf && Time.timeScale == 0);
		panels.Restart ();
		Assert.Equal ("05", Application.loadedLevelName);
		panels.Back ();
		Assert.True (Application.loadedLevelName == "04" && Time.timeScale == 1);
		Time.timeScale = 0;
		panels.NextLevel ();
		Assert.True (Application.loadedLevelName == "CarSelection" && Time.timeScale == 1);
		panels.MainMenu ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds a canvas with a LevelManager and the add and subtract images under it. The images
	/// must be children of "RCCCanvas", because the stunt test looks them up by that path. The
	/// returned car has a collider so trigger and hit events can reach it.
	/// </summary>
	internal static LevelStatusColliders StuntLevel (string scene)
	{
		World.New (scene);
		GameObject canvas = World.Go ("RCCCanvas");
		LevelManager panels = canvas.AddComponent<LevelManager> ();
		panels.levelCompletePanel = World.Go ("Complete", active: false);
		World.Make<Image> ("PointsSubtractImage", parent: canvas);
		World.Make<Image> ("PointsAddImage", parent: canvas);
		LevelStatusColliders car = World.Make<LevelStatusColliders> ("Car", "Car");
		car.gameObject.AddComponent<BoxCollider> ();
		return car;
	}

	/// <summary>
	/// The checkpoint adds points and the cone has addPoints off, so it subtracts. Two of each must
	/// net 9 on the running text. The plus image shows while points change and hides again within
	/// five seconds. Hitting the finish collider adds the 9 to the stored 100, giving 109. It also
	/// opens the complete panel and marks scene 03 as done. The total text only shows 109 after a
	/// frame has passed.
	/// </summary>
	[Fact]
	public void StuntScoring_CheckpointsObstaclesAndFinish ()
	{
		LevelStatusColliders car = StuntLevel ("03");
		PointsSystem checkpoint = World.Make<PointsSystem> ("Checkpoint");
		PointsSystem cone = World.Make<PointsSystem> ("Cone");
		cone.addPoints = false;
		PointsText running = World.Make<PointsText> ("Points");
		running.Pointstext = running.gameObject.AddComponent<Text> ();
		PointsText total = World.Make<PointsText> ("Total");
		total.totalPoints = true;
		total.totalPointsText = total.gameObject.AddComponent<Text> ();
		PlayerPrefs.SetInt ("TotalPoints", 100);
		World.Frames (0.5f);
		Image plus = GameObject.Find ("/RCCCanvas/PointsAddImage").GetComponent<Image> ();
		Assert.False (plus.enabled);
		World.Enter (checkpoint, car.gameObject);
		World.Enter (checkpoint, car.gameObject);
		World.Hit (cone.gameObject, car.gameObject);
		World.Hit (cone.gameObject, car.gameObject);
		Assert.True (plus.enabled);
		World.Frames (0.5f, 10);
		Assert.False (plus.enabled);
		Assert.Equal ("9", running.Pointstext.text);
		World.Hit (car.gameObject, World.Go ("Finish", "LevelCompleteCollider"));
		Assert.Equal (109, PlayerPrefs.GetInt ("TotalPoints"));
		Assert.True (GameObject.Find ("RCCCanvas").GetComponent<LevelManager> ().levelCompletePanel.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level03"));
		World.Frames (0.5f);
		Assert.Equal ("109", total.totalPointsText.text);
	}

	/// <summary>
	/// Starting from 3 seconds, the display reads "1" after 1.5 seconds, so the fraction is
	/// dropped. At 3.5 seconds it reads "0", and the game over panel opens with time frozen.
	/// </summary>
	[Fact]
	public void TimeTrial_CountsDownToGameOver ()
	{
		World.New ("02");
		LevelManager panels = World.Make<LevelManager> ("RCCCanvas");
		panels.gameOverPanel = World.Go ("GameOver", active: false);
		TimeTrail trial = World.Make<TimeTrail> ("Trial");
		trial.Timertext = trial.gameObject.AddComponent<Text> ();
		trial.timer = 3;
		World.Frames (1.5f);
		Assert.Equal ("1", trial.Timertext.text);
		Assert.False (panels.gameOverPanel.activeSelf);
		World.Frames (2f);
		Assert.Equal ("0", trial.Timertext.text);
		Assert.True (panels.gameOverPanel.activeSelf && Time.timeScale == 0);
	}

	/// <summary>
	/// Sets up the four score texts, the clock and two stops that have colliders. The pick-up and
	/// timeout tests share this layout.
	/// </summary>
	internal static (BusTrigger first, BusTrigger next) Stops ()
	{
		PointTextDisplay display = World.Make<PointTextDisplay> ("Display");
		display.pointText = World.Make<Text> ("PointText");
		display.scoreText = World.Make<Text> ("ScoreText");
		display.timeBonusText = World.Make<Text> ("TimeBonusText");
		display.timeText = World.Make<Text> ("TimeText");
		World.Make<PointSystem> ("Clock");
		BusTrigger first = World.Make<BusTrigger> ("FirstStop");
		BusTrigger next = World.Make<BusTrigger> ("NextStop");
		first.gameObject.AddComponent<BoxCollider> ();
		next.gameObject.AddComponent<BoxCollider> ();
		return (first, next);
	}

	/// <summary>
	/// The passenger must stay at the origin until the bus enters the first stop. One second later
	/// it must be at the door with the Walk clip playing. Entering the next stop sets the static
	/// BusTrigger.reached flag and switches to the action camera. Six seconds later the three score
	/// texts and the complete panel are checked. Loading mission 02 again must reset the points to
	/// "0" and the time to "60".
	/// </summary>
	[Fact]
	public void PassengerPickup_WalksThePassengersAndScoresTheArrival ()
	{
		GameplayManager gm = World.Mission ("02");
		GameObject door = World.Go ("Door", "Door");
		door.transform.position = new Vector3 (0, 0, 10);
		PassengerController passenger = World.Make<PassengerController> ("Passenger");
		passenger.gameObject.AddComponent<Animation> ();
		passenger.walkAnim = new AnimationClip { name = "Walk" };
		(BusTrigger first, BusTrigger next) = Stops ();
		World.Frames (0.5f, 4);
		World.Frames (1f);
		World.AssertNear (new Vector3 (0, 0, 0), passenger.transform.position);
		World.Enter (first, gm.playerCars[0]);
		World.Frames (1f);
		World.AssertNear (door.transform.position, passenger.transform.position);
		Assert.True (passenger.GetComponent<Animation> ().IsPlaying ("Walk"));
		World.Frames (1f, 11);
		World.Enter (next, gm.playerCars[0]);
		Assert.True (BusTrigger.reached);
		Assert.True (gm.actionCam.activeSelf);
		World.Frames (1f, 6);
		Assert.Equal ("48", GameObject.Find ("PointText").GetComponent<Text> ().text);
		Assert.Equal ("240", GameObject.Find ("TimeBonusText").GetComponent<Text> ().text);
		Assert.Equal ("360", GameObject.Find ("ScoreText").GetComponent<Text> ().text);
		Assert.True (gm.completePanel.activeSelf);
		Assert.False (gm.failPanel.activeSelf);
		World.Mission ("02");
		Stops ();
		World.Frames (0.5f);
		Assert.Equal ("0", GameObject.Find ("PointText").GetComponent<Text> ().text);
		Assert.Equal ("60", GameObject.Find ("TimeText").GetComponent<Text> ().text);
	}

	/// <summary>
	/// In time mode, entering the ramp sets Time.timeScale to the ramp's own 0.3 and turns on all
	/// three stunt cameras. OnTriggerExit is sent by message name to undo both. With time off,
	/// entering lights the flame and leaves time scale unchanged.
	/// </summary>
	[Fact]
	public void StuntTrigger_SlowsTimeOrLightsTheFlame ()
	{
		World.New ("01");
		Trigger ramp = World.Make<Trigger> ("Ramp");
		ramp.flame = World.Go ("Flame");
		ramp.StuntCam1 = World.Go ("Cam1", active: false);
		ramp.StuntCam2 = World.Go ("Cam2", active: false);
		ramp.StuntCam3 = World.Go ("Cam3", active: false);
		ramp.timeScale = 0.3f;
		GameObject car = World.Make<BoxCollider> ("Car", "Car").gameObject;
		World.Frames (0.1f);
		Assert.False (ramp.flame.activeSelf);
		World.Enter (ramp, car);
		Assert.Equal (0.3f, Time.timeScale);
		Assert.True (ramp.StuntCam1.activeSelf && ramp.StuntCam2.activeSelf && ramp.StuntCam3.activeSelf);
		ramp.gameObject.SendMessage ("OnTriggerExit", car.GetComponent<Collider> ());
		Assert.Equal (1f, Time.timeScale);
		Assert.False (ramp.StuntCam1.activeSelf || ramp.StuntCam2.activeSelf || ramp.StuntCam3.activeSelf);
		ramp.time = false;
		World.Enter (ramp, car);
		Assert.True (ramp.flame.activeSelf);
		Assert.Equal (1f, Time.timeScale);
	}

	/// <summary>
	/// Only an object tagged PlayerCar fails the mission, so the "Bus" tag is ignored. On failure,
	/// the player car's rigidbody becomes kinematic. A fresh mission must start without the fail
	/// panel.
	/// </summary>
	[Fact]
	public void Water_FailsTheRunningMission ()
	{
		GameplayManager gm = World.Mission ("04");
		WaterDestroyer water = World.Make<WaterDestroyer> ("Water");
		World.Frames (0.5f, 5);
		World.Enter (water, World.Make<BoxCollider> ("Bus", "Bus").gameObject);
		World.Frames (0.5f);
		Assert.False (gm.failPanel.activeSelf);
		World.Enter (water, World.Make<BoxCollider> ("Car", "PlayerCar").gameObject);
		World.Frames (0.5f);
		Assert.True (gm.failPanel.activeSelf);
		Assert.True (gm.playerCars[0].GetComponent<Rigidbody> ().isKinematic);
		gm = World.Mission ("05");
		World.Frames (0.5f, 5);
		Assert.False (gm.failPanel.activeSelf);
	}

	/// <summary>
	/// Waypoint A is 10 units away along z and B stays at the origin. At speed 5 the car needs two
	/// of the 2.5 seconds to reach A, so the index has moved to 1. Half a second later it faces −z,
	/// toward B. By two more seconds it has passed B and the index has wrapped to 0.
	/// </summary>
	[Fact]
	public void Traffic_DrivesThroughItsWaypointsAndLoops ()
	{
		World.New ("01");
		TrafficControl traffic = World.Make<TrafficControl> ("Traffic");
		traffic.wayPoints = new[] { World.Go ("A"), World.Go ("B") };
		traffic.wayPoints[0].transform.position = new Vector3 (0, 0, 10);
		traffic.movingSpeed = 5;
		World.Frames (0.5f, 5);
		Assert.Equal (1, traffic.currentIndex);
		World.AssertNear (new Vector3 (0, 0, 10), traffic.transform.position);
		World.Frames (0.5f);
		World.AssertNear (new Vector3 (0, 0, -1), traffic.transform.forward);
		World.Frames (0.5f, 4);
		Assert.Equal (0, traffic.currentIndex);
	}

	/// <summary>
	/// The weather and time-of-day choices read SoundManager.isDay. Day with rain gives the rain
	/// sky and half-strength sun. Night switches to the night sky, no sun and 0.35 reflection
	/// intensity. Unity's overloaded == reports destroyed objects as null. So after the load, the
	/// weather manager is gone, and a second SoundManager destroys itself while the first stays as
	/// the instance.
	/// </summary>
	[Fact]
	public void WeatherAndDay_SetTheSkyAndTheSoundManagerStays ()
	{
		World.New ("01");
		SoundManager sound = World.Make<SoundManager> ("Sound");
		WeatherDayManager weather = World.Make<WeatherDayManager> ("Weather");
		weather.sun = World.Make<Light> ("Sun");
		weather.rainPrefab = World.Go ("Rain", active: false);
		weather.rainSky = new Material ();
		weather.nightSky = new Material ();
		World.Frames (0.1f);
		sound.isDay = true;
		weather.DecideWeather ();
		weather.DecideTimeOfDay ();
		Assert.True (weather.rainPrefab.activeSelf);
		Assert.Same (weather.rainSky, RenderSettings.skybox);
		Assert.Equal (0.5f, weather.sun.intensity);
		sound.isDay = false;
		weather.DecideTimeOfDay ();
		Assert.Same (weather.nightSky, RenderSettings.skybox);
		Assert.Equal (0f, weather.sun.intensity);
		Assert.Equal (0.35f, RenderSettings.reflectionIntensity);
		Application.LoadLevel ("02");
		Assert.True (weather == null);
		SoundManager second = World.Make<SoundManager> ("Sound");
		World.Frames (0.1f);
		Assert.True (second == null);
		Assert.Same (sound, SoundManager.instance);
		Assert.True (sound != null);
	}

	/// <summary>
	/// The map keeps its own height of 50 and copies the car's x and z. It looks straight down,
	/// with the car's yaw. Rotations are compared through the rotated up vector, since two
	/// quaternions with opposite signs give the same rotation. Each object tagged "Bus Stop" adds
	/// one child icon, which gives the 2 children.
	/// </summary>
	[Fact]
	public void MiniMap_FollowsTheCarAndShowsTheStops ()
	{
		World.New ("01");
		GameObject car = World.Make<RCCCarControllerV2> ("Car").gameObject;
		car.transform.position = new Vector3 (10, 0, 20);
		car.transform.rotation = Quaternion.Euler (0, 30, 0);
		World.Go ("Stop A", "Bus Stop");
		World.Go ("Stop B", "Bus Stop");
		MapFollow map = World.Make<MapFollow> ("Map");
		map.transform.position = new Vector3 (0, 50, 0);
		map.gameObject.AddComponent<MapIcons> ().busStop = Host.Asset (World.Go ("StopIcon"));
		MapIconRotator icon = World.Make<MapIconRotator> ("CarIcon");
		World.Frames (0.05f, 3);
		World.AssertNear (new Vector3 (10, 50, 20), map.transform.position);
		World.AssertNear (Quaternion.Euler (90, 30, 0) * Vector3.up, map.transform.rotation * Vector3.up);
		Assert.Equal (2, map.transform.childCount);
		car.transform.rotation = Quaternion.Euler (0, 75, 0);
		World.Frames (0.05f);
		World.AssertNear (Quaternion.Euler (90, 75, 0) * Vector3.up, icon.transform.rotation * Vector3.up);
	}

	/// <summary>
	/// In one second, both cars turn 10 degrees in opposite directions, so −10 reads as 350. The
	/// wheel turns 10 degrees on x, and the texture offsets move by 0.1 and −0.1. The touch then
	/// moves from (100, 100) to (60, 0), a delta of (−40, −100). That must leave the swipe camera
	/// at 45 degrees pitch and 340 degrees yaw.
	/// </summary>
	[Fact]
	public void SceneryMotion_SpinsScrollsAndSwipes ()
	{
		World.New ("MainMenu");
		CarRotation clockwise = World.Make<CarRotation> ("Car");
		clockwise.clockWise = true;
		CarRotation anticlockwise = World.Make<CarRotation> ("OtherCar");
		WheelRotator wheel = World.Make<WheelRotator> ("Wheel");
		AnimateTexture road = World.Make<AnimateTexture> ("Road");
		Material forward = road.gameObject.AddComponent<Renderer> ().material;
		AnimateTexture back = World.Make<AnimateTexture> ("BackRoad");
		back.reverse = true;
		Material reverse = back.gameObject.AddComponent<Renderer> ().material;
		Swipe swipe = World.Make<Swipe> ("Swipe");
		swipe.cam = World.Go ("Camera");
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2 (100, 100) } };
		World.Frames (1f);
		Assert.Equal (10f, clockwise.transform.eulerAngles.y, 3);
		Assert.Equal (350f, anticlockwise.transform.eulerAngles.y, 3);
		Assert.Equal (10f, wheel.transform.eulerAngles.x, 3);
		Assert.Equal (0.1f, forward.GetTextureOffset ("_MainTex").x, 4);
		Assert.Equal (-0.1f, reverse.GetTextureOffset ("_MainTex").x, 4);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2 (60, 0) } };
		World.Frames (1f);
		Assert.Equal (45f, swipe.cam.transform.eulerAngles.x, 2);
		Assert.Equal (340f, swipe.cam.transform.eulerAngles.y, 2);
	}

	/// <summary>
	/// The started networks are sorted before comparing, so their start order does not matter. Each
	/// screen's banner script replaces the same "defaultBanner" entry with its own size and corner.
	/// Across all three screens, exactly one splash show is recorded.
	/// </summary>
	[Fact]
	public void Ads_StartTheNetworksAndShowEachScreensBanner ()
	{
		World.New ("CarSelection");
		PlayerPrefs.SetInt ("Ads Off", 0);
		World.Make<AdsInitializer> ("Ads");
		World.Make<AdsCarSelection> ("Banner");
		World.Frames (0.1f);
		Assert.Equal (new[] { "Admob", "Heyzap", "StartApp", "UnityAds" }, AdState.started.OrderBy (n => n));
		Assert.True (Heyzap.HZInterstitialAd.IsAvailable ());
		Assert.Equal ("Banner TOP_LEFT", AdState.banners["defaultBanner"]);
		Application.LoadLevel ("LevelSelection");
		World.Make<AdsLevelSelection> ("Banner");
		World.Frames (0.1f);
		Assert.Equal ("MediumRectangle TOP_LEFT", AdState.banners["defaultBanner"]);
		Application.LoadLevel ("ModeSelection");
		World.Make<AdsModeSelection> ("Banner");
		World.Frames (0.1f);
		Assert.Equal ("MediumRectangle TOP_RIGHT", AdState.banners["defaultBanner"]);
		Assert.Equal (new[] { "StartApp splash" }, AdState.shows);
	}

	/// <summary>
	/// The train trigger's collider stays off until the player car enters the mission trigger.
	/// </summary>
	[Fact]
	public void RoadBlocker_TurnsOnTheTrainTriggerAfterThePickUp ()
	{
		GameplayManager gm = World.Mission ("05");
		RoadBlockerScript blocker = World.Make<RoadBlockerScript> ("RoadBlocker");
		blocker.trainTrigger = World.Make<BoxCollider> ("TrainTrigger").gameObject;
		blocker.trainTrigger.GetComponent<BoxCollider> ().enabled = false;
		World.Frames (0.5f, 5);
		Assert.False (blocker.trainTrigger.GetComponent<BoxCollider> ().enabled);
		World.Enter (gm, gm.playerCars[0]);
		Assert.True (blocker.trainTrigger.GetComponent<BoxCollider> ().enabled);
	}
}
