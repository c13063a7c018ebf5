/*
 * Every frame, records whether ground lies under this wheel using a short downward raycast.
 */
using UnityEngine;

public class WheelState : MonoBehaviour {
	public bool Grounded;
	private Transform _t;

	void Start ()
	{
		_t = this.transform;
	}

	void Update ()
	{
		// The ray starts 0.5 above the pivot and is 1 unit long, so it hits surfaces up to 0.5
		// below.
		Grounded = Physics.Raycast(_t.position + new Vector3(0, .5f, 0), -Vector3.up, 1);
	}
}
