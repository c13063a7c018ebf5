/*
 * Keeps a 68 by 68 px dial 10 px in from the right edge and writes the Player's speed at its
 * centre, with units in the chosen language.
 */
using UnityEngine;
/// <summary>
/// GUI спидометра.
/// </summary>
public class Speedometer : MonoBehaviour
{
    private GUITexture _gt;
    private GUIText _gtt;
    private TestControl _control;

    void Start()
    {
        _control = GameObject.Find("Player").GetComponent<TestControl>();
        _gt = GetComponent<GUITexture>();
        _gtt = GetComponent<GUIText>();
    }

    void Update()
    {
        _gt = GetComponent<GUITexture>();
        _gtt = GetComponent<GUIText>();
        _gt.pixelInset = new Rect(Screen.width - 68 - 10, 10, 68, 68);
        _gtt.pixelOffset = new Vector2(_gt.pixelInset.x + _gt.pixelInset.width / 2, _gt.pixelInset.y + _gt.pixelInset.height / 2);
        // The shown value is |Speed| / 1.5 rounded to the nearest integer, so Speed -90 shows 60.
        if (PlayerPrefs.GetInt("Language") == 0)
            _gtt.text = System.Convert.ToInt32(Mathf.Abs(_control.Speed / 1.5f)) + "\nkm/h";
        else _gtt.text = System.Convert.ToInt32(Mathf.Abs(_control.Speed / 1.5f)) + "\nкм/ч";
    }
}
