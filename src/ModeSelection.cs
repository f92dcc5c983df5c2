/*
 * Runs the mode menu: FreeMode loads the FreeRoam scene straight away, while CareerMode swaps to a
 * loading screen and, after the timer, to the level panel. Completion flags Level01 to Level07 are
 * read once in Awake, and Update shows button N+1 for each finished level N.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
	public GameObject modeSelection, levelSelection, loadingScreen;
	public GameObject level01, level02, level03, level04, level05, level06, level07, level08, level09, level10;

	public bool missionStatus;
    
	public int lvl01, lvl02, lvl03, lvl04, lvl05, lvl06, lvl07;

	public bool loading;
	private void Awake ()
	{
		// Read only here, so a flag set later while this scene is open unlocks nothing until the
		// scene is loaded again.
		lvl01 = PlayerPrefs.GetInt ("Level01");
		lvl02 = PlayerPrefs.GetInt ("Level02");
		lvl03 = PlayerPrefs.GetInt ("Level03");
		lvl04 = PlayerPrefs.GetInt ("Level04");
		lvl05 = PlayerPrefs.GetInt ("Level05");
		lvl06 = PlayerPrefs.GetInt ("Level06");
		lvl07 = PlayerPrefs.GetInt ("Level07");
	}

	public float timer = 8.0f;

	public bool adBool = true;

	private void Start()
	{
		levelSelection.SetActive (false);

         // Buttons 2 to 8 start hidden; level01 keeps its scene setting, and level09 and level10
         // are not touched.
         level02.SetActive(false);
         level03.SetActive(false);
		level04.SetActive(false);
         level05.SetActive(false);
         level06.SetActive(false);
         level07.SetActive(false);
         level08.SetActive(false);

	}

	private void Update()
	{
		// Buttons are only switched on here, never off, so repeating the checks each frame changes
		// nothing after the first.
		if (lvl01 == 1)
        {
            level02.SetActive(true);
        }

        if(lvl02 == 1)
        {
            level03.SetActive(true);
        }

		if(lvl03 == 1)
		{
			level04.SetActive(true);
		}

		if(lvl04 == 1)
		{
			level05.SetActive(true);
		}

		if(lvl05 == 1)
		{
			level06.SetActive(true);
		}

		if(lvl06 == 1)
		{
			level07.SetActive(true);
		}

		if(lvl07 == 1)
		{
			level08.SetActive(true);
		}


		// Once career mode is chosen, the loading screen gives way to level selection after the timer.
		if (loading == true) {
			timer -= Time.deltaTime;
			// The timer is not reset, so a second CareerMode call in the same scene switches
			// panels on the very next frame.
			if (timer <= 0) {
				loadingScreen.SetActive (false);
				levelSelection.SetActive (true);
				loading = false;
			}
		}
	}

	public void CareerMode()
	{
		loadingScreen.SetActive (true);
		modeSelection.SetActive (false);
		loading = true;
	}

	public void FreeMode()
	{
		Application.LoadLevel ("FreeRoam");
	}

	public void Back()
	{
		Application.LoadLevel ("MainMenu");
	}

	public void Level01()
	{
		// Level buttons load scenes named 01 to 12, the same names LevelStatusColliders checks for
		// 01 to 08.
		Application.LoadLevel ("01");
	}

    public void Level02()
    {
		Application.LoadLevel ("02");
    }

    public void Level03()
    {
		Application.LoadLevel ("03");
    }

	public void Level04()
	{
		Application.LoadLevel ("04");
	}

	public void Level05()
	{
		Application.LoadLevel ("05");
	}

	public void Level06()
	{
		Application.LoadLevel ("06");
	}

	public void Level07()
	{
		Application.LoadLevel ("07");
	}

	public void Level08()
	{
		Application.LoadLevel ("08");
	}

	public void Level09()
	{
		Application.LoadLevel ("09");
	}

	public void Level10()
	{
		Application.LoadLevel ("10");
	}

	public void Level11()
	{
		Application.LoadLevel ("11");
	}

	public void Level12()
	{
		Application.LoadLevel ("12");
	}
}
