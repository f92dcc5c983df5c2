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
			Pointstext.text = LevelStatusColliders.points.ToString ();
		} 

		else 
		{
			totalPointsText.text = PlayerPrefs.GetInt ("TotalPoints").ToString ();
		}

	}
}
