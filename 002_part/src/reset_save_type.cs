using UnityEngine;

public class reset_save_type : MonoBehaviour {
	// Use this for initialization
	void Start () {

		// Loads the scene named "Menu" as soon as this object starts.
		Application.LoadLevel ("Menu");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
