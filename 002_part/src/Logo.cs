/*
 * Sets the logo's pixel inset once, 600 by 300 px and centred horizontally, and uses the English
 * texture for language 0 and the Russian one otherwise.
 */
using UnityEngine;
/// <summary>
/// Текстура логотипа.
/// </summary>
public class Logo : MonoBehaviour
{
    public Texture RusTexture;
    public Texture EngTexture;
    // Use this for initialization
    void Start()
    {
        GetComponent<GUITexture>().pixelInset = new Rect(Screen.width / 2 - 200 * 1.5f, Screen.height - 250, 200 * 3f, 100 * 3f);
        if (PlayerPrefs.GetInt("Language") == 0)
            GetComponent<GUITexture>().texture = EngTexture;
        else GetComponent<GUITexture>().texture = RusTexture;
    }

}
