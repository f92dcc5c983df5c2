/*
 * Reacts when an object tagged "Car" enters this trigger. If time is true, it sets Time.timeScale
 * to timeScale and enables three stunt cameras; otherwise it shows flame. On exit, in either mode,
 * the scale returns to 1 and the cameras are turned off.
 */
using UnityEngine;

public class Trigger : MonoBehaviour 
{
	public GameObject flame;

	public GameObject StuntCam1;
	public GameObject StuntCam2;
	public GameObject StuntCam3;

	public float timeScale = 1.0f;
	public bool time = true;

	// Use this for initialization
	void Start () 
	{
		// flame shows only after a car enters with time false, and exiting does not hide it again.
		flame.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter (Collider Car)
	{
		if (time == true) 
		{
			if (Car.tag == "Car") 
			{
				Time.timeScale = timeScale;

				StuntCam1.SetActive (true);
				StuntCam2.SetActive (true);
				StuntCam3.SetActive (true);

			}
		} 

		else 
		{
			if(Car.tag == "Car") 
			{
				flame.SetActive (true);
			}
		}
	}
		
	void OnTriggerExit (Collider Car)
	{
		if(Car.tag == "Car")
		{
			// Resets to 1 rather than to any earlier value, so a scale set elsewhere is lost too.
			Time.timeScale = 1.0f;

			StuntCam1.SetActive (false);
			StuntCam2.SetActive (false);
			StuntCam3.SetActive (false);
		}
	}
}
