// Stand-in for the game engine's (UnityEngine) object model: objects, game objects, components,
// transforms and behaviours. A destroyed object equals null, as in the engine; finds see active objects only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool Dead { get { return destroyed; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.Dead;
			bool bNull = b is null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Object o && this == o;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Clones a game object with its children and components, placed at position and rotation.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
		{
			// Only a GameObject original works here, because a component fails this cast; Unity
			// also clones from a component and returns the copy's component. Awake waits for the
			// next Host.Step, where Unity runs it inside Instantiate.
			GameObject copy = Clone ((GameObject)(Object)original, parent);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}

		static GameObject Clone (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.parent = parent;
			foreach (Component component in original.components.Where (c => !(c is Transform)))
			{
				// This is a shallow copy, so array, list and object fields stay shared with the
				// original. Unity gives the clone its own copies and repoints references within
				// the cloned hierarchy.
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
				{
					behaviour.awoken = false;
					behaviour.started = false;
				}
				copy.components.Add (clone);
			}
			foreach (Transform child in original.transform.children)
			{
				Clone (child.gameObject, copy.transform);
			}
			return copy;
		}

		public static void Destroy (Object obj)
		{
			// Takes effect at once here, while Unity destroys at the end of the current frame.
			if (obj is GameObject gameObject)
			{
				gameObject.transform.parent = null;
				Kill (gameObject);
			}
			else if (obj is Component component)
			{
				component.destroyed = true;
				component.gameObject.components.Remove (component);
			}
		}

		static void Kill (GameObject gameObject)
		{
			gameObject.destroyed = true;
			Host.scene.Remove (gameObject);
			foreach (Transform child in gameObject.transform.children)
			{
				Kill (child.gameObject);
			}
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject gameObject = target is Component component ? component.gameObject : (GameObject)target;
			gameObject.kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Host.Live ().Select (go => go.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		/// <summary>
		/// Any string is accepted, unlike Unity, which throws for a tag that isn't defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Host.scene.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !Dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> ()
		{
			if (activeInHierarchy == false)
			{
				return default (T);
			}
			return new[] { GetComponent<T> () }.Concat (transform.children.Select (c => c.gameObject.GetComponentInChildren<T> ())).FirstOrDefault (c => c != null);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// Awake runs at the next Host.Step here, while Unity runs it inside AddComponent on an
			// active object.
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Calls the named method on every behaviour of this active object, as the engine delivers
		/// messages and contacts.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			if (activeInHierarchy == false)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
			{
				Host.Call (behaviour, methodName, value);
			}
		}

		/// <summary>
		/// Finds an active object by name, or by a path of names; a leading "/" starts at a root.
		/// </summary>
		public static GameObject Find (string name)
		{
			string[] parts = name.Split ('/', StringSplitOptions.RemoveEmptyEntries);
			foreach (GameObject gameObject in Host.Live ())
			{
				Transform t = gameObject.transform;
				int i = parts.Length - 1;
				while (t != null && i >= 0 && t.name == parts[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0 && (name.StartsWith ("/") == false || t == null))
				{
					return gameObject;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.Live ().Where (go => go.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public override string name { get { return gameObject.name; } }

		internal override bool Dead { get { return destroyed || gameObject.Dead; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// Holds world position and rotation; moving or turning a parent carries its children along.
	/// </summary>
	public class Transform : Component
	{
		Vector3 worldPosition;
		Quaternion worldRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Plain data here: scale never moves or resizes children, unlike Unity, where a parent's
		/// scale carries into its children's world positions.
		/// </summary>
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children)
				{
					child.position += delta;
				}
			}
		}

		public Quaternion rotation
		{
			get { return worldRotation; }
			set
			{
				Quaternion delta = value * Quaternion.Inverse (worldRotation);
				worldRotation = value;
				foreach (Transform child in children)
				{
					child.position = worldPosition + delta * (child.worldPosition - worldPosition);
					child.rotation = delta * child.worldRotation;
				}
			}
		}

		public Vector3 eulerAngles
		{
			get { return worldRotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return worldRotation * Vector3.forward; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children[index];
		}

		public void Rotate (Vector3 eulers)
		{
			rotation = worldRotation * Quaternion.Euler (eulers);
		}

		public void Rotate (Vector3 axis, float angle)
		{
			rotation = worldRotation * Quaternion.AngleAxis (angle, axis);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Host.StartRoutine (this, routine);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Host.Call (this, methodName, null));
		}

		public void Invoke (string methodName, float time)
		{
			StartCoroutine (CallLater (methodName, time));
		}

		IEnumerator CallLater (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Host.Call (this, methodName, null);
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForSecondsRealtime : WaitForSeconds
	{
		public WaitForSecondsRealtime (float seconds) : base (seconds)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
