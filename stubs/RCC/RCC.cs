// Stand-in for the vehicle package (Realistic Car Controller): the car controller's switches and its
// static collision count, and the car camera's height. No driving physics.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool canControl = true;
	public bool runEngineAtAwake = true;
	public bool engineRunning;
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;

	/// <summary>
	/// Counts every collision of any car since the count was last cleared.
	/// </summary>
	public static int collisionCounter;

	void OnCollisionEnter (Collision collision)
	{
		collisionCounter++;
	}
}

public class RCCCarCamera : MonoBehaviour
{
	public float height;
}
