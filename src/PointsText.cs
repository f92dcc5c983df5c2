using UnityEngine;
using UnityEngine.UI;

public class PointsText : MonoBehaviour 
{

	public Text Pointstext;
	public bool totalPoints = false;
	public Text totalPointsText;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Shows either this level's running points or the saved TotalPoints, which reads 0 until
		// first saved.
		if (totalPoints == false) 
		{
			int displayPoints = Mathf.FloorToInt (LevelStatusColliders.points);

			Pointstext.text = displayPoints.ToString ();
		} 

		else 
		{
			int displayPoints = Mathf.FloorToInt (PlayerPrefs.GetInt ("TotalPoints"));

			totalPointsText.text = displayPoints.ToString ();
		}

	}
}
