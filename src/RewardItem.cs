/*
 * Holds one private flag and defines no Unity callbacks.
 */
using UnityEngine;


public class RewardItem : MonoBehaviour
{
	bool heyzaponce;
}
