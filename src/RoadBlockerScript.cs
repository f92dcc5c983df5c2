using UnityEngine;

/// <summary>
/// Holds the train trigger whose collider GameplayManager turns on after the pick-up.
/// </summary>
public class RoadBlockerScript : MonoBehaviour
{
	public static RoadBlockerScript instance;

	public GameObject trainTrigger;

	void Start ()
	{
		instance = this;
	}
}
