/*
 * Keeps this object pitched 90 degrees on x while copying the player vehicle's yaw, once that
 * vehicle is found after a 0.1 s real-time delay.
 */
using System.Collections;
using UnityEngine;

public class MapIconRotator : MonoBehaviour
{
    private Transform player;

    private IEnumerator Start()
    {
        yield return new WaitForSecondsRealtime(.1f);
        player = FindObjectOfType<RCCCarControllerV2>().transform;
    }

    void LateUpdate()
    {
        if (player != null)
        {
            transform.rotation = Quaternion.Euler(90f, player.eulerAngles.y, 0f);
        }
    }
}
