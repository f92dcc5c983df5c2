/*
 * Spins the object around its vertical axis every frame while isRotation is set, one way or the
 * other depending on clockWise, at rotationSpeed degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarRotation : MonoBehaviour
{
    public bool clockWise;

    public float carPrice;
    public float engineVal;
    public float maxEngVal;
    public float speedVal;
    public float maxsSeedVal;
    public float steerVal;
    public float maxSteerVal;
    public float brakeVal;
    public float maxBrakeVal;

    public float rotationSpeed = 10;

    public bool isRotation = true;

	// Use this for initialization
	void Start ()
    {
		
	}

    // Update is called once per frame
    void Update()
    {
        if (isRotation)
        {
            if (clockWise)
            {
                // Scaling by deltaTime keeps the speed frame-rate independent: at the default 10,
                // a 0.02 s frame turns 0.2 degrees.
                transform.Rotate(Vector3.up, Time.deltaTime * rotationSpeed);
            }

            if (!clockWise)
            {
                transform.Rotate(Vector3.down, Time.deltaTime * rotationSpeed);
            }
        }
    }
}
