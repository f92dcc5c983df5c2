/*
 * On start, places one copy of the busStop prefab at each object tagged "Bus Stop". Each copy is
 * rotated 90 degrees on x and parented to this object.
 */
using UnityEngine;

public class MapIcons : MonoBehaviour
{
    public GameObject busStop;

    void Start()
    {
        GameObject[] busStops = GameObject.FindGameObjectsWithTag("Bus Stop");

        foreach (GameObject stop in busStops)
        {
            Debug.Log("A");
            Instantiate(busStop, stop.transform.position, Quaternion.Euler(90, 0, 0), transform);
        }
    }
}
