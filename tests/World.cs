/*
 * Builds scene fixtures by hand so the game's scripts can be tested without the engine running.
 * Every test starts with New, which resets the Host's scene list, current scene and ad state.
 * Fixture builders then create objects through Go and Make. Mission and Showroom call New
 * themselves, while Garage adds to whatever scene is already loaded. Frames advances Host's clock,
 * and Enter and Hit deliver trigger and collision messages straight to a script. Tests run one at
 * a time because Host and the scripts keep static state that every test shares.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for the tests: builds what a scene would hold and steps its frames.
/// </summary>
static class World
{
	/// <summary>
	/// The scene list handed to Host on every New, so scene names and their positions are the same
	/// in each test.
	/// </summary>
	static readonly string[] buildOrder = { "MainMenu", "CarSelection", "LevelSelection", "ModeSelection", "Garage", "FreeRoam",
		"Level01", "Level04Rev", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12" };

	/// <summary>
	/// A fresh start of the game on the given scene; the scripts' static state carries over, as it does between scenes.
	/// </summary>
	public static void New (string scene)
	{
		Host.scenes = buildOrder;
		Host.Reset (scene);
		AdState.Reset ();
		// Set after AdState.Reset, so every test starts with this preference at 1 whatever an
		// earlier test stored.
		PlayerPrefs.SetInt ("Ads Off", 1);
	}

	public static GameObject Go (string name, string tag = "Untagged", GameObject parent = null, bool active = true)
	{
		GameObject gameObject = new GameObject (name);
		gameObject.tag = tag;
		// A null parent leaves the object at the root, because the null-conditional yields a null
		// transform.
		gameObject.transform.parent = parent?.transform;
		// Activation comes last, after tag and parent are set, so an object built with active:
		// false, such as the rain object, starts inactive.
		gameObject.SetActive (active);
		return gameObject;
	}

	public static T Make<T> (string name, string tag = "Untagged", GameObject parent = null) where T : Component, new()
	{
		return Go (name, tag, parent).AddComponent<T> ();
	}

	public static void Frames (float seconds, int frames = 1)
	{
		Host.Step (seconds, frames);
	}

	public static void Enter (Component trigger, GameObject other)
	{
		// The trigger receives the other object's Collider; an object without one would deliver
		// null.
		trigger.gameObject.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
	}

	public static void Hit (GameObject target, GameObject other)
	{
		// Only gameObject is filled in, so handlers that read other Collision data get defaults.
		target.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
	}

	public static void AssertNear (Vector3 expected, Vector3 actual, float within = 0.01f)
	{
		// The comparison is strict, so with the default 0.01 a distance of exactly 0.01 fails.
		Assert.True (Vector3.Distance (expected, actual) < within, "expected " + expected + " but was " + actual);
	}

	/// <summary>
	/// A bus level as its scene holds it: three inactive player cars with headlights under child 5 and
	/// indicators under child 6, the cameras, panels and texts, the sound and weather managers.
	/// </summary>
	public static GameplayManager Mission (string scene)
	{
		New (scene);
		SoundManager sound = Make<SoundManager> ("SoundManager");
		sound.click = Make<AudioSource> ("Click");
		sound.isClear = true;
		sound.isDay = true;
		WeatherDayManager weather = Make<WeatherDayManager> ("Weather");
		weather.sun = Make<Light> ("Sun");
		weather.rainPrefab = Go ("Rain", active: false);
		Make<Canvas> ("RCCCanvas");
		GameplayManager gm = Make<GameplayManager> ("PickSpotTrigger");
		gm.gameObject.AddComponent<BoxCollider> ();
		gm.IndicatorSound = Go ("IndicatorSound");
		gm.HornSound = Go ("HornSound");
		gm.pickCam = Go ("PickCam");
		gm.mainCam = Make<RCCCarCamera> ("MainCam").gameObject;
		gm.actionCam = Go ("ActionCam");
		gm.failPanel = Go ("Fail");
		gm.pausePanel = Go ("Pause");
		gm.completePanel = Go ("Complete");
		gm.timerText = Make<Text> ("Timer");
		gm.scoreText = Make<Text> ("Score");
		gm.CImage = Make<Image> ("Damage");
		gm.loadingPanel = Make<Animator> ("loadingScreenPanel").gameObject;
		gm.pauseAnimator = Make<Animator> ("PauseAnimator");
		gm.selectControlsAnimator = Make<Animator> ("SelectControls");
		gm.controlButtonsAnimator = Make<Animator> ("ControlButtons");
		gm.ArrowBtn = Go ("Arrow");
		gm.TiltBtn = Go ("Tilt");
		gm.SteeringBtn = Go ("Steering");
		gm.pickSpot = Go ("PickSpot");
		gm.loadingTimer = 2;
		gm.timer = 125;
		gm.MissionOn = true;
		gm.playerCars = new GameObject[3];
		// Three buses, each with seven children Part0 to Part6. The loop condition lets only parts
		// 5 and 6 receive two Lights each, so parts 0 to 4 stay empty.
		for (int i = 0; i < 3; i++)
		{
			GameObject car = Make<RCCCarControllerV2> ("Bus" + i, "Player").gameObject;
			car.AddComponent<Rigidbody> ();
			car.AddComponent<BoxCollider> ();
			for (int part = 0; part < 7; part++)
			{
				GameObject holder = Go ("Part" + part, parent: car);
				for (int light = 0; part >= 5 && light < 2; light++)
				{
					Make<Light> ("Light" + light, parent: holder);
				}
			}
			// Each car is deactivated after its children are built, leaving all three inactive as
			// the summary describes.
			car.SetActive (false);
			gm.playerCars[i] = car;
		}
		return gm;
	}

	public static Light CarLight (GameplayManager gm, int part, int light)
	{
		// Reads the car at gm.carIndex, so the index must be set first. Part 5 holds the
		// headlights and part 6 the indicators, each with light 0 or 1.
		return gm.playerCars[gm.carIndex].transform.GetChild (part).GetChild (light).GetComponent<Light> ();
	}

	/// <summary>
	/// The car selection screen: a main camera and three showcase cars ten units apart.
	/// </summary>
	public static CarSelection Showroom ()
	{
		New ("CarSelection");
		Make<Camera> ("Main Camera", "MainCamera");
		CarSelection selection = Make<CarSelection> ("CarSelection");
		selection.objects = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			selection.objects[i] = Make<RCCCarControllerV2> ("Car" + i).gameObject;
			// Cars stand at x = 0, 10 and 20.
			selection.objects[i].transform.position = new Vector3 (i * 10, 0, 0);
		}
		selection.Select = Go ("Select");
		selection.C1Locked = Go ("C1Locked");
		selection.C2Locked = Go ("C2Locked");
		return selection;
	}

	/// <summary>
	/// The customisation screen in the current scene, with four car prefabs tagged PlayerCar.
	/// </summary>
	public static ColoerSelection Garage ()
	{
		// Does not call New, so the garage joins the scene already loaded.
		ColoerSelection garage = Make<ColoerSelection> ("Garage");
		garage.carPoint = Go ("CarPoint").transform;
		garage.carPoint.position = new Vector3 (5, 0, 5);
		GameObject[] cars = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			cars[i] = Go ("Car" + i, "PlayerCar");
			Make<Renderer> ("Body", parent: cars[i]);
			// Each car gets a Body child with a Renderer and is handed to Host.Asset before being
			// assigned as car01 to car04.
			Host.Asset (cars[i]);
		}
		garage.car01 = cars[0];
		garage.car02 = cars[1];
		garage.car03 = cars[2];
		garage.car04 = cars[3];
		// Nine blank textures fill the texture slots.
		garage.textures = new Texture[9];
		for (int i = 0; i < 9; i++)
		{
			garage.textures[i] = new Texture ();
		}
		garage.suspension = Go ("Suspension");
		garage.engine = Go ("Engine");
		garage.vinayals = Go ("Vinyls");
		garage.suspensionUpgrade = Go ("SuspensionUpgrade");
		garage.engineUpgrade = Go ("EngineUpgrade");
		garage.COMupgrade = Make<Image> ("SuspensionBar");
		garage.engUp = Make<Image> ("EngineBar");
		garage.totalCoinsText = Make<Text> ("Coins");
		return garage;
	}
}
