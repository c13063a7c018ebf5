/*
 * Fades a splash image in and then out, then destroys the image and loads the next scene by build
 * index. FixedUpdate steps the alpha and Update applies it.
 */
using UnityEngine;
using UnityEngine.UI;

public class splash_screen : MonoBehaviour {
    public GameObject image;
    float _fadeIn = 0;
    float _alpha;
    float _fadeOut = 1.5f;

	// Use this for initialization
	void Start () {
        _alpha = _fadeIn;
	}
	
	// Update is called once per frame
	void FixedUpdate() {

        

        // Alpha rises by 0.01 per fixed tick until it reaches 1.5, about 150 ticks, and then falls
        // by 0.01 back to 0.
        if (_fadeIn < _fadeOut)
        {
            _fadeIn += .01f;
            _alpha = _fadeIn;
        }
        else if(_fadeOut > 0)
        { 
            _fadeOut -= .01f;
            _alpha = _fadeOut;
        } 
        else
        {
            StartGame();
        }
    }
    void Update()
    {
        // Sets the tint to white each frame, replacing the Image's own colour.
        GetComponent<Image>().color = new Color(1, 1, 1, _alpha);

    }

    public void StartGame()
    {
        Destroy(image);
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
