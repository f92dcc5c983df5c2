/*
 * Applies the weather and time-of-day choices stored on SoundManager.instance to this scene's rain
 * object, sun light and skybox. DecideWeather and DecideTimeOfDay both read SoundManager.instance,
 * so it must exist when they are called.
 */
using UnityEngine;

public class WeatherDayManager : MonoBehaviour
{
	public GameObject rainPrefab;

	public  static WeatherDayManager instance;

	public Light sun;

	public Material nightSky;
	public Material rainSky;

	// Use this for initialization
	void Start () 
	{
		if (instance == null)
		{
			instance = this;

		}
	}
	
	public void DecideWeather()
	{
		if (SoundManager.instance.isClear == false) 
		{
			rainPrefab.SetActive (true);

			// Rain at night shows rainPrefab but keeps the skybox and sun as they are; only rainy
			// days get rainSky and a half-strength sun.
			if (SoundManager.instance.isDay == true) 
			{
				RenderSettings.skybox = rainSky;
				sun.intensity = 0.5f;
			}
		}

	}
	public void DecideTimeOfDay()
	{
		if(SoundManager.instance.isDay == false)
		{
			sun.intensity = 0.0f;

			// A negative x angle points the light upward, from below the horizon.
			sun.gameObject.transform.rotation = Quaternion.Euler(-12, 0, 0);

			RenderSettings.reflectionIntensity = 0.35f;

			RenderSettings.skybox = nightSky;


		}

	}
}
