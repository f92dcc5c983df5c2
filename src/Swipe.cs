/*
 * Rotates cam by dragging a touch. Vertical drag changes x rotation, clamped to ±45 degrees, and
 * horizontal drag changes y.
 */
using UnityEngine;

public class Swipe : MonoBehaviour 
{
	public GameObject cam;

	public float rotSpeed = 0.5f;
	/// <summary>
	/// With dir -1, dragging right gives a negative deltaX, and rotY increases.
	/// </summary>
	public float dir = -1;

	float rotX;
	float rotY;

	Vector3 origRot;

	Touch initTouch = new Touch();

	void Start () 
	{
		origRot = cam.transform.eulerAngles;

		rotX = origRot.x;
		rotY = origRot.y;

	}

	void Update () 
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began) 
			{
				initTouch = touch;
			}

			else
				if (touch.phase == TouchPhase.Moved) 
				{
					// Deltas are measured from where the touch began, not from the last frame, so
					// a finger held away from its start keeps rotating at a rate that grows with
					// the distance.
					float deltaX = initTouch.position.x - touch.position.x;
					float deltaY = initTouch.position.y - touch.position.y;

					rotX -= deltaY * Time.deltaTime * rotSpeed * dir;
					rotY += deltaX * Time.deltaTime * rotSpeed * dir;

					rotX = Mathf.Clamp (rotX, -45f, 45f);

					cam.transform.eulerAngles = new Vector3 (rotX, rotY, 0);
				}

			else
				if (touch.phase == TouchPhase.Ended) 
				{
					// All touches share initTouch, so a second finger beginning replaces the first
					// one's start point.
					initTouch = new Touch ();
				}
		}
	}
}
