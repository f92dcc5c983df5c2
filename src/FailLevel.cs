/*
 * Gives this object an OnTriggerEnter handler whose body is empty.
 */
using UnityEngine;

public class FailLevel : MonoBehaviour
{
	void OnTriggerEnter (Collider obj)
	{
	}
}
