/*
 * Asks any Enemy-tagged collider entering this trigger to run AddWaypoint, if it has one.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Enemy") {
			other.SendMessage("AddWaypoint", SendMessageOptions.DontRequireReceiver);
		}
	}
}
