/*
 * Turns on one car object and its matching camera, chosen by the index stored under the Car key;
 * stored values other than 0, 1 or 2 activate none.
 */
using UnityEngine;

public class ActiveCar : MonoBehaviour {

	public GameObject[] objects;
	public GameObject[] Cameras;

	void Awake ()
	{
	
	}

	// Use this for initialization
	void Start () 
	{

		if(PlayerPrefs.GetInt("Car") == 0)
		{
			objects [0].SetActive (true);
			Cameras [0].SetActive (true);
		}
		else if(PlayerPrefs.GetInt("Car") == 1)
		{
			objects [1].SetActive (true);
			Cameras [1].SetActive (true);
		}
		else if(PlayerPrefs.GetInt("Car") == 2)
		{
			objects [2].SetActive (true);
			Cameras [2].SetActive (true);
		}


	}

	// Update is called once per frame
	void Update () {
	
	}
}
