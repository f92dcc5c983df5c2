/*
 * While BusTrigger.playerActivation is true, walks this passenger toward the object tagged "Door",
 * turning to face it and playing walkAnim.
 */
using UnityEngine;

public class PassengerController : MonoBehaviour
{
	public bool passengerActivation;

	public AnimationClip walkAnim;

	public Transform sittingPoint;

	public float walkSpeed = 10.0f;


	// Use this for initialization
	void Start () 
	{

		sittingPoint = GameObject.FindGameObjectWithTag ("Door").transform;

	}
	
	// Update is called once per frame
	void Update () 
	{
		// The Door lookup runs every frame, so a moved or replaced door is followed. If no object
		// has the tag, reading .transform throws.
		sittingPoint = GameObject.FindGameObjectWithTag ("Door").transform;
		passengerActivation = BusTrigger.playerActivation;

		Debug.Log ("passenger status " + passengerActivation);


		if (passengerActivation == true) 
		{
			Quaternion targetRotation = Quaternion.LookRotation (sittingPoint.position - transform.position);
			// Slerp factor is deltaTime*50, about 0.83 at 60 fps, so the turn is nearly instant.
			transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * 50.0f);

			// Moves at most walkSpeed units per second and stops exactly on the door position
			// without overshooting.
			transform.position = Vector3.MoveTowards (transform.position, sittingPoint.position, Time.deltaTime * walkSpeed);

			GetComponent<Animation> ().Play (walkAnim.name);

		}
	}
}
