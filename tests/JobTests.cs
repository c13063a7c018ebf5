/*
 * Drives the game through whole player actions: each test opens a scene with the base class's
 * helpers, runs the frame loop for a set number of frames, presses keys or clicks objects by name,
 * then checks the loaded scene, object state and texts. Frame counts are the only clock here, so
 * the expected numbers hold only for the game's per-frame rates. The base class releases every key
 * before each test, and the tests run one at a time over the shared static world.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One short test for each thing a player does in the game.
public class JobTests : Play
{
    /// <summary>
    /// The splash is nearly opaque at frame 100 and mostly faded at frame 300 while the scene is
    /// still Splash; ten frames later the menu is loaded, so the switch falls between frames 300
    /// and 310.
    /// </summary>
    [Fact]
    public void Splash()
    {
        Open("Splash", 100);
        Assert.True(Find<Image>("Splash").color.a > 0.9f);
        Engine.Run(200);
        Assert.Equal("Splash", Engine.LoadedScene);
        Assert.True(Find<Image>("Splash").color.a < 0.2f);
        Engine.Run(10);
        Assert.Equal("Menu", Engine.LoadedScene);
    }

    /// <summary>
    /// Reset in the options panel loads a Reset scene that hands over to Menu after one frame.
    /// </summary>
    [Fact]
    public void ResetScene()
    {
        Open("Menu");
        Program.Click("Options");
        Program.Click("Reset");
        Assert.Equal("Reset", Engine.LoadedScene);
        Engine.Frame();
        Assert.Equal("Menu", Engine.LoadedScene);
    }

    /// <summary>
    /// A second Options click hides the panel and so does Close; each null check rests on
    /// GameObject.Find skipping inactive objects, so a hidden panel reads as null.
    /// </summary>
    [Fact]
    public void MainMenu()
    {
        Open("Menu");
        Program.Click("Select");
        Assert.Null(GameObject.Find("MainMenu"));
        Assert.NotNull(GameObject.Find("Levels"));
        Program.Click("Back");
        Assert.Null(GameObject.Find("Levels"));
        Program.Click("Options");
        Assert.NotNull(GameObject.Find("OptionsPanel"));
        Program.Click("Options");
        Assert.Null(GameObject.Find("OptionsPanel"));
        Program.Click("Options");
        Program.Click("Close");
        Assert.Null(GameObject.Find("OptionsPanel"));
        bool fullScreen = Screen.fullScreen;
        Program.Click("Fullscreen");
        Assert.NotEqual(fullScreen, Screen.fullScreen);
        Program.Click("Play");
        Assert.Equal("Level1", Engine.LoadedScene);
        Open("Menu");
        Program.Click("Quit");
        Assert.True(Engine.QuitCalled);
    }

    /// <summary>
    /// With Levels stored as 2, winning level 2 by holding W for 150 frames brings up the Level2
    /// button in the selector, and that button opens scene Level3.
    /// </summary>
    [Fact]
    public void LevelUnlocking()
    {
        PlayerPrefs.SetInt("Levels", 2);
        Race(2);
        Hold(KeyCode.W, 150);
        Assert.Equal("You win!", FinishText());
        Program.Click("GUIMenu");
        Program.Click("Select");
        // The level buttons are looked for one frame after Select, not at once.
        Engine.Frame();
        Assert.NotNull(GameObject.Find("Level2"));
        Program.Click("Level2");
        Assert.Equal("Level3", Engine.LoadedScene);
    }

    /// <summary>
    /// Each Sound click flips AudioListener.pause and swaps the button image's sprite between the
    /// sound off and sound on pictures, checked by sprite name.
    /// </summary>
    [Fact]
    public void SoundSwitch()
    {
        Open("Menu");
        Program.Click("Sound");
        Assert.True(AudioListener.pause);
        Assert.Equal("sound off", Find<Button>("Sound").image.sprite.name);
        Program.Click("Sound");
        Assert.False(AudioListener.pause);
        Assert.Equal("sound on", Find<Button>("Sound").image.sprite.name);
    }

    [Fact]
    public void MenuTexts()
    {
        Open("Menu");
        // The Play button's label is its first child.
        Assert.Equal("Play", GameObject.Find("Play").transform.GetChild(0).GetComponent<Text>().text);
        Program.Click("Options");
        Dropdown quality = Find<Dropdown>("Quality");
        Assert.Equal("High quality", quality.options[1].text);
        Assert.Equal("Low quality", quality.captionText.text);
        GUITexture logo = Find<GUITexture>("Logo");
        Assert.Equal("logo english", logo.texture.name);
        // The logo is centred across the screen: half the screen width equals the inset's left
        // edge plus half its width.
        Assert.Equal(Screen.width / 2, logo.pixelInset.x + logo.pixelInset.width / 2);
    }

    /// <summary>
    /// At frame 100 the camera is above y 5, the music is at least 0.15 and the blind is clear; at
    /// frame 350 the blind is nearly opaque, at frame 353 the camera is at x 30, and 700 frames
    /// later it is back at x 0.
    /// </summary>
    [Fact]
    public void MenuBackdrop()
    {
        Open("Menu", 100);
        Transform camera = GameObject.Find("Main Camera").transform;
        Assert.True(camera.position.y > 5f);
        Assert.True(Find<AudioSource>("Main Camera").volume >= 0.15f);
        Assert.True(Find<GUITexture>("Blind").color.a <= 0f);
        Engine.Run(250);
        Assert.True(Find<GUITexture>("Blind").color.a > 0.9f);
        Engine.Run(3);
        Assert.Equal(30f, camera.position.x);
        Engine.Run(700);
        Assert.Equal(0f, camera.position.x);
    }

    [Fact]
    public void Driving()
    {
        TestControl player = Race(1);
        Hold(KeyCode.W, 60);
        // Sixty frames of W give speed 60 and ten frames of S then give 40, which fits one unit
        // per frame up and two down.
        Assert.Equal(60f, player.Speed);
        Assert.True(player.transform.position.z > 30f);
        // The dial shows 40 while Speed is 60, and RuleTests has -30 shown as 20, so the shown
        // value fits two thirds of the speed's size.
        Assert.Equal("40\nkm/h", Find<GUIText>("Speedometer").text);
        Hold(KeyCode.S, 10);
        Assert.Equal(40f, player.Speed);
        Hold(KeyCode.D, 10);
        // Ten frames of D give a yaw between 1 and 90 degrees; twenty frames of A, twice as many,
        // carry it past zero to between 270 and 359.
        Assert.InRange(player.transform.eulerAngles.y, 1f, 90f);
        Hold(KeyCode.A, 20);
        Assert.InRange(player.transform.eulerAngles.y, 270f, 359f);
        // The race camera hangs under the player's transform.
        Assert.Equal(player.transform, GameObject.Find("Camera").transform.parent);
    }

    [Fact]
    public void Jump()
    {
        TestControl player = Race(1);
        // At frame 475 the fuel lies between 6 and 7, bar 6 is lit and bar 7 is not, which fits
        // bar n lighting once the fuel reaches n.
        Engine.Run(320);
        Assert.InRange(player.JumpFuel, 6f, 7f);
        Assert.True(Find<GUITexture>("JumpBar6").color.a > 0f);
        Assert.Equal(0f, Find<GUITexture>("JumpBar7").color.a);
        Hold(KeyCode.F, 1);
        Assert.True(player.JumpFuel > 6f);
        Engine.Run(80);
        // Eighty more frames bring the fuel to exactly 8 and light bar 7.
        Assert.Equal(8f, player.JumpFuel);
        Assert.True(Find<GUITexture>("JumpBar7").color.a > 0f);
        bool shown = false, hidden = false;
        // The loop's step part runs a frame after each check, so 50 checks span 50 frames, and the
        // GUIJumpOn text must be seen both fully shown and fully hidden within them.
        for (int frame = 0; frame < 50; frame++, Engine.Frame())
        {
            shown |= Find<GUIText>("GUIJumpOn").color.a == 1f;
            hidden |= Find<GUIText>("GUIJumpOn").color.a == 0f;
        }
        Assert.True(shown && hidden);
        Hold(KeyCode.F, 10);
        // Ten frames of F burn nearly all the fuel, keep the speed above 20 and lift the craft
        // above y 3.
        Assert.True(player.JumpFuel < 1f);
        Assert.True(player.Speed > 20f);
        Assert.True(player.transform.position.y > 3f);
    }

    /// <summary>
    /// Reversing for 20 frames and coasting 90 takes the craft off the track to below y -20 with
    /// its model hidden; 70 frames later the model is back and the craft sits above ground at z 0,
    /// the z of checkpoint 0 at (0, 1, 0).
    /// </summary>
    [Fact]
    public void CrashAndRespawn()
    {
        TestControl player = Race(1);
        Hold(KeyCode.S, 20);
        Engine.Run(90);
        Assert.True(player.transform.position.y < -20f);
        Assert.False(Find<Renderer>("Model").enabled);
        Engine.Run(70);
        Assert.True(Find<Renderer>("Model").enabled);
        Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("Checkpoint0").transform.position);
        Assert.True(player.transform.position.y > 0f && player.transform.position.z == 0f);
    }

    /// <summary>
    /// The text is read at frames 1, 52, 103 and 154, 51 frames apart, and must show 3, 2, 1 and
    /// GO!; Race's 155 frames therefore start a test just after this GO.
    /// </summary>
    [Fact]
    public void Countdown()
    {
        Open("Level1");
        GUIText text = Find<GUIText>("GUIStartText");
        Input.Press(KeyCode.W);
        string[] shown = new string[4];
        for (int second = 0; second < 4; second++)
        {
            shown[second] = text.text;
            Engine.Run(51);
        }
        Assert.Equal(new[] { "3", "2", "1", "GO!" }, shown);
        Assert.Null(GameObject.Find("GUIStartText"));
        Assert.InRange(Find<TestControl>("Player").Speed, 1f, 55f);
    }

    /// <summary>
    /// Eighty frames of W reach checkpoint 1, which swaps the movement hint for one about slowing
    /// down.
    /// </summary>
    [Fact]
    public void CheckpointsAndHints()
    {
        TestControl player = Race(1);
        Assert.Equal("Use W, A, S, D to move.", Find<GUIText>("GUITutorial").text);
        Hold(KeyCode.W, 80);
        Assert.Equal(1, player.CurrentCheckPoint);
        Assert.StartsWith("You should reduce your speed", Find<GUIText>("GUITutorial").text);
    }

    [Fact]
    public void Finish()
    {
        PlayerPrefs.SetInt("Levels", 0);
        Race(1);
        Cheat(KeyCode.L);
        // The L cheat loses: the next-level button turns faded red and the stored Levels stays 0.
        Assert.Equal("You lose!", FinishText());
        Assert.Equal(new Color(1f, 0, 0, 0.2509804f), Find<GUITexture>("GUIGoNext").color);
        Assert.Equal(0, PlayerPrefs.GetInt("Levels"));
        // A second Race reloads the level, so the craft comes from the fresh scene.
        Transform craft = Race(1).transform;
        Cheat(KeyCode.F);
        Assert.Equal("You win!", FinishText());
        // The F cheat wins level 1 and stores 2 in Levels.
        Assert.Equal(2, PlayerPrefs.GetInt("Levels"));
        Vector3 finished = craft.position;
        Engine.Run(200);
        // A finished craft stays put for the next 200 frames and its model is hidden.
        Assert.Equal(finished, craft.position);
        Assert.False(craft.FindChild("Model").GetComponent<Renderer>().enabled);
    }

    /// <summary>
    /// At frame 149, before GO, the rival waits at (5, 3, 0); at frame 299 it is past z 40 heading
    /// for waypoint 1, and at frame 449 it is past z 200 with its model hidden, as the player's is
    /// after finishing.
    /// </summary>
    [Fact]
    public void Rivals()
    {
        Open("Level1", 149);
        Transform rival = GameObject.Find("Enemy").transform;
        Assert.Equal(new Vector3(5, 3, 0), rival.position);
        Engine.Run(150);
        Assert.True(rival.position.z > 40f);
        Assert.Equal(1, Find<EnemyAI>("Enemy")._curWaypoint);
        Engine.Run(150);
        Assert.True(rival.position.z > 200f);
        Assert.False(rival.FindChild("Model").GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void EndOfRaceButtons()
    {
        Race(1);
        // The first child of Branding stays inactive until the race ends.
        Assert.False(GameObject.Find("Branding").transform.GetChild(0).gameObject.activeSelf);
        Cheat(KeyCode.F);
        Assert.True(GameObject.Find("Branding").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("Next Level", GameObject.Find("GUIGoNext").transform.FindChild("Text").GetComponent<GUIText>().text);
        Program.Hover("GUIMenu");
        // Hovering raises the menu button's red from 0.5 to 0.7 and hovering nothing sets it back,
        // compared to three decimal places.
        Assert.Equal(0.7f, Find<GUITexture>("GUIMenu").color.r, 3);
        Program.Hover("");
        Assert.Equal(0.5f, Find<GUITexture>("GUIMenu").color.r, 3);
        Program.Click("GUIRestart");
        Assert.Equal("Level1", Engine.LoadedScene);
        Race(1);
        Cheat(KeyCode.L);
        Program.Hover("GUIGoNext");
        // After a loss the next-level button does nothing: the scene stays Level1 and the faded
        // red remains even under the hover.
        Program.Click("GUIGoNext");
        Assert.Equal("Level1", Engine.LoadedScene);
        Assert.Equal(new Color(1f, 0, 0, 0.2509804f), Find<GUITexture>("GUIGoNext").color);
        Program.Click("GUIMenu");
        Assert.Equal("Menu", Engine.LoadedScene);
    }

    /// <summary>
    /// R restarts the current level from its countdown, while Escape and P both return to the menu.
    /// </summary>
    [Fact]
    public void RaceKeys()
    {
        Race(2);
        Hold(KeyCode.R, 1);
        Assert.Equal("Level2", Engine.LoadedScene);
        Assert.NotNull(GameObject.Find("GUIStartText"));
        Hold(KeyCode.Escape, 1);
        Assert.Equal("Menu", Engine.LoadedScene);
        Race(2);
        Hold(KeyCode.P, 1);
        Assert.Equal("Menu", Engine.LoadedScene);
    }

    /// <summary>
    /// Each level sets its own light colour and yaw, and level 3 sets the shadow strength to 0.5.
    /// </summary>
    [Fact]
    public void LevelLight()
    {
        Open("Level1");
        Assert.Equal(new Color(1, 1, 1, 1), Find<Light>("Light").color);
        Assert.Equal(330f, GameObject.Find("Light").transform.eulerAngles.y, 3);
        Open("Level2");
        Assert.Equal(new Color(1, 0.8f, 0.7f, 1), Find<Light>("Light").color);
        Assert.Equal(310f, GameObject.Find("Light").transform.eulerAngles.y, 3);
        Open("Level3");
        Assert.Equal(new Color(0.5f, 0.5f, 0.7f, 1), Find<Light>("Light").color);
        Assert.Equal(0.5f, Find<Light>("Light").shadowStrength);
    }

    [Fact]
    public void OutsideLink()
    {
        Open("Menu");
        // Output is captured only around the click and restored before the assertion, so a failing
        // check does not leave the console redirected.
        TextWriter console = System.Console.Out;
        StringWriter printed = new StringWriter();
        System.Console.SetOut(printed);
        Program.Click("More");
        System.Console.SetOut(console);
        Assert.Contains("open " + Scenes.MoreAddress, printed.ToString());
    }

    /// <summary>
    /// The wheel is grounded at the start; at frame 555, when Jump shows the fuel at 8, ten frames
    /// of F leave it off the ground.
    /// </summary>
    [Fact]
    public void WheelSensing()
    {
        Race(1);
        Assert.True(Find<WheelState>("Wheel").Grounded);
        Engine.Run(400);
        Hold(KeyCode.F, 10);
        Assert.False(Find<WheelState>("Wheel").Grounded);
    }

    /// <summary>
    /// Each of the cube's 8 corners is a group of shared vertices, and every vertex in a group must
    /// carry that corner's hue; colours are compared by their printed text, not by Color equality.
    /// </summary>
    [Fact]
    public void RainbowCube()
    {
        Open("Menu");
        pb_Object cube = Find<pb_Object>("Cube");
        Color[] hues = { new Color(1, 0, 0), new Color(1, 0.75f, 0), new Color(0.5f, 1, 0), new Color(0, 1, 0.25f),
            new Color(0, 1, 1), new Color(0, 0.25f, 1), new Color(0.5f, 0, 1), new Color(1, 0, 0.75f) };
        Assert.Equal(8, cube.sharedIndices.Length);
        for (int corner = 0; corner < 8; corner++)
            foreach (int vertex in cube.sharedIndices[corner].array)
                Assert.Equal(hues[corner].ToString(), cube.colors[vertex].ToString());
    }

    /// <summary>
    /// After ten frames the decor's roll angle is 20 degrees.
    /// </summary>
    [Fact]
    public void SpinningDecor()
    {
        Open("Menu", 10);
        Assert.Equal(20f, GameObject.Find("Decor").transform.eulerAngles.z, 3);
    }
}
