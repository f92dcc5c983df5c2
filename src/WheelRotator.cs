using UnityEngine;

public class WheelRotator : MonoBehaviour 
{
	public float speed = 10.0f;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// speed is in degrees per second about local X, independent of frame rate.
		transform.Rotate (Vector3.right * Time.deltaTime * speed);
	}
}
