/*
 * Changes LevelStatusColliders.points when a car touches this object. If addPoints is true, a
 * trigger entry by "Car" adds 10. If it is false, a collision with "Car" or "Cone" subtracts 1.
 * hit latches after the first such contact, so each instance scores at most once, and the matching
 * image stays shown until timer runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsSystem : MonoBehaviour 
{
	public GameObject subtractPointsImage;
	public GameObject addPointsImage;
	private bool hit = false;
	public float timer = 5.0f;
	private bool anim = false;
	public bool addPoints = true;
	void Start () 
	{
		// Finds both images by absolute path under RCCCanvas and hides them; Start throws if
		// either is missing.
		subtractPointsImage = GameObject.Find ("/RCCCanvas/PointsSubtractImage");
		subtractPointsImage.GetComponent<Image>().enabled = false;

		addPointsImage = GameObject.Find ("/RCCCanvas/PointsAddImage");
		addPointsImage.GetComponent<Image>().enabled = false;
	}

	void Update ()
	{
		if (anim == true) 
		{
			timer -= Time.deltaTime;

			// The first hide waits the Inspector timer, 5 s by default, and then timer is set to
			// 1.2 s.
			if (timer <= 0) 
			{
				subtractPointsImage.GetComponent<Image>().enabled = false;
				addPointsImage.GetComponent<Image>().enabled = false;

				anim = false;

				timer = 1.2f;
			}
		}
	}

	void OnCollisionEnter (Collision Car)
	{
		if (addPoints == false) 
		{
			if (Car.gameObject.tag == "Car")
			{
				if (hit == false) 
				{
					LevelStatusColliders.points--;

					subtractPointsImage.GetComponent<Image> ().enabled = true;
					anim = true;

				}

				// hit is set even when it is already true. Car and Cone share this flag, so only
				// the first contact of either kind changes points.
				hit = true;
			}

			if (Car.gameObject.tag == "Cone") 
			{
				if (hit == false) 
				{
					LevelStatusColliders.points--;

					subtractPointsImage.GetComponent<Image> ().enabled = true;
					anim = true;

				}

				hit = true;
			}
		}
	}

	void OnTriggerEnter (Collider Car)
	{
		if(addPoints == true)
		{
			if(Car.tag == "Car")
			{
				if (hit == false) 
				{
					LevelStatusColliders.points+=10;

					addPointsImage.GetComponent<Image>().enabled = true;
					anim = true;

				}

				// Trigger scoring uses the same hit flag as collisions.
				hit = true;
			}
		}
	}
}
