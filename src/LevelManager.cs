/*
 * Shows the pause, level-complete and game-over panels, freezing the game by setting
 * Time.timeScale to 0, and handles scene changes from those panels.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    public GameObject pausePanel;
    public GameObject levelCompletePanel;
	public GameObject gameOverPanel;

	public bool adBool = true;

	public float timer = 8.0f;

	void Start () {
        

		adBool = true;

		// Restart reloads this scene without touching Time.timeScale, which carries across loads,
		// so it is set back to 1 here.
		Time.timeScale = 1;
    }
	

	void Update () {

	}

	public void Pause()
	{
		Time.timeScale = 0;
		pausePanel.SetActive (true);
		Ads ();
	}

	public void Resume()
	{
		pausePanel.SetActive (false);
		Time.timeScale = 1;
		adBool = true;
	}

	public void Restart()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

	public void NextLevel()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("CarSelection");
	}

	public void MainMenu()
	{
		Application.LoadLevel ("MainMenu");
	}

	public void LevelComplete()
	{
		Time.timeScale = 0;
		levelCompletePanel.SetActive (true);
		Ads ();

	}

	public void GameOver()
	{
		Time.timeScale = 0;
		gameOverPanel.SetActive (true);
		Ads ();
	}

	public void Back()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	public void Ads()
	{
		// Only clears adBool; Resume sets it again.
		if (adBool == true) {
			adBool = false;
		}
	}
}
