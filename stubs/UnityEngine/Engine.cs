// Stand-in for the game engine's (UnityEngine) runtime: time, input, saved preferences, logging,
// scene loading, and Host, the host side that steps frames as the engine's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		A, B, C, Q, R, Space
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// The host sets what is held, released and touched; released keys and touches last one frame.
	/// </summary>
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static HashSet<KeyCode> released = new HashSet<KeyCode> ();
		public static Touch[] touches = new Touch[0];

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return released.Contains (key);
		}
	}

	/// <summary>
	/// Saved values, kept in memory; a value read as the other type reads as the default.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out object value) && value is int i ? i : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			return values.TryGetValue (key, out object value) && value is float f ? f : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			values[key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName { get { return Host.scenes[loadedLevel]; } }

		public static List<string> openedURLs = new List<string> ();

		public static void OpenURL (string url)
		{
			openedURLs.Add (url);
			Debug.Log ("Open URL: " + url);
		}

		/// <summary>
		/// Names match the build order case-insensitively; an unknown scene is reported and not loaded.
		/// </summary>
		public static void LoadLevel (string name)
		{
			int index = Array.FindIndex (Host.scenes, s => string.Equals (s, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
			{
				Debug.Log ("Scene '" + name + "' couldn't be loaded because it is not in the build order");
				return;
			}
			LoadLevel (index);
		}

		public static void LoadLevel (int index)
		{
			if (index < 0 || index >= Host.scenes.Length)
			{
				Debug.Log ("Scene " + index + " couldn't be loaded because it is not in the build order");
				return;
			}
			foreach (GameObject gameObject in Host.scene.Where (go => go.transform.parent == null && go.kept == false).ToList ())
			{
				Object.Destroy (gameObject);
			}
			loadedLevel = index;
		}
	}

	/// <summary>
	/// The host's side of the engine: the build order, test resets and the frame loop.
	/// </summary>
	public static class Host
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static double scaledTime, realTime;
		static int frame;

		public static string[] scenes = { "Main" };

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public bool realtime;
			public int frame;
		}

		/// <summary>
		/// Destroys every object, clears the saved values, time, input and sound, and opens a scene.
		/// </summary>
		public static void Reset (string sceneName)
		{
			foreach (GameObject gameObject in scene.ToList ())
			{
				Object.Destroy (gameObject);
			}
			routines.Clear ();
			PlayerPrefs.DeleteAll ();
			Input.held.Clear ();
			Input.released.Clear ();
			Input.touches = new Touch[0];
			Time.timeScale = 1f;
			AudioListener.pause = false;
			RenderSettings.skybox = null;
			RenderSettings.reflectionIntensity = 1f;
			Application.openedURLs.Clear ();
			Application.loadedLevel = Array.FindIndex (scenes, s => string.Equals (s, sceneName, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Takes an object out of the scene, as a prefab asset that is only instantiated.
		/// </summary>
		public static GameObject Asset (GameObject gameObject)
		{
			scene.Remove (gameObject);
			foreach (Transform child in gameObject.transform.children)
			{
				Asset (child.gameObject);
			}
			return gameObject;
		}

		internal static List<GameObject> Live ()
		{
			return scene.Where (go => go.activeInHierarchy).ToList ();
		}

		/// <summary>
		/// One frame of the given seconds: Awake and Start for new behaviours, then FixedUpdate,
		/// Update, due invokes and coroutines, and LateUpdate.
		/// </summary>
		public static void Step (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			scaledTime += Time.deltaTime;
			realTime += seconds;
			frame++;
			List<MonoBehaviour> behaviours = Live ().SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.awoken == false).ToList ())
			{
				behaviour.awoken = true;
				Call (behaviour, "Awake", null);
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.started == false).ToList ())
			{
				if (Running (behaviour))
				{
					behaviour.started = true;
					object result = Call (behaviour, "Start", null);
					if (result is IEnumerator routine)
					{
						StartRoutine (behaviour, routine);
					}
				}
			}
			Update (behaviours, "FixedUpdate");
			Update (behaviours, "Update");
			foreach (Routine routine in routines.ToList ())
			{
				if (routine.owner.gameObject.activeInHierarchy == false)
				{
					routines.Remove (routine);
				}
				else if (routine.frame < frame && (routine.realtime ? realTime : scaledTime) >= routine.due - 1e-6)
				{
					Advance (routine);
				}
			}
			Update (behaviours, "LateUpdate");
			Input.released.Clear ();
			Input.touches = new Touch[0];
		}

		public static void Step (float seconds, int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				Step (seconds);
			}
		}

		static bool Running (MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.components.Contains (behaviour);
		}

		static void Update (List<MonoBehaviour> behaviours, string methodName)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started && Running (behaviour))
				{
					Call (behaviour, methodName, null);
				}
			}
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add (routine);
			Advance (routine);
			return new Coroutine ();
		}

		static void Advance (Routine routine)
		{
			if (routine.body.MoveNext () == false)
			{
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.realtime = wait is WaitForSecondsRealtime;
			routine.frame = frame;
			routine.due = (routine.realtime ? realTime : scaledTime) + (wait == null ? 0 : wait.seconds);
		}

		/// <summary>
		/// Calls a behaviour's method by name, private ones too, passing value where it takes one.
		/// </summary>
		internal static object Call (MonoBehaviour behaviour, string methodName, object value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			MethodInfo method = behaviour.GetType ().GetMethods (flags).FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length <= 1);
			if (method == null)
			{
				return null;
			}
			object[] arguments = method.GetParameters ().Length == 1 ? new[] { value } : null;
			return method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}
}
