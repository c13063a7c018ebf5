/*
 * Shows the jump fuel of the Player's TestControl as eight bars and blinks a prompt while the fuel
 * is full. Start lays out the background, bars and prompt and makes the bars invisible, and Update
 * fades and recolours the bars every frame.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// GUI по нажатию букв, на которые была нажата кнопка, в течении 0.25 секунд выводилась текстура.
/// GUI Прыжка.
/// </summary>
public class GUIControl : MonoBehaviour
{
    public GUITexture JumpBG;
    public GUITexture[] JumpBars;
    private GUIText _jumpText;
    private TestControl _control;
    private float _timerPulse;
    private int _i;
    void Start()
    {
        _control = GameObject.Find("Player").GetComponent<TestControl>();
        JumpBG.pixelInset = new Rect(10, 10, 64, 124);
        // JumpBars needs at least eight elements; the bars are 11 px apart but 15 px tall, so
        // neighbours overlap by 4 px.
        for (_i = 0; _i < 8; _i++)
        {
            JumpBars[_i].pixelInset = new Rect(25, 25 + 11 * _i, 35, 15);
            JumpBars[_i].color = new Color(0, 0, 0, 0);
        }
        _jumpText = JumpBG.transform.FindChild("GUIJumpOn").GetComponent<GUIText>();
        _jumpText.pixelOffset = new Vector2(85, 25);
        if (PlayerPrefs.GetInt("Language") == 0)
            _jumpText.text = "Press F to use jump!";
        else _jumpText.text = "Нажмите F для прыжка!";
    }

    void Update()
    {
        for (_i = 0; _i < 8; _i++)
        {
            // Bars below the rounded-up fuel fade in by 0.03 alpha per frame up to 0.5, and the
            // rest fade out; fuel 2.3 lights bars 0 to 2. The tint runs from red at 0 to green at
            // 8, and fuel 4 gives red and green of 0.5.
            if (_i < Mathf.CeilToInt(_control.JumpFuel))
                JumpBars[_i].GetComponent<GUITexture>().color = new Color(1 - _control.JumpFuel / 8, 0.125f * _control.JumpFuel, 0, Mathf.Clamp(JumpBars[_i].GetComponent<GUITexture>().color.a + 0.03f, 0, 0.5f));
            else JumpBars[_i].GetComponent<GUITexture>().color = new Color(1 - _control.JumpFuel / 8, 0.125f * _control.JumpFuel, 0, Mathf.Clamp(JumpBars[_i].GetComponent<GUITexture>().color.a - 0.03f, 0, 0.5f));
        }
        // The prompt stays hidden below 8, the cap TestControl clamps fuel to, then toggles
        // between shown and hidden every 0.5 seconds.
        if (_control.JumpFuel < 8)
            _jumpText.color = new Color(1f, 1f, 0, 0);
        else
        {
            _timerPulse += Time.deltaTime;
            if (_timerPulse >= 0.5f)
            {
                if (_jumpText.color.a <= 0)
                    _jumpText.color = new Color(1f, 1f, 0, 1);
                else _jumpText.color = new Color(1f, 1f, 0, 0);
                _timerPulse = 0f;
            }
        }
    }
}
