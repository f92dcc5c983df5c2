using UnityEngine;

public class WaterDestroyer : MonoBehaviour
{
	public static bool missionFailed;

	// Use this for initialization
	void Start () 
	{
		missionFailed = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter (Collider car)
	{
		// Only PlayerCar fails; the static flag is cleared here and in GameplayManager.Start.
		if (car.tag == "PlayerCar") 
		{
			missionFailed = true;

		}
	}
}
