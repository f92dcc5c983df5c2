/*
 * Builds the level grid: each frame it reads completion flags from PlayerPrefs and, for each of
 * levels 1 to 10 marked done, shows the next level's button image and removes its LL counterpart.
 * A loading screen covers the grid until the 8 second timer runs out. The Level methods load
 * scenes by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{

    public int level01_L, level02_L, level03_L, level04_L, level05_L, level06_L, level07_L, level08_L, level09_L, level10_L, level11_L;
    public GameObject L2, L3, L4, L5, L6, L7, L8, L9, L10, L11;
    public GameObject LL2, LL3, LL4, LL5, LL6, LL7, LL8, LL9, LL10, LL11;
	public GameObject LoadingScreen;

	public float timer = 8.0f;

	public bool adBool = true;

    void Start()
    {
        // Buttons 2 to 11 start with their images off; Update turns each on once the level before
        // it is flagged complete.
        L2.GetComponent<Image>().enabled = false;
        L3.GetComponent<Image>().enabled = false;
        L4.GetComponent<Image>().enabled = false;
        L5.GetComponent<Image>().enabled = false;
        L6.GetComponent<Image>().enabled = false;
        L7.GetComponent<Image>().enabled = false;
        L8.GetComponent<Image>().enabled = false;
        L9.GetComponent<Image>().enabled = false;
        L10.GetComponent<Image>().enabled = false;
        L11.GetComponent<Image>().enabled = false;

		adBool = true;
        
    }

    void Update()
    {
		// The timer keeps counting below zero, so the loading screen is deactivated again every
		// frame after the first 8 seconds.
		timer -= Time.deltaTime;
		Ads ();

		if(timer <= 0)
		{
			LoadingScreen.SetActive (false);
		}

        // Flags are reread every frame, so a value written elsewhere takes effect without
        // reloading; a missing key reads as 0, which counts as not complete.
        level01_L = PlayerPrefs.GetInt("Level01");
        level02_L = PlayerPrefs.GetInt("Level02");
        level03_L = PlayerPrefs.GetInt("Level03");
        level04_L = PlayerPrefs.GetInt("Level04");
        level05_L = PlayerPrefs.GetInt("Level05");
        level06_L = PlayerPrefs.GetInt("Level06");
        level07_L = PlayerPrefs.GetInt("Level07");
        level08_L = PlayerPrefs.GetInt("Level08");
        level09_L = PlayerPrefs.GetInt("Level09");
        level10_L = PlayerPrefs.GetInt("Level10");
        level11_L = PlayerPrefs.GetInt("Level1");

        // A flag of 1 shows L2 and deactivates LL2 outright, and 0 keeps L2 hidden with LL2's
        // image on; any other value leaves both as they were. The same pattern repeats for levels
        // 2 to 10.
        if (level01_L == 1)
        {
            L2.GetComponent<Image>().enabled = true;
            LL2.SetActive(false);
        }
        else if(level01_L == 0)
        {
            L2.GetComponent<Image>().enabled = false;
            LL2.GetComponent<Image>().enabled = true;
        }

        if (level02_L == 1)
        {
            L3.GetComponent<Image>().enabled = true;
            LL3.SetActive(false);
        }
        else if (level02_L == 0)
        {
            L3.GetComponent<Image>().enabled = false;
            LL3.GetComponent<Image>().enabled = true;
        }

        if (level03_L == 1)
        {
            L4.GetComponent<Image>().enabled = true;
            LL4.SetActive(false);
        }
        else if (level03_L == 0)
        {
            L4.GetComponent<Image>().enabled = false;
            LL4.GetComponent<Image>().enabled = true;
        }

        if (level04_L == 1)
        {
            L5.GetComponent<Image>().enabled = true;
            LL5.SetActive(false);
        }
        else if (level04_L == 0)
        {
            L5.GetComponent<Image>().enabled = false;
            LL5.GetComponent<Image>().enabled = true;
        }

        if (level05_L == 1)
        {
            L6.GetComponent<Image>().enabled = true;
            LL6.SetActive(false);
        }
        else if (level05_L == 0)
        {
            L6.GetComponent<Image>().enabled = false;
            LL6.GetComponent<Image>().enabled = true;
        }

        if (level06_L == 1)
        {
            L7.GetComponent<Image>().enabled = true;
            LL7.SetActive(false);
        }
        else if (level06_L == 0)
        {
            L7.GetComponent<Image>().enabled = false;
            LL7.GetComponent<Image>().enabled = true;
        }

        if (level07_L == 1)
        {
            L8.GetComponent<Image>().enabled = true;
            LL8.SetActive(false);
        }
        else if (level07_L == 0)
        {
            L8.GetComponent<Image>().enabled = false;
            LL8.GetComponent<Image>().enabled = true;
        }

        if (level08_L == 1)
        {
            L9.GetComponent<Image>().enabled = true;
            LL9.SetActive(false);
        }
        else if (level08_L == 0)
        {
            L9.GetComponent<Image>().enabled = false;
            LL9.GetComponent<Image>().enabled = true;
        }

        if (level09_L == 1)
        {
            L10.GetComponent<Image>().enabled = true;
            LL10.SetActive(false);
        }
        else if (level09_L == 0)
        {
            L10.GetComponent<Image>().enabled = false;
            LL10.GetComponent<Image>().enabled = true;
        }

        if (level10_L == 1)
        {
            L11.GetComponent<Image>().enabled = true;
            LL11.SetActive(false);
        }
        else if (level10_L == 0)
        {
            L11.GetComponent<Image>().enabled = false;
            LL11.GetComponent<Image>().enabled = true;
        }

    }

    /// <summary>
    /// Each Level method loads its scene by name and checks no unlock flag itself.
    /// </summary>
    public void Level01()
    {
        Application.LoadLevel("Level01");
    }

    public void Level02()
    {
        Application.LoadLevel("Level02");
    }

    public void Level03()
    {
        Application.LoadLevel("Level03");
    }

    public void Level04()
    {
        Application.LoadLevel("Level04");
    }

    public void Level05()
    {
        Application.LoadLevel("Level05");
    }

    public void Level06()
    {
        Application.LoadLevel("Level06");
    }

    public void Level07()
    {
        Application.LoadLevel("Level07");
    }

    public void Level08()
    {
        // Level08 to Level11 load scenes named Level04Rev to Level07Rev rather than Level08 to
        // Level11.
        Application.LoadLevel("Level04Rev");
    }

    public void Level09()
    {
        Application.LoadLevel("Level05Rev");
    }

    public void Level10()
    {
        Application.LoadLevel("Level06Rev");
    }

    public void Level11()
    {
        Application.LoadLevel("Level07Rev");
    }

    public void Back()
    {
		// Depends on build order: the scene one index before this one is loaded.
		Application.LoadLevel (Application.loadedLevel - 1);
    }

	public void Ads()
	{
		if (adBool == true) {

		}
	}
}
