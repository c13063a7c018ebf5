/*
 * Holds static helpers that save and load PlayerPrefs values, plus instance methods that load
 * scenes, toggle fullscreen, show or hide objects and quit the application.
 */
using UnityEngine;

[System.Serializable]
public class Data
{
    public int[] data;
    public System.Collections.Generic.Dictionary<string, int> store;
}

public class Events : MonoBehaviour
{
    
    public void Start()
    {
      
    }
    
    
    // Update is called once per frame
    void Update()
    {

    }

  
    public void OpenScene(string name)
    {
        Application.LoadLevel(name);
    }    

    public void Fullscreen()
    {
            // Each call flips the current fullscreen state.
            Screen.fullScreen = !Screen.fullScreen;
    }


    public static void SaveIntValue(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SaveStringValue(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static void LoadIntValue(string key, System.Action<int> callback)
    {
        // The callback runs at once, with 0 when the key was never saved.
        callback(PlayerPrefs.GetInt(key, 0));
    }

    public static void LoadStringValue(string key, System.Action<string> callback)
    {
        // A missing key passes an empty string to the callback.
        callback(PlayerPrefs.GetString(key, string.Empty));
    }
    public void ShowGameObject(GameObject obj)
    {
        obj.SetActive(true);
    }
    public void HideGameObject(GameObject obj)
    {
        obj.SetActive(false);
    }
    public void ShowHideGameObject(GameObject obj)
    {
        // Flips on activeSelf, so an object hidden only by its parent is switched off.
        obj.SetActive(!obj.activeSelf);
    }

    public void Quit()
    {
        Application.Quit();
    }
}
