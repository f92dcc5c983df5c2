/*
 * Moves this object around the wayPoints loop. It turns toward the current point and moves to it
 * at movingSpeed, then advances once within 1 unit, wrapping from the last point to the first.
 */
using UnityEngine;

public class TrafficControl : MonoBehaviour 
{
	public GameObject[] wayPoints;

	public int currentIndex;

	public float movingSpeed;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// An empty wayPoints array makes this index throw.
		float dist = Vector3.Distance(transform.position, wayPoints[currentIndex].transform.position);

		if(dist>1f)
		{

			Quaternion targetRotation = Quaternion.LookRotation(wayPoints[currentIndex].transform.position- transform.position); 
			// At 60 fps the factor is about 1.67; Slerp clamps it to 1, so the heading snaps to
			// the target.
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation,Time.deltaTime*100);

			transform.position = Vector3.MoveTowards(transform.position,wayPoints[currentIndex].transform.position,Time.deltaTime*movingSpeed);
		}

		if(dist<=1f)
		{
			// With 4 points, index 3 wraps back to 0.
			if(currentIndex<wayPoints.Length-1)
				currentIndex++;
			else
				currentIndex = 0;
		}
	}
}
