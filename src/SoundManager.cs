/*
 * Keeps the game's audio sources, enum settings, weather and day choices, and an ad counter on one
 * object that survives scene loads. WeatherDayManager reads isClear and isDay through the static
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
	public AudioSource menuBG;
	public AudioSource gameBG;

	public AudioSource click;
	public AudioSource error;

	public AudioSource cheers;

	public CompletePauseEnum cpEnum;
	public FailEnum fEnum;

	public static SoundManager instance;

	public bool isClear;
	public bool isDay;

	public int adCounter = 0;

	// Use this for initialization
	void Start () 
	{
		// The first instance is marked to survive scene loads. A copy that finds another instance
		// already set destroys its own GameObject, so the original's values are kept.
		if (instance == null)
		{
			instance = this;

			DontDestroyOnLoad (gameObject);

		}
		else
			if (instance != this) 
			{
				Destroy (gameObject);
			}

	}
}
