/*
 * Counts a mission clock while BusTrigger reports the player active and the goal not yet reached.
 * It publishes whole remaining seconds to PointTextDisplay.time and sets missionFailed once
 * totalTime has elapsed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointSystem : MonoBehaviour 
{
	public float elapsedTime;
	public float remainingTime;

	public static bool missionFailed;
	public float totalTime = 60.0f;

	// Use this for initialization
	void Start () 
	{
		remainingTime = totalTime;
		PointTextDisplay.time = (int)totalTime;
		PointTextDisplay.totalPoints = 0;

		 missionFailed = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (BusTrigger.playerActivation == true && BusTrigger.reached == false) 
		{
			elapsedTime += Time.deltaTime;

			if (elapsedTime >= totalTime) 
			{
				missionFailed = true;

			}

			// The check uses the value from the previous frame, so the last update can leave
			// remainingTime slightly negative; its cast to int then shows 0.
			if (remainingTime >= 0) 
			{
				remainingTime =  totalTime - elapsedTime;

				PointTextDisplay.time = (int)remainingTime;

			}
		}

		if(BusTrigger.reached == true)
		{
			// Points are the seconds left, floored. With totalTime 60 and 42.7 s elapsed, 17.3
			// gives 17.
			PointTextDisplay.totalPoints = Mathf.FloorToInt(totalTime - elapsedTime);
		}
	}
}
