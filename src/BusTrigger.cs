using UnityEngine;

/// <summary>
/// A bus stop's trigger. The bus at the first stop calls the passengers and starts the clock; the
/// bus at a stop after that has arrived, which ends the mission where a GameplayManager runs the level.
/// </summary>
public class BusTrigger : MonoBehaviour
{
	public static bool playerActivation, reached;

	void Start ()
	{
		playerActivation = false;
		reached = false;
	}

	void OnTriggerEnter (Collider bus)
	{
		if (bus.tag == "Player")
		{
			if (playerActivation == true)
			{
				reached = true;

				if (GameplayManager.instance != null)
				{
					GameplayManager.instance.StartCoroutine ("MissionCompleteRotation");
				}
			}
			else
			{
				playerActivation = true;
			}

			// A stop is used once, as the pick spot is.
			GetComponent<BoxCollider> ().enabled = false;
		}
	}
}
