/*
 * Plays the first screens with no engine running: Host steps frames in place of the engine, each
 * screen's objects are built with their fields set by hand, and button methods are called
 * directly. Host.Reset comes first because it destroys every object and clears saved values. New
 * behaviours run Awake and Start only on the next Host.Step, so their fields are assigned before
 * stepping.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for the first screens. It builds what each scene holds, sets
/// the fields as the inspector would, steps frames and presses the buttons a player would.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		// This is the build order: loadedLevelName and LoadLevel by index both read this array.
		Host.scenes = new[] { "MainMenu", "CarSelection", "LevelSelection", "ModeSelection" };
		Host.Reset ("MainMenu");
		Console.WriteLine ("Scene loaded: " + Application.loadedLevelName);

		MainMenu menu = new GameObject ("MainMenu").AddComponent<MainMenu> ();
		menu.LoadingScreen = new GameObject ("LoadingScreen");
		Host.Step (0.5f);
		Console.WriteLine ("Loading screen shown: " + menu.LoadingScreen.activeSelf);
		// Starts at 0.5 because one half-second frame has already passed.
		float seconds = 0.5f;
		while (menu.LoadingScreen.activeSelf == true)
		{
			Host.Step (0.5f);
			seconds += 0.5f;
		}
		Console.WriteLine ("Loading screen hidden after " + seconds + " s");

		Console.WriteLine ("Press Play");
		menu.Play ();
		Console.WriteLine ("Scene loaded: " + Application.loadedLevelName);

		GameObject mainCamera = new GameObject ("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera> ();
		CarSelection selection = new GameObject ("CarSelection").AddComponent<CarSelection> ();
		selection.objects = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			selection.objects[i] = new GameObject ("Car" + i);
			selection.objects[i].AddComponent<RCCCarControllerV2> ();
			// The cars stand 10 units apart on x, at 0, 10 and 20.
			selection.objects[i].transform.position = new Vector3 (i * 10, 0, 0);
		}
		selection.Select = new GameObject ("Select");
		selection.C1Locked = new GameObject ("C1Locked");
		selection.C2Locked = new GameObject ("C2Locked");
		Host.Step (0.1f);
		Show (selection);

		Console.WriteLine ("Press Next");
		selection.NextButton ();
		// Ten frames of 0.1 s pass one second of scaled time before the state is printed.
		Host.Step (0.1f, 10);
		Show (selection);

		Console.WriteLine ("Press Previous");
		selection.PreviousButton ();
		Host.Step (0.1f, 10);
		Show (selection);

		Console.WriteLine ("Press Select");
		selection.SelectButton ();
		// Prints 0 unless something stored Car as an int, since the preferences return the default
		// otherwise.
		Console.WriteLine ("Saved Car: " + PlayerPrefs.GetInt ("Car"));
		Console.WriteLine ("Scene loaded: " + Application.loadedLevelName);
	}

	static void Show (CarSelection selection)
	{
		// Camera.main resolves to the tagged camera built before the selection screen.
		Console.WriteLine ("  TotalPoints " + PlayerPrefs.GetInt ("TotalPoints") + ", Select shown: " + selection.Select.activeSelf
			+ ", car 1 locked: " + selection.C1Locked.activeSelf + ", car 2 locked: " + selection.C2Locked.activeSelf
			+ ", camera at " + Camera.main.transform.position);
	}
}
