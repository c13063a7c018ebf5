/*
 * Handles the main menu. Awake resets the language to 0 and caps the frame rate at 70, OnMouseDown
 * acts by Type for GUITexture buttons, and the public methods switch between this object and the
 * _levels panel, load scenes and toggle sound.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Переключает к нужному окну при нажатии (Окно с выбором уровня, итд).
/// Был заточен под GUI до перехода на UI. Не изменялся.
/// </summary>
public class Menu : MonoBehaviour
{
    public int Type;
    public GameObject LevelButton;
    private GameObject _menu;
    public GameObject _levels;
    private GUITexture _gt;
    private int _openedLevels = 1;
    private int _x = -256;
    private int _y = 368;
    void Awake()
    {
        PlayerPrefs.SetInt("Language", 0);
        _menu = gameObject;
        _gt = GetComponent<GUITexture>();
        Application.targetFrameRate = 70;
    }
    void Start()
    {
        // Buttons with Type above 2, which return to the menu when clicked, hide the levels panel
        // at start.
        if (Type > 2)
            _levels.SetActive(false);
    }

    void OnMouseEnter()
    {
    }
    void OnMouseExit()
    {
    }
    void OnMouseDown()
    {
        _gt.color = new Color(0.5f, .5f, .5f, 0.2509804f);
        if (Type == 0)
        {
            // Type 0 loads scene index 1 and resets the unlocked Levels count to 1; the write
            // after the load call still runs in this method.
            Application.LoadLevel(1);
            PlayerPrefs.SetInt("Levels", 1);
        }
        else if (Type == 1)
        {
            _menu.SetActive(false);
            _levels.SetActive(true);
        }
        else if (Type == 2)
            Application.Quit();
        else
        {
            _menu.SetActive(true);
            _levels.SetActive(false);
        }
    }
    public void Play()
    {
        Application.LoadLevel("Level1");
    }
    public void SelectLevel()
    {
        _menu.SetActive(false);
        _levels.SetActive(true);
        // A stored Levels of 0 or less, including a missing key, becomes 1 and is written back.
        if (PlayerPrefs.GetInt("Levels") > 0)
            _openedLevels = PlayerPrefs.GetInt("Levels");
        else
        {
            _openedLevels = 1;
            PlayerPrefs.SetInt("Levels", 1);
        }
    }
    public void ShowMenu()
    {
        _menu.SetActive(true);
        _levels.SetActive(false);
    }
    public void LoadLevel(int level)
    {
        // Level numbers are one build index lower than their scenes: level 0 loads scene 1.
        Application.LoadLevel(level + 1);
    }
    // Mute / unmute all sound
    public void SwitchSound()
    {
        // Pausing the listener silences all audio; Settings reads this flag every frame to pick
        // its sound icon.
        AudioListener.pause = !AudioListener.pause;
    }
}
