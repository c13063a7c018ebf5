using UnityEngine;
using UnityEngine.UI;

public class splash_screen : MonoBehaviour {
    public GameObject image;
    float a = 0;
    float c;
    float b = 1.5f;

	// Use this for initialization
	void Start () {
        c = a;
	}
	
	// Update is called once per frame
	void FixedUpdate() {

        

        // Alpha rises by .01 per physics step up to 1.5, then falls back to zero; values above one
        // render fully opaque.
        if (a < b)
        {
            a += .01f;
            c = a;
        }
        else if(b > 0)
        { 
            b -= .01f;
            c = b;
        } 
        else
        {
            StartGame();
        }
    }
    void Update()
    {
        GetComponent<Image>().color = new Color(1, 1, 1, c);

    }

    public void StartGame()
    {
        Destroy(image);
        // Moves to the scene whose build index follows the current one.
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
