/*
 * Holds paired Russian and English strings for UI Text and Dropdown objects and rewrites them
 * every frame in default_language; Start sets the stored language to 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Translator : MonoBehaviour
{
    [SerializeField]
    public Menu[] menu;
    [Serializable]
    public class Menu
    {
        [Multiline]
        public string russian;
        [Multiline]
        public string english;
        public Text text;
        public Dropdown dropdown;
        public DropdownElement[] dropdownElements;

    }
    [Serializable]
    public class DropdownElement
    {
        public string russian;
        public string english;
    }
    public SystemLanguage default_language = SystemLanguage.English;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("Language", 0);
    }

    // Update is called once per frame
    void Update()
    {
        Translate(menu, default_language);
    }
    /// <summary>
    /// English selects the english strings and any other language the russian ones; entries without
    /// a text or a dropdown skip that part.
    /// </summary>
    public static void Translate(Menu[] menu, SystemLanguage lang)
    {
        foreach (Menu mn in menu)
        {
            if (mn.text != null)
            {
                if (lang == SystemLanguage.English)
                {
                    mn.text.text = mn.english;
                }
                else
                {
                    mn.text.text = mn.russian;
                }
            }
            if (mn.dropdown != null)
            {
                for (int i = 0; i < mn.dropdown.options.Count; i++)
                {
                    // Options beyond the end of dropdownElements keep their current text.
                    if (i < mn.dropdownElements.Length)
                    {
                        if (lang == SystemLanguage.English)
                        {
                            mn.dropdown.options[i].text = mn.dropdownElements[i].english;
                        }
                        else
                        {
                            mn.dropdown.options[i].text = mn.dropdownElements[i].russian;
                        }
                    }
                }
                // Updates the caption of the selected option, which does not follow option edits
                // by itself.
                mn.dropdown.RefreshShownValue();
            }
        }
    }
}
