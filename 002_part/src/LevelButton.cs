/*
 * Keeps a level-select button active only when the stored Levels value is greater than the number
 * in its first child's Text; a stored value of 0 or less counts as 1.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Говорит, активна ли кнопка
/// </summary>

public class LevelButton : MonoBehaviour
{
    // Use this for initialization


    void Start()
    {
        gameObject.SetActive(false);
        Events.LoadIntValue("Levels",(val) => {
            if(val <= 0)
            {
                val = 1;
            }
            // With Levels 3, a button labelled 2 stays active and one labelled 3 is hidden; the
            // label must parse as an integer.
            if (val <= int.Parse(transform.GetChild(0).GetComponent<Text>().text))
            {
                gameObject.SetActive(false);
            }else
            {
                gameObject.SetActive(true);
            }
        });
    }
}
