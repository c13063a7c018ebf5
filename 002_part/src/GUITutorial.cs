/*
 * Shows one tutorial hint at a time. NewText fills in the text for a hint index in the chosen
 * language and marks it shown, and Update fades the text in, holds it for four seconds and fades
 * it out.
 */
using UnityEngine;
/// <summary>
/// Подсказки в начале уровня. Номер подсказки передаётся в NewText.
/// </summary>
public class GUITutorial : MonoBehaviour
{
    private float _timerToHide;
    private GUIText _gt;
    private bool _hide = true;

    void Awake()
    {
        _gt = GetComponent<GUIText>();
    }

    void Update()
    {
        _gt = GetComponent<GUIText>();
        _gt.pixelOffset = new Vector2(Screen.width / 2, Screen.height / 2 + 150);
        if (!_hide)
        {
            _timerToHide += Time.deltaTime;
            // The timer is reset only here, so a NewText call while a hint is showing gets only
            // what is left of the current four seconds.
            if (_timerToHide > 4)
            {
                _timerToHide = 0;
                _hide = true;
            }
        }
        // Alpha moves by 0.05 per frame, so a full fade takes about 20 frames.
        if (!_hide && _gt.color.a < 1f)
        {
            _gt.color += new Color(0f, 0f, 0f, 0.05f);
        }
        else if (_hide && _gt.color.a > 0)
        {
            _gt.color -= new Color(0f, 0f, 0f, 0.05f);
        }
    }

    void NewText(int _curText)
    {
        if (PlayerPrefs.GetInt("Language") == 0)
        {
            // An index with no matching branch keeps the previous text but still shows it again.
            if (_curText == 0)
                _gt.text = "Use W, A, S, D to move.";
            else if (_curText == 1)
                _gt.text = "You should reduce your speed before turning. Use S and Space button for break.";
            else if (_curText == 2)
                _gt.text = "To win you must be first on finish.";
            else if (_curText == 3)
                _gt.text = "Use Escape for main menu.\nUse R for restart";
        }
        else
        {
            if (_curText == 0)
                _gt.text = "Используйте W, A, S, D для движения.";
            else if (_curText == 1)
                _gt.text = "Вам нужно снижать скорость перед поворотами.\nИспользуйте кнопки S и Space для торможения.";
            else if (_curText == 2)
                _gt.text = "Чтобы победить, ты должен добраться до финиша первым.";
        }
        _hide = false;
    }

}
