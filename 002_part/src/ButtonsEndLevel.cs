/*
 * Drives one button of the end-of-level panel, its role chosen by Type: 0 returns to the menu, 1
 * reloads the current scene, and any other value goes to the next scene, or back to the menu from
 * the last one. Start writes the label into the child named Text by language, and Update lays the
 * buttons out side by side every frame. FailureSet turns the button red and makes it ignore hover
 * and clicks.
 */
using UnityEngine;
/// <summary>
/// Кнопки на финальном меню.
/// </summary>
public class ButtonsEndLevel : MonoBehaviour
{
    public int Type;
    private GUITexture _gt;
    private bool _enabled = true;

    void Awake()
    {
        _gt = GetComponent<GUITexture>();
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("Language") == 0)
        {
            if (Type == 0)
            {
                _gt.transform.FindChild("Text").GetComponent<GUIText>().text = "Menu";
            }
            if (Type == 1)
                _gt.transform.FindChild("Text").GetComponent<GUIText>().text = "Restart";
            if (Type == 2)
                _gt.transform.FindChild("Text").GetComponent<GUIText>().text = "Next Level";
        }
        else
        {
            if (Type == 0)
            {
                _gt.transform.FindChild("Text").GetComponent<GUIText>().text = "Меню";
            }
            if (Type == 1)
                _gt.transform.FindChild("Text").GetComponent<GUIText>().text = "Рестарт";
            if (Type == 2)
                _gt.transform.FindChild("Text").GetComponent<GUIText>().text = "След. Уровень";
        }
        // The current scene is the last by build index when levelCount is not above loadedLevel +
        // 1; with 5 scenes and index 4 loaded, 5 <= 5, so the label becomes End game.
        if (Type == 2 && Application.levelCount <= Application.loadedLevel + 1)
        {
            if (PlayerPrefs.GetInt("Language") == 0)
                _gt.transform.FindChild("Text").GetComponent<GUIText>().text = "End game";
            else
                _gt.transform.FindChild("Text").GetComponent<GUIText>().text = "Закончить";
        }
    }

    void Update()
    {
        _gt = GetComponent<GUITexture>();
        // Buttons are 124 px wide and offset by Type around the centre: on an 800 px wide screen
        // Type 0 starts at x 214, Type 1 at 338 and Type 2 at 462, so they touch with no gap.
        _gt.pixelInset = new Rect(Screen.width / 2 + 124 * (Type - 1) - 62, Screen.height / 2 - 120, 124, 36);
        _gt.transform.FindChild("Text").
            GetComponent<GUIText>().pixelOffset = new Vector2(_gt.pixelInset.x + _gt.pixelInset.width / 2, _gt.pixelInset.y + _gt.pixelInset.height / 2);
    }
    void OnMouseEnter()
    {
        // Enter adds and exit subtracts the same tint, so a full hover gives back the colour it
        // started with.
        if (_enabled)
            _gt.color += new Color(0.2f, 0f, 0.2f, 0f);
    }
    void OnMouseExit()
    {
        if (_enabled)
            _gt.color -= new Color(0.2f, 0f, 0.2f, 0f);
    }
    void FailureSet()
    {
        _gt.color = new Color(1f, 0, 0, 0.2509804f);
        _gt.transform.FindChild("Text").GetComponent<GUIText>().color = new Color(1f, 0f, 0f);
        _enabled = false;
    }
    void OnMouseDown()
    {
        if (_enabled)
        {
            if (Type == 0)
            {
                Application.LoadLevel("Menu");
            }
            else if (Type == 1)
                Application.LoadLevel(Application.loadedLevel);
            else if (Application.levelCount > Application.loadedLevel + 1)
            {
                Application.LoadLevel(Application.loadedLevel + 1);
            }
            else
            {
                Application.LoadLevel("Menu");
            }
        }
    }
}
