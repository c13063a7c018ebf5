// Stand-in for the game engine's UI elements (UnityEngine.UI) and events (UnityEngine.Events):
// state only, nothing is drawn. The host invokes a button's onClick for a click.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction _listeners;

        public void AddListener(UnityAction call)
        {
            _listeners += call;
        }

        // What a listener throws is printed, as the engine's console would, and the others run.
        public void Invoke()
        {
            foreach (UnityAction listener in _listeners == null ? new Delegate[0] : _listeners.GetInvocationList())
            {
                try
                {
                    listener();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Sprite sprite;
    }

    // Its image is the Image on the same object.
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Dropdown : Behaviour
    {
        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        public int value;

        // The caption shows the chosen option's text.
        public void RefreshShownValue()
        {
            if (captionText != null)
                captionText.text = options[value].text;
        }

        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }
    }
}
