// Stand-in for the game engine (UnityEngine): scenes, the frame loop, time, input, saved settings,
// the application and the screen. There is no window: the host (the example) builds the scenes,
// presses the keys and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Host side: the scenes, the objects of the loaded scene and the frame loop.
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<string> BuildList = new List<string>();
        private static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        internal static string PendingScene;
        public static string LoadedScene { get; private set; }
        public static bool QuitCalled { get; internal set; }

        // A scene in the build list takes the next build index; the others load by name only.
        public static void AddScene(string name, Action build, bool inBuildList)
        {
            Builders[name] = build;
            if (inBuildList && !BuildList.Contains(name))
                BuildList.Add(name);
        }

        // Every object of the old scene goes and the scene's builder makes the new one.
        public static void Open(string name)
        {
            foreach (GameObject o in Objects)
                o.destroyed = true;
            Objects.Clear();
            PendingScene = null;
            LoadedScene = name;
            Builders[name]();
            Wake();
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
                Frame();
        }

        // Awake, once, for the behaviours of the active objects: at a load, and at the next frame
        // for what became active since.
        private static void Wake()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
        }

        public static void Frame()
        {
            Wake();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled))
                b.Call("FixedUpdate");
            Physics.Step();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled))
                b.Call("Update");
            Input.Down.Clear();
            if (PendingScene != null)
                Open(PendingScene);
        }

        // Checked one by one as the loop reaches them, so a behaviour switched off earlier in the
        // same pass is skipped.
        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return from o in Objects.ToList()
                   from b in o.components.OfType<MonoBehaviour>().ToList()
                   where o.activeInHierarchy
                   select b;
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        public static int loadedLevel { get { return Engine.BuildList.IndexOf(Engine.LoadedScene); } }
        public static int levelCount { get { return Engine.BuildList.Count; } }

        // Loads take place at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.PendingScene = name;
        }

        public static void LoadLevel(int index)
        {
            Engine.PendingScene = Engine.BuildList[index];
        }

        public static void Quit()
        {
            Engine.QuitCalled = true;
        }

        // There is no browser here: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    public static class Screen
    {
        public static bool fullScreen;
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Time
    {
        public static float deltaTime { get { return 0.02f; } }
    }

    public enum KeyCode
    {
        W, A, S, D, F, C, L, P, R, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();

        // Host side: a key goes down or up.
        public static void Press(KeyCode key)
        {
            if (Held.Add(key))
                Down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Held.Remove(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return Held.Contains(key);
        }

        // True only in the frame the key went down.
        public static bool GetKeyDown(KeyCode key)
        {
            return Down.Contains(key);
        }

        // The game's input settings: Vertical is W or up against S or down.
        public static float GetAxis(string axisName)
        {
            if (axisName != "Vertical")
                return 0f;
            return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1f : 0f);
        }

        public static bool GetButton(string buttonName)
        {
            if (buttonName == "Left")
                return GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow);
            return buttonName == "Right" && (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow));
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> Ints = new Dictionary<string, int>();
        private static readonly Dictionary<string, string> Strings = new Dictionary<string, string>();

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Ints[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return Strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Strings[key] = value;
        }
    }
}
