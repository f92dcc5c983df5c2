using UnityEngine;
using UnityEngine.UI;

public class TimeTrail : MonoBehaviour 
{
	public float timer;
	public Text Timertext;
	public static bool gameOver;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		timer -= Time.deltaTime;

		// Clamped so the text never shows a negative value; GameOver is then called every frame.
		if (timer <= 0) 
		{
			timer = 0;

			GameObject levelMang = GameObject.Find ("RCCCanvas");
			levelMang.GetComponent<LevelManager> ().GameOver ();

		}
		int display = Mathf.FloorToInt (timer);

		Timertext.text = display.ToString ();

	}
}
