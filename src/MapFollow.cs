/*
 * Keeps this object directly above the player vehicle at its own fixed height, looking straight
 * down and turning with the vehicle's heading.
 */
using System.Collections;
using UnityEngine;

public class MapFollow : MonoBehaviour
{
    public Transform player;

    private IEnumerator Start()
    {
        // Waits 0.1 s of real time, which Time.timeScale does not affect; until the search
        // succeeds, player stays null and LateUpdate does nothing.
        yield return new WaitForSecondsRealtime(.1f);
        player = FindObjectOfType<RCCCarControllerV2>().transform;
    }

    void LateUpdate()
    {
        if (player != null)
        {
            Vector3 newPosition = player.position;
            newPosition.y = transform.position.y;
            transform.position = newPosition;
            transform.rotation = Quaternion.Euler(90f, player.eulerAngles.y, 0f);
        }
    }
}
