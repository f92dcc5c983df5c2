/*
 * Shows a loading screen for the first 8 seconds and then the main menu, while spawning the saved
 * car at this object's position and rotation; Play and SelectCar move on by scene name.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {

	public int CarID;

	public GameObject car01, car02,car03,car04;

	public GameObject LoadingScreen;
	public GameObject MainMenu;

	public float timer = 8.0f;

	public bool adBool = true;

    void Start () {

		MainMenu.SetActive (false);

		CarID = PlayerPrefs.GetInt ("Car");

		// Car values 0 to 3 choose car01 to car04; any other value spawns nothing.
		if(CarID == 0)
		{
			Instantiate (car01, transform.position, transform.rotation);
		}

		if(CarID == 1)
		{
			Instantiate (car02, transform.position, transform.rotation);
		}

		if(CarID == 2)
		{
			Instantiate (car03, transform.position, transform.rotation);
		}

		if(CarID == 3)
		{
			Instantiate (car04, transform.position, transform.rotation);
		}

	}
	
	// Update is called once per frame
    void Update () {

		timer -= Time.deltaTime;

		// Once the timer passes zero, these two calls repeat every frame.
		if(timer <= 0)
		{
			LoadingScreen.SetActive (false);
			MainMenu.SetActive (true);
		}

    }

    public void Play()
    {
        Application.LoadLevel("ModeSelection");
    }

    public void SelectCar()
    {
        Application.LoadLevel("CarSelection");
    }

    public void RateUs()
    {

    }

    public void MoreGames()
    {
        
    }

	public void Sound()
	{

	}

	public void AdsRemove()
	{

	}

	public void CoinPurchase()
	{

	}
}
