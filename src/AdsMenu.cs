/*
 * Creates one AdsMenu on a new GameObject the first time Instance() is called, and returns that
 * same component on later calls.
 */
using UnityEngine;

public class AdsMenu : MonoBehaviour
{
	private static AdsMenu instance;

	public static AdsMenu Instance()
	{
		if (instance == null) 
		{
			instance = new GameObject ("AdsMenu").AddComponent<AdsMenu> ();

		}

		return instance;
	}
	public void ABC()
	{
		Debug.Log ("A");
	}
}
