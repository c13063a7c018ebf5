/*
 * Runs the start countdown 3, 2, 1, then GO! or Вперёд!, changing the word and replaying its sound
 * once a second, and destroys its own object one second after the last word.
 */
using UnityEngine;
/// <summary>
/// Зввук перед началом заезда и обратный отсчёт.
/// </summary>
public class GUIStartText : MonoBehaviour
{
    private GUIText _gt;
    private float _timer;

    void Awake()
    {
        _gt = GetComponent<GUIText>();
        _gt.text = "3";
        _gt.pixelOffset = new Vector2(Screen.width / 2, Screen.height / 2 + 200);
    }

    void Start()
    {
        GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        _gt = GetComponent<GUIText>();
        _gt.pixelOffset = new Vector2(Screen.width / 2, Screen.height / 2 + 200);
        _timer += Time.deltaTime;
        if (_timer >= 1)
        {
            GetComponent<AudioSource>().Play();
            _timer = 0f;
            _gt.color = new Color(1f, 1f, 1f, 1f);
            _gt.fontSize = 16;
            // The shown text is the countdown state: 3 from the start, 2 at 1 s, 1 at 2 s, the go
            // word at 3 s, and at 4 s no string matches, so the object is removed.
            if (_gt.text == "3")
                _gt.text = "2";
            else if (_gt.text == "2")
                _gt.text = "1";
            else if (_gt.text == "1")
            {
                _gt.color = new Color(1f, 1f, 0f, 1f);
                if (PlayerPrefs.GetInt("Language") == 0)
                    _gt.text = "GO!";
                else _gt.text = "Вперёд!";
            }
            else Destroy(gameObject);
        }
        // Between ticks the text grows by one font size per frame and loses one alpha unit per
        // second, starting from the size 16 and full alpha set on each tick.
        _gt.fontSize++;
        _gt.color -= new Color(0, 0, 0, Time.deltaTime);
    }
}
