/*
 * Runs the main menu. It shows the loading screen on start and hides it once timer (8 s by
 * default) counts down to zero. Buttons load the CarSelection scene, toggle a global audio pause
 * and open store pages.
 */
using UnityEngine;


public class MainMenu : MonoBehaviour
{

	public GameObject LoadingScreen;

	public bool mute = false;

	public float timer = 8.0f;

	public bool adBool = true;

	void Start () 
	{
		// Restores normal speed, since other scripts such as Trigger change Time.timeScale.
		Time.timeScale = 1;

		LoadingScreen.SetActive (true);

		adBool = true;

		mute = false;

	}

	void Update ()
	{
		// timer keeps falling below zero, so the screen is set inactive again every frame after
		// that.
		timer -= Time.deltaTime;

		if (adBool == true) 
		{
		}

		if (timer <= 0) 
		{
			LoadingScreen.SetActive (false);

		}
	}

	public void Play()
	{
		Application.LoadLevel("CarSelection");
	}

	public void Sound()
	{
		// mute is reset to false in Start, so the first call pauses all audio and the next resumes
		// it.
		mute = !mute;

		if (mute == true)
		{
			AudioListener.pause = true;

		}

		if (mute == false) 
		{
			AudioListener.pause = false;

		}
	}

	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.busgame");
	}

	public void MoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Games");
	}
}
