// The engine's part: builds in code each scene the scripts look objects up in, with the names,
// tags, components and inspector values they expect, as the engine's scene files would. Missing art
// is a blank placeholder with a name.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Address that the More button in the menu hands to Link.OpenLinkJSPlugin.
    /// </summary>
    public const string MoreAddress = "https://example.com/";
    /// <summary>
    /// Translator entries gathered while the menu is built. Button adds one for each label given an
    /// English text, the quality dropdown adds one more, and BuildMenu hands a copy to the
    /// Translator. The list is static and outlives a scene, so BuildMenu clears it first; without
    /// that, each reload of Menu would add a second set of entries pointing at the Text of
    /// destroyed objects.
    /// </summary>
    private static readonly List<Translator.Menu> Labels = new List<Translator.Menu>();

    // Build list: 0 Menu, 1 Level1, 2 Level2, 3 Level3; Splash and Reset load by name only.
    public static void Register()
    {
        // Engine.AddScene appends build-list scenes in call order and skips names it already has,
        // so the order of these calls fixes the indices; moving one would change what
        // Application.LoadLevel(int) opens.
        Add("Menu", BuildMenu, true);
        for (int level = 1; level <= 3; level++)
        {
            // A fresh copy for each pass. The lambda runs only when the scene loads, long after
            // the loop, and a for variable is one variable shared by all passes, so capturing
            // level directly would make every level scene call BuildLevel(4).
            int number = level;
            Add("Level" + level, () => BuildLevel(number), true);
        }
        Add("Splash", BuildSplash, false);
        Add("Reset", () => Make("Reset").AddComponent<reset_save_type>(), false);
    }

    /// <summary>
    /// Engine.Open runs the stored action at every load of the scene, after the old objects are
    /// dropped. Each visit therefore prints "scene &lt;name&gt;" and then builds all objects anew,
    /// with fresh inspector values.
    /// </summary>
    private static void Add(string name, Action build, bool inBuildList)
    {
        Engine.AddScene(name, () =>
        {
            Console.WriteLine("scene " + name);
            build();
        }, inBuildList);
    }

    /// <summary>
    /// position is local: with no parent it is where the object stands in the world, and with a
    /// parent it is an offset from that parent, as for the player's camera at (0, 3, -8). Objects
    /// start untagged unless a tag is given.
    /// </summary>
    private static GameObject Make(string name, Transform parent = null, Vector3 position = default(Vector3), string tag = "Untagged")
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.transform.SetParent(parent);
        o.transform.localPosition = position;
        return o;
    }

    /// <summary>
    /// A root object holding only a box Collider. trigger is true for the boxes a car passes
    /// through (mine, checkpoints, waypoints) and false for the track and the walls.
    /// </summary>
    private static Collider Box(string name, Vector3 position, Vector3 size, string tag, bool trigger)
    {
        Collider box = Make(name, null, position, tag).AddComponent<Collider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    private static void BuildSplash()
    {
        // splash_screen gets the logo object through its image field; the Splash object itself
        // also carries an empty Image.
        GameObject logo = Make("SplashLogo");
        logo.AddComponent<Image>().sprite = new Sprite { name = "splash logo" };
        GameObject splash = Make("Splash");
        splash.AddComponent<Image>();
        splash.AddComponent<splash_screen>().image = logo;
    }

    // A button with its label as first child, clicked as the scene's OnClick would call.
    private static Button Button(GameObject panel, string name, UnityAction onClick, string english = null, string russian = null)
    {
        // The label is made right after the button object, so it is child 0, which the level
        // buttons below rely on. A Translator entry is added only when an English text is given;
        // the level buttons pass none and keep their digits.
        GameObject o = Make(name, panel.transform);
        o.AddComponent<Image>();
        Button button = o.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        Text label = Make("Text", o.transform).AddComponent<Text>();
        if (english != null)
            Labels.Add(new Translator.Menu { english = english, russian = russian, text = label });
        return button;
    }

    private static void BuildMenu()
    {
        // The camera starts at the same spot as Point0.
        MenuCamera camera = Make("Main Camera", null, new Vector3(0, 5, -20)).AddComponent<MenuCamera>();
        camera.Points = new[]
        {
            Make("Point0", null, new Vector3(0, 5, -20)).transform,
            Make("Point1", null, new Vector3(30, 8, 0)).transform,
            Make("Point2", null, new Vector3(-30, 8, 20)).transform
        };
        AudioSource music = camera.gameObject.AddComponent<AudioSource>();
        music.volume = 0f;
        music.clip = new AudioClip { name = "menu music" };
        music.Play();
        // Blind is an opaque black GUITexture (alpha 1).
        Make("Blind").AddComponent<GUITexture>().color = new Color(0, 0, 0, 1);
        GameObject logo = Make("Logo");
        logo.AddComponent<GUITexture>();
        Logo logoTextures = logo.AddComponent<Logo>();
        logoTextures.EngTexture = new Texture { name = "logo english" };
        logoTextures.RusTexture = new Texture { name = "logo russian" };
        Make("HueCube").AddComponent<HueCube>();
        Make("Decor").AddComponent<Rotate>();
        Events events = Make("Events").AddComponent<Events>();
        Link link = Make("Link").AddComponent<Link>();

        // MainMenu, Levels and OptionsPanel are root objects with the buttons hung under them;
        // Menu and the option buttons get the panels by reference, not by name.
        GameObject mainMenu = Make("MainMenu");
        mainMenu.AddComponent<GUITexture>();
        Menu menu = mainMenu.AddComponent<Menu>();
        menu.Type = 3;
        GameObject levels = Make("Levels");
        menu._levels = levels;
        GameObject options = Make("OptionsPanel");

        Labels.Clear();
        Button(mainMenu, "Play", menu.Play, "Play", "Играть");
        Button(mainMenu, "Select", menu.SelectLevel, "Select level", "Выбор уровня");
        // The Sound button is kept so that Settings can be handed it below.
        Button sound = Button(mainMenu, "Sound", menu.SwitchSound, "Sound", "Звук");
        Button(mainMenu, "Fullscreen", events.Fullscreen, "Fullscreen", "Полный экран");
        Button(mainMenu, "Options", () => events.ShowHideGameObject(options), "Options", "Настройки");
        Button(mainMenu, "More", () => link.OpenLinkJSPlugin(MoreAddress), "More games", "Ещё игры");
        Button(mainMenu, "Quit", events.Quit, "Quit", "Выход");
        for (int level = 0; level < 3; level++)
        {
            // Copied on each pass for the same reason as in Register: button Level0 calls
            // menu.LoadLevel(0), Level2 calls menu.LoadLevel(2), and each shows its own number.
            int number = level;
            Button button = Button(levels, "Level" + level, () => menu.LoadLevel(number));
            button.transform.GetChild(0).GetComponent<Text>().text = number.ToString();
            button.gameObject.AddComponent<LevelButton>();
        }
        Button(levels, "Back", menu.ShowMenu, "Back", "Назад");
        // Reset is registered outside the build list, so it can be opened only by name.
        Button(options, "Reset", () => events.OpenScene("Reset"), "Reset", "Сброс");
        Button(options, "Close", () => events.HideGameObject(options), "Close", "Закрыть");

        // Two options, as many as the dropdown elements in the Translator entry below; their texts
        // are left empty here.
        Dropdown quality = Make("Quality", options.transform).AddComponent<Dropdown>();
        quality.options.Add(new Dropdown.OptionData(""));
        quality.options.Add(new Dropdown.OptionData(""));
        quality.captionText = Make("Caption", quality.transform).AddComponent<Text>();
        Labels.Add(new Translator.Menu
        {
            dropdown = quality,
            dropdownElements = new[]
            {
                new Translator.DropdownElement { english = "Low quality", russian = "Низкое качество" },
                new Translator.DropdownElement { english = "High quality", russian = "Высокое качество" }
            }
        });
        // The panel is hidden only after its children are built. Engine wakes only behaviours on
        // active objects, so the ones under this panel are not woken at the load but in the first
        // frame after it is shown.
        options.SetActive(false);
        // ToArray copies the list as it stands now, after every label and the dropdown entry have
        // been added.
        Make("Translator").AddComponent<Translator>().menu = Labels.ToArray();

        // Settings gets the Sound button and two sprites, one for its on state and one for its off
        // state.
        Settings settings = Make("Settings").AddComponent<Settings>();
        settings.sound = sound;
        settings.sound_on = new Sprite { name = "sound on" };
        settings.sound_off = new Sprite { name = "sound off" };
    }

    // One builder for the three levels: a straight track along Z with the rival in its own lane.
    private static void BuildLevel(int level)
    {
        // A root Camera. The player carries a second object named Camera as a child, placed at the
        // same offset as CameraDefaultPosition.
        Make("Camera", null, new Vector3(0, 30, -30));
        // Effects are made under this inactive holder, so they stay hidden and their behaviours
        // are not woken; the scripts only get references to them.
        Transform prefabs = Make("Prefabs").transform;
        prefabs.gameObject.SetActive(false);

        // Player and rival stand in separate lanes: the player at x = -3, the rival at x = 5,
        // where the waypoints also lie. With the track's top at y = 0 and a collider 1 high, y =
        // 0.5 puts the player's underside on the track.
        GameObject player = Make("Player", null, new Vector3(-3, 0.5f, 0), "Player");
        TestControl control = player.AddComponent<TestControl>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>().size = new Vector3(2, 1, 2);
        player.AddComponent<AudioSource>();
        Make("Model", player.transform).AddComponent<Renderer>();
        Make("Camera", player.transform, new Vector3(0, 3, -8)).AddComponent<AudioSource>();
        Make("Wheel", player.transform, new Vector3(0, -0.5f, 0)).AddComponent<WheelState>();
        control.Particles = new[] { Make("Jet", player.transform).AddComponent<ParticleSystem>() };
        control.Music = new[] { new AudioClip { name = "race music 1" }, new AudioClip { name = "race music 2" } };
        control.CameraDefaultPosition = new Vector3(0, 3, -8);
        control.Explosion = Make("Explosion", prefabs);
        control.RespawnEffect = Make("RespawnEffect", prefabs);
        control.CollisionEffect = Make("CollisionEffect", prefabs);

        // The track box spans x -10 to 10 and z -5 to 255, with its top at y = 0. The walls are 1
        // wide at x = ±10.5, so they fill x -11 to -10 and 10 to 11. The mine trigger covers x -9
        // to -7 around z = 100, near the left wall.
        Box("Track", new Vector3(0, -0.5f, 125), new Vector3(20, 1, 260), "Untagged", false);
        Box("WallLeft", new Vector3(-10.5f, 1, 125), new Vector3(1, 4, 260), "Collider", false);
        Box("WallRight", new Vector3(10.5f, 1, 125), new Vector3(1, 4, 260), "Collider", false);
        Box("Mine", new Vector3(-8, 0.5f, 100), new Vector3(2, 2, 2), "Untagged", true);

        GameObject finishPanel = Make("GUIFinish");
        finishPanel.AddComponent<GUITexture>();
        Make("Text", finishPanel.transform).AddComponent<GUIText>();
        // The index into this array becomes each button's Type: GUIMenu 0, GUIRestart 1, GUIGoNext
        // 2.
        string[] buttons = { "GUIMenu", "GUIRestart", "GUIGoNext" };
        for (int type = 0; type < 3; type++)
        {
            GameObject button = Make(buttons[type], finishPanel.transform);
            button.AddComponent<GUITexture>();
            button.AddComponent<ButtonsEndLevel>().Type = type;
            Make("Text", button.transform).AddComponent<GUIText>();
        }

        // Z positions along the track. Only level 1 numbers its checkpoints for the tutorial (0 to
        // 3); the last one, at z = 200, is the finish and gets a Finish particle child.
        float[] checkpoints = { 0, 60, 120, 200 };
        for (int i = 0; i < checkpoints.Length; i++)
        {
            Checkpoint checkpoint = Box("Checkpoint" + i, new Vector3(0, 1, checkpoints[i]), new Vector3(20, 10, 4), "Checkpoint", true).gameObject.AddComponent<Checkpoint>();
            if (level == 1)
                checkpoint.Tutorial = i;
            if (i == checkpoints.Length - 1)
            {
                checkpoint.Finish = true;
                Make("Finish", checkpoint.transform).AddComponent<ParticleSystem>();
            }
        }
        // Waypoints sit at x = 5, in the rival's lane, at z = 40, 120 and 240.
        float[] waypoints = { 40, 120, 240 };
        for (int i = 0; i < waypoints.Length; i++)
            Box("Waypoint" + i, new Vector3(5, 0, waypoints[i]), new Vector3(4, 10, 4), "Waypoint", true).gameObject.AddComponent<Waypoint>();

        GameObject enemy = Make("Enemy", null, new Vector3(5, 3, 0), "Enemy");
        EnemyAI rival = enemy.AddComponent<EnemyAI>();
        enemy.AddComponent<Collider>().size = new Vector3(2, 1, 2);
        enemy.AddComponent<Rigidbody>();
        Make("Model", enemy.transform).AddComponent<Renderer>();
        GameObject trail = Make("Trail", enemy.transform);
        trail.AddComponent<Light>();
        rival.Particles = new[] { trail.AddComponent<ParticleSystem>() };
        rival.Texs = new[] { new Texture { name = "rival red" }, new Texture { name = "rival blue" } };
        rival.Colors = new[] { new Color(1, 0, 0), new Color(0, 0, 1) };
        rival.Explosion = Make("RivalExplosion", prefabs);
        rival.RespawnEffect = Make("RivalRespawnEffect", prefabs);

        GameObject tutorial = Make("GUITutorial");
        // The tutorial text starts fully transparent (alpha 0).
        tutorial.AddComponent<GUIText>().color = new Color(1, 1, 1, 0);
        tutorial.AddComponent<GUITutorial>();
        GameObject startText = Make("GUIStartText");
        startText.AddComponent<GUIText>();
        startText.AddComponent<AudioSource>();
        startText.AddComponent<GUIStartText>();
        GameObject speedometer = Make("Speedometer");
        speedometer.AddComponent<GUITexture>();
        speedometer.AddComponent<GUIText>();
        speedometer.AddComponent<Speedometer>();

        GUIControl jump = Make("GUIControl").AddComponent<GUIControl>();
        jump.JumpBG = Make("JumpBG", jump.transform).AddComponent<GUITexture>();
        Make("GUIJumpOn", jump.JumpBG.transform).AddComponent<GUIText>();
        // Eight bars, each a child of JumpBG; the loop bound and the array length must agree.
        jump.JumpBars = new GUITexture[8];
        for (int i = 0; i < 8; i++)
            jump.JumpBars[i] = Make("JumpBar" + i, jump.JumpBG.transform).AddComponent<GUITexture>();

        GameObject light = Make("Light");
        light.transform.eulerAngles = new Vector3(50, 330, 0);
        light.AddComponent<Light>();
        // Level1 to Level3 give LightSelect the enum values 0, 1 and 2.
        light.AddComponent<Lighting>().LightSelect = (Lighting.LightType)(level - 1);
        GameObject branding = Make("Branding");
        branding.AddComponent<Branding>();
        Make("BrandingLogo", branding.transform).AddComponent<GUITexture>();
    }
}
