/*
 * Each frame copies the static time and totalPoints into their texts, and derives a time bonus and
 * a total score from them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointTextDisplay : MonoBehaviour 
{
	public Text pointText;
	public static int totalPoints;

	public static float totalScore;
	public Text scoreText;

	public static float timeBonus;
	public Text timeBonusText;

	public static int time;
	public Text timeText;

	public bool once = false;

	void Start () 
	{
		once = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		timeText.text = time.ToString ();
		pointText.text = totalPoints.ToString ();

		timeBonus = time * 5;

		// totalPoints*20/4 is integer math, equal to points*5. For example, 17 points and time 17
		// give a bonus of 85, and the score is floor(85 + 42.5) = 127.
		totalScore = Mathf.Floor(totalPoints * 20/4 + timeBonus/2);

		scoreText.text = totalScore.ToString ();
		timeBonusText.text = timeBonus.ToString ();

		if (BusTrigger.reached == true && once == true) 
		{
			once = false;
		}

		if (Input.GetKey (KeyCode.R)) 
		{
			// Holding R zeroes the saved "totalScore" preference every frame.
			PlayerPrefs.SetInt ("totalScore", 0);

		}
	}
}
