// Stand-in for the DOTween tween library (DG.Tweening): DOPath moves a transform along straight lines
// through its points at an even speed over the duration, in scaled time on the engine's frame loop,
// and reports each point reached by its index in the path.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum PathType
	{
		Linear, CatmullRom
	}

	public enum PathMode
	{
		Ignore, Full3D, TopDown2D, Sidescroller2D
	}

	public delegate void TweenCallback<in T> (T value);

	public class Tweener
	{
		internal Transform target;
		internal Vector3[] points;
		internal float duration, elapsed;
		internal int reached;
		internal TweenCallback<int> onWaypointChange;

		public Tweener OnWaypointChange (TweenCallback<int> action)
		{
			onWaypointChange = action;
			return this;
		}

		/// <summary>
		/// Moves the target to where it is due after the elapsed time; false once finished.
		/// </summary>
		internal bool Advance (float deltaTime)
		{
			if (target == null)
			{
				return false;
			}
			elapsed += deltaTime;
			float total = 0f;
			for (int i = 1; i < points.Length; i++)
			{
				total += Vector3.Distance (points[i - 1], points[i]);
			}
			float along = total * Mathf.Clamp (elapsed / duration, 0f, 1f);
			int segment = 1;
			while (segment < points.Length - 1 && along > Vector3.Distance (points[segment - 1], points[segment]))
			{
				along -= Vector3.Distance (points[segment - 1], points[segment]);
				segment++;
			}
			target.position = Vector3.MoveTowards (points[segment - 1], points[segment], along);
			int done = elapsed >= duration ? points.Length - 1 : segment - 1;
			while (reached < done)
			{
				reached++;
				onWaypointChange?.Invoke (reached - 1);
			}
			return elapsed < duration;
		}
	}

	/// <summary>
	/// Runs the live tweens each frame, as the library's own behaviour does.
	/// </summary>
	public class DOTweenComponent : MonoBehaviour
	{
		static DOTweenComponent runner;
		List<Tweener> tweens = new List<Tweener> ();

		internal static void Add (Tweener tween)
		{
			if (runner == null)
			{
				GameObject gameObject = new GameObject ("[DOTween]");
				runner = gameObject.AddComponent<DOTweenComponent> ();
				DontDestroyOnLoad (gameObject);
			}
			runner.tweens.Add (tween);
		}

		void Update ()
		{
			tweens.RemoveAll (t => t.Advance (Time.deltaTime) == false);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOPath (this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution, Color gizmoColor)
		{
			List<Vector3> points = new List<Vector3> { target.position };
			points.AddRange (path);
			Tweener tween = new Tweener { target = target, points = points.ToArray (), duration = duration };
			DOTweenComponent.Add (tween);
			return tween;
		}
	}
}
