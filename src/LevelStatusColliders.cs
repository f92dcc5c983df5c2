/*
 * Tracks a race's points in a static counter and, on first contact with the finish collider, banks
 * them into TotalPoints, opens the level-complete panel through the LevelManager on RCCCanvas and
 * flags the current scene complete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelStatusColliders : MonoBehaviour
{


    /// <summary>
    /// Static, so the count is shared by every instance and survives scene loads until some
    /// instance's Start resets it to 0.
    /// </summary>
    public static int points;

    public int totalPoints;

    bool finished;

    void Start()
    {
        points = 0;
    }

    void Update()
    {
        // Copies the static count each frame for show; the finish adds the static count itself.
        totalPoints = points;
    }

    void OnCollisionEnter(Collision Car)
    {
        if (Car.gameObject.tag == "LevelCompleteCollider" && finished == false)
        {
            // Points are added on the first contact with the finish collider only.
            finished = true;
            PlayerPrefs.SetInt("TotalPoints", PlayerPrefs.GetInt("TotalPoints") + points);

			GameObject ui = GameObject.Find ("RCCCanvas");

			ui.GetComponent<LevelManager> ().LevelComplete ();
            
			// Scene names 01 to 08 map to flags Level01 to Level08, which the level menus read to
			// unlock the next button; other scene names set no flag.
			if (SceneManager.GetActiveScene ().name == "01") 
			{
				PlayerPrefs.SetInt ("Level01", 1);
			}


			if (SceneManager.GetActiveScene ().name == "02") 
			{
				PlayerPrefs.SetInt ("Level02", 1);
			}

			if (SceneManager.GetActiveScene ().name == "03") 
			{
				PlayerPrefs.SetInt ("Level03", 1);
			}


			if (SceneManager.GetActiveScene ().name == "04") 
			{
				PlayerPrefs.SetInt ("Level04", 1);
			}


			if (SceneManager.GetActiveScene ().name == "05") 
			{
				PlayerPrefs.SetInt ("Level05", 1);
			}


			if (SceneManager.GetActiveScene ().name == "06") 
			{
				PlayerPrefs.SetInt ("Level06", 1);
			}


			if (SceneManager.GetActiveScene ().name == "07") 
			{
				PlayerPrefs.SetInt ("Level07", 1);
			}


			if (SceneManager.GetActiveScene ().name == "08") 
			{
				PlayerPrefs.SetInt ("Level08", 1);
			}


        }
    }

}
