// Stand-in for the game engine (UnityEngine): what draws, sounds or shines keeps its state only;
// there is no picture and no sound. Also the inspector's attributes and the system languages.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Vector2 pixelOffset;
        public Color color = new Color(1f, 1f, 1f, 1f);
        public int fontSize;
    }

    public class Light : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public float shadowStrength = 1f;
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
        public float startSpeed;
        public bool enableEmission = true;
        public float gravityModifier;

        // Nothing to draw.
        public void Play()
        {
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Unlike Unity, which plays nothing and leaves isPlaying false while clip is null, this
        /// stub marks the source as playing with or without a clip.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class SerializeField : Attribute
    {
    }

    public class MultilineAttribute : Attribute
    {
    }

    public enum SystemLanguage
    {
        English,
        Russian
    }
}
