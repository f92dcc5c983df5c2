/*
 * Flies the garage camera between four fixed views along one-second linear DOTween paths. NextBus
 * and PreviousBus are the entry points, reached from the Space and Q keys or from outside. Each
 * one first steps CarSelection.instance, then picks a path from busIndex and updates the index.
 * The forward paths Bus2, Bus3, Bus4 and BackToBus1 go through views 0→1→2→3→0. Each GoBack path
 * retraces a forward route in reverse and ends on the previous view's point.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves the garage camera between four bus views along DOTween paths. busIndex runs 0 to 3 and
/// must step with CarSelection, because each keeps its own count.
/// </summary>
public class CameraAnimations : MonoBehaviour 
{
	/// <summary>
	/// When busIndex starts in 0..3, NextBus and PreviousBus both leave it in 0..3.
	/// </summary>
	public int busIndex = 0;

	/// <summary>
	/// Route from view 0 to view 1; its last point is where GoBackTo1From2 starts.
	/// </summary>
	Vector3[] waypointsBus2 = new Vector3[]{new Vector3(590.8711f, 30.59961f, 288.751f), new Vector3(588.8047f, 32.70459f, 293.8154f), new Vector3(587.7483f, 31.23613f, 300.5437f), new Vector3(584.9349f, 27.5625f, 305.799f)};

	Vector3[] waypointsBus3 = new Vector3[]{new Vector3(568.6291f, 38.79576f, 291.4022f), new Vector3(558.2112f, 42.82344f, 282.278f), new Vector3(543.1307f, 43.22693f, 272.7061f), new Vector3(523.5946f, 39.50091f, 261.5905f), new Vector3(506.4005f, 37.47722f, 252.8336f), new Vector3(491.9956f, 32.91271f, 244.732f), new Vector3(478.8172f, 28.48753f, 235.9612f)};

	Vector3[] waypointsBus4 = new Vector3[]{new Vector3(435.3571f, 44.55828f, 222.9136f), new Vector3(407.4019f, 47.754f, 214.4752f), new Vector3(375.3629f, 44.4909f, 204.2336f), new Vector3(347.1679f, 27.97334f, 187.1739f)};

	/// <summary>
	/// Route from view 3 to view 0, used when NextBus wraps around.
	/// </summary>
	Vector3[] waypointsBackto1 = new Vector3[]{new Vector3(400.1103f, 46.03847f, 199.2619f), new Vector3(493.0395f, 50.3596f, 230.2074f), new Vector3(548.257f, 46.30828f, 256.5353f), new Vector3(592.7405f, 27.56996f, 284.7844f)};

	/// <summary>
	/// Bus2's points in reverse order, plus a final point at view 0.
	/// </summary>
	Vector3[] GoBackTo1From2 = new Vector3[]{new Vector3(584.9349f, 27.5625f, 305.799f), new Vector3(587.7483f, 31.23613f, 300.5437f), new Vector3(588.8047f, 32.70459f, 293.8154f), new Vector3(590.8711f, 30.59961f, 288.751f), new Vector3(592.749f, 27.57f, 284.793f)};

	/// <summary>
	/// Bus3's points in reverse order, ending on view 1's last point.
	/// </summary>
	Vector3[] GoBackTo2From3 = new Vector3[]{new Vector3(478.8172f, 28.48753f, 235.9612f), new Vector3(491.9956f, 32.91271f, 244.732f), new Vector3(506.4005f, 37.47722f, 252.8336f), new Vector3(523.5946f, 39.50091f, 261.5905f), new Vector3(543.1307f, 43.22693f, 272.7061f), new Vector3(558.2112f, 42.82344f, 282.278f), new Vector3(568.6291f, 38.79576f, 291.4022f), new Vector3(584.9349f, 27.5625f, 305.799f)};

	Vector3[] GoBackTo3From4 = new Vector3[]{new Vector3(347.1679f, 27.97334f, 187.1739f), new Vector3(375.3629f, 44.4909f, 204.2336f), new Vector3(407.4019f, 47.754f, 214.4752f), new Vector3(435.3571f, 44.55828f, 222.9136f), new Vector3(478.8172f, 28.48753f, 235.9612f)};

	Vector3[] GoBackTo4From1 = new Vector3[]{new Vector3(592.749f,27.57f,284.793f),new Vector3(548.257f,46.30828f, 256.5353f),new Vector3(493.0395f,50.3596f, 230.2074f),new Vector3(400.1103f,46.03847f, 199.2619f),new Vector3(347.1679f,27.97334f, 187.1739f)};


	Vector3[] waypoints = new Vector3[]{new Vector3(590.8711f, 30.59961f, 288.751f), new Vector3(588.8047f, 32.70459f, 293.8154f), new Vector3(587.2188f, 31.23613f, 299.0366f), new Vector3(585.5459f, 27.5625f, 304.1697f), new Vector3(568.6291f, 38.79576f, 291.4022f), new Vector3(558.2112f, 42.82344f, 282.278f), new Vector3(543.1307f, 43.22693f, 272.7061f), new Vector3(523.5946f, 39.50091f, 261.5905f), new Vector3(506.4005f, 37.47722f, 252.8336f), new Vector3(491.9956f, 32.91271f, 244.732f), new Vector3(478.8172f, 28.48753f, 235.9612f), new Vector3(435.3571f, 44.55828f, 222.9136f), new Vector3(407.4019f, 47.754f, 214.4752f), new Vector3(375.3629f, 44.4909f, 204.2336f), new Vector3(347.1679f, 27.97334f, 187.1739f), new Vector3(400.1103f, 46.03847f, 199.2619f), new Vector3(493.0395f, 50.3596f, 230.2074f), new Vector3(548.257f, 46.30828f, 256.5353f), new Vector3(592.749f, 27.57f, 284.793f)};

	void Start ()
	{

	}

	void UpdateTime(int waypointIndex)
	{
		if (waypointIndex == 11) 
		{
		}
	}
	void Update () 
	{
		
		// GetKeyUp is true only in the frame the key is released, so holding Space steps once.
		if (Input.GetKeyUp (KeyCode.Space)) 
		{
			NextBus ();
		}

		if (Input.GetKeyUp (KeyCode.Q)) 
		{
			PreviousBus ();
		}


	}

	public void Bus2()
	{
		// Linear segments in full 3D over 1 second, with resolution 10 and the default gizmo
		// colour; on each waypoint change, UpdateTime gets that waypoint's index.
		transform.DOPath (waypointsBus2, 1.0f, PathType.Linear, PathMode.Full3D, 10, default(Color)).OnWaypointChange (UpdateTime);

	}

	public void Bus3()
	{
		transform.DOPath (waypointsBus3, 1.0f, PathType.Linear, PathMode.Full3D, 10, default(Color)).OnWaypointChange (UpdateTime);

	}

	public void Bus4()
	{
		transform.DOPath (waypointsBus4, 1.0f, PathType.Linear, PathMode.Full3D, 10, default(Color)).OnWaypointChange (UpdateTime);

	}

	public void BackToBus1()
	{
		transform.DOPath (waypointsBackto1, 1.0f, PathType.Linear, PathMode.Full3D, 10, default(Color)).OnWaypointChange (UpdateTime);

	}

	public void GoBackTo1From2Func()
	{
		transform.DOPath (GoBackTo1From2, 1.0f, PathType.Linear, PathMode.Full3D, 10, default(Color)).OnWaypointChange (UpdateTime);

	}

	public void GoBackTo2From3Func()
	{
		transform.DOPath (GoBackTo2From3, 1.0f, PathType.Linear, PathMode.Full3D, 10, default(Color)).OnWaypointChange (UpdateTime);

	}

	public void GoBackTo3From4Func()
	{
		transform.DOPath (GoBackTo3From4, 1.0f, PathType.Linear, PathMode.Full3D, 10, default(Color)).OnWaypointChange (UpdateTime);

	}

	public void GoBackTo4From1Func()
	{
		transform.DOPath (GoBackTo4From1, 1.0f, PathType.Linear, PathMode.Full3D, 10, default(Color)).OnWaypointChange (UpdateTime);

	}

	public void NextBus()
	{
		// CarSelection steps before busIndex changes, so both counts move together.
		CarSelection.instance.NextButton ();

		busIndex++;

		if (busIndex == 1) 
		{

			Bus2 ();

		} 

		else

		if (busIndex == 2) 
		{

			Bus3 ();
		} 

		else

		if (busIndex == 3) 
		{

			Bus4 ();

		}
		else

		if (busIndex == 4) 
		{

			// Wraps to view 0. From index 3, busIndex becomes 4 and is reset to 0 here, and the
			// camera flies waypointsBackto1.
			busIndex = 0;

			BackToBus1 ();
		}
	}

	public void PreviousBus()
	{
		CarSelection.instance.PreviousButton ();

		if (busIndex == 1) 
		{
			// The path is chosen from the index before the shared decrement below, so from 1 the
			// camera returns to view 0 and busIndex ends at 0.
			GoBackTo1From2Func ();
		}

		else

		if (busIndex == 2) 
		{
			GoBackTo2From3Func ();
		}

		else

		if (busIndex == 3) 
		{
			GoBackTo3From4Func ();
		}

		else

		if (busIndex == 0) 
		{

			// From view 0 the index is set to 4, so the decrement below leaves it at 3, the last
			// view.
			busIndex = 4;

			GoBackTo4From1Func ();
		}

		busIndex--;

	}

}
