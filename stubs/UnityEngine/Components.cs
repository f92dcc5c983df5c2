// Stand-in for the game engine's (UnityEngine) components and settings that the scripts use,
// with only the members they call. Nothing is rendered, played or simulated; the state is kept to be read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// The first enabled camera on an active object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return Host.Live ().Where (go => go.tag == "MainCamera").Select (go => go.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled); }
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public void SetTextureOffset (string name, Vector2 value)
		{
			offsets[name] = value;
		}

		public Vector2 GetTextureOffset (string name)
		{
			return offsets.GetValueOrDefault (name);
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AnimationClip : Object
	{
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool Play (string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying (string name)
		{
			return playing == name;
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// The last trigger set, kept for the host to read.
		/// </summary>
		public string trigger;

		public void SetTrigger (string name)
		{
			trigger = name;
		}
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>
	/// What the host hands to OnCollisionEnter: the other object of the contact.
	/// </summary>
	public class Collision
	{
		public GameObject gameObject;
	}

	public class Canvas : Behaviour
	{
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static float reflectionIntensity = 1f;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Mathf.Clamp (value, 0f, 1f); }
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene ()
		{
			return new Scene { name = Application.loadedLevelName };
		}
	}
}
