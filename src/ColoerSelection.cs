/*
 * Drives the garage screen for the car chosen earlier: Start spawns that car's prefab at carPoint,
 * and every frame Update shows the coin total, saves it back under totalScore, fills the
 * suspension and engine bars, and paints the tagged PlayerCar with the picked texture. Button
 * methods change texIndex or spend 300 coins per upgrade step, saving each upgrade under its own
 * per-car key.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class ColoerSelection : MonoBehaviour
{
	public int CarID;

	public Transform carPoint;
	public GameObject car01, car02, car03, car04;
	public GameObject playerCar;

	public Texture[] textures;
	public int texIndex;

	public GameObject suspension, engine, vinayals;

	public GameObject suspensionUpgrade, engineUpgrade;

	public float COM01, COM02, COM03, COM04;
	public float eng01, eng02, eng03, eng04;

	public Image COMupgrade, engUp;

	public int totalCoins;
	public Text totalCoinsText;


	void Start () 
	{
		totalCoins = PlayerPrefs.GetInt ("totalScore");

		CarID = PlayerPrefs.GetInt ("Car");


		if(CarID == 0)
		{
			Instantiate (car01, carPoint.position, carPoint.rotation);
		}

		if(CarID == 1)
		{
			Instantiate (car02, carPoint.position, carPoint.rotation);
		}

		if(CarID == 2)
		{
			// Textures come three per car in the array: car 0 uses 0 to 2, car 2 uses 3 to 5 and
			// car 3 uses 6 to 8, so cars 2 and 3 start on their first one; car 1 has none.
			Instantiate (car03, carPoint.position, carPoint.rotation);
			texIndex = 3;
		}

		if(CarID == 3)
		{
			Instantiate (car04, carPoint.position, carPoint.rotation);
			texIndex = 6;
		}
	}

	void Update ()
	{
		totalCoinsText.text = totalCoins.ToString ();

		// Holding R zeroes every stored upgrade; the fields pick up the zeros at the end of this
		// same frame.
		if(Input.GetKey(KeyCode.R))
		{
			PlayerPrefs.SetFloat ("COM01", 0);
			PlayerPrefs.SetFloat ("COM02", 0);
			PlayerPrefs.SetFloat ("COM03", 0);
			PlayerPrefs.SetFloat ("COM04", 0);

			PlayerPrefs.SetFloat ("eng01", 0);
			PlayerPrefs.SetFloat ("eng02", 0);
			PlayerPrefs.SetFloat ("eng03", 0);
			PlayerPrefs.SetFloat ("eng04", 0);
		}

		// Coins spent by the upgrade buttons reach PlayerPrefs only through this per-frame write.
		PlayerPrefs.SetInt ("totalScore", totalCoins);

		if(CarID == 0)
		{
			// Bars use the fields as loaded last frame: for example COM01 of 0.3 gives 0.3 / 0.5 =
			// 0.6, and eng03 of 2000 gives 2000 / 3000, about 0.67.
			COMupgrade.fillAmount = COM01 / 0.5f;
			engUp.fillAmount = eng01 / 1500;
		}

		if(CarID == 1)
		{
			COMupgrade.fillAmount = COM02 / 0.5f;
			engUp.fillAmount = eng02 / 1500;
			vinayals.SetActive (false);
		}

		if(CarID == 2)
		{
			COMupgrade.fillAmount = COM03 / 0.5f;
			engUp.fillAmount = eng03 / 3000;
		}

		if(CarID == 3)
		{
			COMupgrade.fillAmount = COM04 / 0.5f;
			engUp.fillAmount = eng04 / 3000;
		}


		playerCar = GameObject.FindGameObjectWithTag ("PlayerCar");
		// Car 1 takes no texture, and its CarColor entry is left alone.
		if(CarID != 1)
		{
			playerCar.GetComponentInChildren<Renderer>().material.mainTexture = textures [texIndex];
			PlayerPrefs.SetInt ("CarColor", texIndex);
		}

		COM01 = PlayerPrefs.GetFloat ("COM01");
		COM02 = PlayerPrefs.GetFloat ("COM02");
		COM03 = PlayerPrefs.GetFloat ("COM03");
		COM04 = PlayerPrefs.GetFloat ("COM04");

		eng01 = PlayerPrefs.GetFloat ("eng01");
		eng02 = PlayerPrefs.GetFloat ("eng02");
		eng03 = PlayerPrefs.GetFloat ("eng03");
		eng04 = PlayerPrefs.GetFloat ("eng04");
	
	}

	public void TexOne()
	{
		if(CarID == 0)
		{
			texIndex = 0;
		}

		if(CarID == 2)
		{
			texIndex = 3;
		}

		if(CarID == 3)
		{
			texIndex = 6;
		}
	}

	public void TexTwo()
	{
		if(CarID == 0)
		{
			texIndex = 1;
		}

		if(CarID == 2)
		{
			texIndex = 4;
		}

		if(CarID == 3)
		{
			texIndex = 7;
		}
	}

	public void TexThree()
	{
		if(CarID == 0)
		{
			texIndex = 2;
		}

		if(CarID == 2)
		{
			texIndex = 5;
		}

		if(CarID == 3)
		{
			texIndex = 8;
		}
	}

	public void Back()
	{
		// Goes to the scene one before the current one in the build order.
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	public void Suspension()
	{
		suspension.SetActive (true);
		engine.SetActive (false);
		vinayals.SetActive (false);
	}

	public void Engine()
	{
		suspension.SetActive (false);
		engine.SetActive (true);
		vinayals.SetActive (false);
	}

	public void Vinayals()
	{
		suspension.SetActive (false);
		engine.SetActive (false);
		vinayals.SetActive (true);

		// Car 1 has no textures, so vinayals is shown and hidden again in the same call.
		if(CarID == 1)
		{
			vinayals.SetActive (false);
		}
	}

	public void SuspensionUpgrade()
	{
		// Five steps of 0.1 reach the 0.5 cap, though float drift can allow a sixth.
		if(CarID == 0 && COM01 < 0.5f && totalCoins >= 300)
		{
			COM01 += 0.1f;
			PlayerPrefs.SetFloat ("COM01", COM01);
			totalCoins -= 300;
		}
		else if (CarID == 1 && COM02 < 0.5f && totalCoins >= 300)
		{
			COM02 += 0.1f;
			PlayerPrefs.SetFloat ("COM02", COM02);
			totalCoins -= 300;
		}
		else if (CarID == 2 && COM03 < 0.5f && totalCoins >= 300)
		{
			COM03 += 0.1f;
			PlayerPrefs.SetFloat ("COM03", COM03);
			totalCoins -= 300;
		}
		else if (CarID == 3 && COM04 < 0.5f && totalCoins >= 300)
		{
			COM04 += 0.1f;
			PlayerPrefs.SetFloat ("COM04", COM04);
			totalCoins -= 300;
		}
		else
		{
			// Reached when the car's value is at its cap or fewer than 300 coins remain; either
			// way the upgrade object is hidden.
			suspensionUpgrade.SetActive (false);
		}

	}

	public void EngineUpgrade()
	{

		// Cars 0 and 1 gain 500 per step up to 1500, cars 2 and 3 gain 1000 up to 3000, so each
		// takes three purchases; the bar is updated at once instead of waiting for the next frame.
		if(CarID == 0 && eng01 < 1500 && totalCoins >= 300)
		{
			eng01 += 500;
			PlayerPrefs.SetFloat ("eng01", eng01);

			engUp.fillAmount = eng01 / 1500;
			totalCoins -= 300;
		}
		else if (CarID == 1 && eng02 < 1500 && totalCoins >= 300)
		{
			eng02 += 500;
			PlayerPrefs.SetFloat ("eng02", eng02);

			engUp.fillAmount = eng02 / 1500;
			totalCoins -= 300;
		}
		else if (CarID == 2 && eng03 < 3000 && totalCoins >= 300)
		{
			eng03 += 1000;
			PlayerPrefs.SetFloat ("eng03", eng03);

			engUp.fillAmount = eng03 / 3000;
			totalCoins -= 300;
		}
		else if (CarID == 3 && eng04 < 3000 && totalCoins >= 300)
		{
			eng04 += 1000;
			PlayerPrefs.SetFloat ("eng04", eng04);

			engUp.fillAmount = eng04 / 3000;
			totalCoins -= 300;
		}
		else
		{
			engineUpgrade.SetActive (false);
		}

	}

	public void Ready()
	{
		Application.LoadLevel ("ModeSelection");
	}


}
