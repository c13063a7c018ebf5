using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {
    public Button sound;
    public Sprite sound_on;
    public Sprite sound_off;
    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	    // Syncs the sound button icon with the global pause state each frame.
	    if(AudioListener.pause)
        {
            sound.image.sprite = sound_off;
        }else
        {
            sound.image.sprite = sound_on;
        }
	}
}
