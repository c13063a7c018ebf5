/*
 * Checks the single rules beneath the player's actions: menu clicks by type, which level buttons
 * show, values read when nothing is stored, translated dropdown options, checkpoint order,
 * braking, collisions, the rival's steering and respawn, and the last level. Most tests set the
 * game's state directly, through a field, PlayerPrefs or a position, then run a frame or a few and
 * check one outcome, often over a small table of cases.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : Play
{
    [Fact]
    public void LegacyClickOnTheMenuActsByType()
    {
        Open("Menu");
        Menu menu = Find<Menu>("MainMenu");
        menu._levels.SetActive(true);
        Program.Click("MainMenu");
        // At first a click turns the texture a faded grey and hides the level list.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.2509804f), Find<GUITexture>("MainMenu").color);
        Assert.False(menu._levels.activeSelf);
        // Type 1 shows the level list and hides the menu itself.
        menu.Type = 1;
        Program.Click("MainMenu");
        Assert.True(menu._levels.activeSelf);
        Assert.False(menu.gameObject.activeSelf);
        // The menu is made active again; Type 0 with Levels at 3 then starts Level1 and sets the
        // stored Levels back to 1.
        menu.gameObject.SetActive(true);
        menu.Type = 0;
        PlayerPrefs.SetInt("Levels", 3);
        Program.Click("MainMenu");
        Assert.Equal("Level1", Engine.LoadedScene);
        Assert.Equal(1, PlayerPrefs.GetInt("Levels"));
    }

    [Fact]
    public void LevelButtonsShowTheOpenedLevels()
    {
        // Stored 0 shows only the Level0 button; stored 2 shows Level0 and Level1 but not Level2.
        foreach ((int stored, bool[] shown) in new[] { (0, new[] { true, false, false }), (2, new[] { true, true, false }) })
        {
            PlayerPrefs.SetInt("Levels", stored);
            Open("Menu");
            Program.Click("Select");
            Engine.Frame();
            for (int level = 0; level < 3; level++)
                Assert.Equal(shown[level], GameObject.Find("Level" + level) != null);
        }
    }

    [Fact]
    public void EventsLoadZeroAndEmptyWhenAbsent()
    {
        // Starting from -1 and null proves the callbacks ran before the calls returned: an absent
        // key gives 0 and an empty string.
        int number = -1;
        string text = null;
        Events.LoadIntValue("Absent", value => number = value);
        Events.LoadStringValue("Absent", value => text = value);
        Assert.Equal(0, number);
        Assert.Equal("", text);
        Events.SaveIntValue("Stored", 5);
        Events.SaveStringValue("Stored", "Ace");
        Events.LoadIntValue("Stored", value => number = value);
        Events.LoadStringValue("Stored", value => text = value);
        Assert.Equal(5, number);
        Assert.Equal("Ace", text);
    }

    /// <summary>
    /// An option beyond the translator's strings keeps its own text when chosen, while the first
    /// option is still translated.
    /// </summary>
    [Fact]
    public void TranslatorLeavesOptionsBeyondItsStrings()
    {
        Open("Menu");
        Program.Click("Options");
        Dropdown quality = Find<Dropdown>("Quality");
        quality.options.Add(new Dropdown.OptionData("Custom"));
        quality.value = 2;
        Engine.Frame();
        Assert.Equal("Low quality", quality.options[0].text);
        Assert.Equal("Custom", quality.captionText.text);
    }

    [Fact]
    public void CheckpointsCountOnlyInOrderAndHintsShowOnce()
    {
        TestControl player = Race(1);
        GUIText hint = Find<GUIText>("GUITutorial");
        // Going to z 120 first skips checkpoint 1, so nothing counts and the hint starts To win; z
        // 60 then counts 1, and z 120 counts 2 while the slow-down hint stays, as To win is not
        // shown again.
        foreach ((float z, int counted, string shown) in new[] { (120f, 0, "To win"), (60f, 1, "You should"), (120f, 2, "You should") })
        {
            player.transform.position = new Vector3(-3, 0.5f, z);
            Engine.Run(2);
            Assert.Equal(counted, player.CurrentCheckPoint);
            Assert.StartsWith(shown, hint.text);
        }
    }

    [Fact]
    public void SpaceBrakesBothWaysAndTheDialReadsReversingAsPositive()
    {
        TestControl player = Race(1);
        Hold(KeyCode.W, 20);
        Input.Press(KeyCode.Space);
        Hold(KeyCode.W, 2);
        // The numbers fit W at +1, S at -2 and Space at 5 toward zero per frame: 20+1-5+1-5 gives
        // 12, 12-2×21 gives -30, and -30-2+5-2+5 gives -24.
        Assert.Equal(12f, player.Speed);
        Input.Release(KeyCode.Space);
        Hold(KeyCode.S, 21);
        Assert.Equal(-30f, player.Speed);
        // At speed -30 the dial reads a positive 20.
        Assert.Equal("20\nkm/h", Find<GUIText>("Speedometer").text);
        Input.Press(KeyCode.Space);
        Hold(KeyCode.S, 2);
        Assert.Equal(-24f, player.Speed);
    }

    [Fact]
    public void AWallOrTheRivalStopsTheCraftAndAMineBlowsItUp()
    {
        TestControl player = Race(1);
        // Thirty frames of W build speed before each move; one frame against the wall at x 9.5, z
        // 10, or inside the rival brings the speed to 0 while the model stays shown.
        foreach (Func<Vector3> place in new Func<Vector3>[] { () => new Vector3(9.5f, 0.5f, 10), () => GameObject.Find("Enemy").transform.position })
        {
            Hold(KeyCode.W, 30);
            player.transform.position = place();
            Engine.Frame();
            Assert.Equal(0f, player.Speed);
        }
        Assert.True(Find<Renderer>("Model").enabled);
        // Placed on the mine, the craft's model is hidden after one frame.
        player.transform.position = GameObject.Find("Mine").transform.position;
        Engine.Frame();
        Assert.False(Find<Renderer>("Model").enabled);
    }

    [Fact]
    public void ARivalAtTheFinishFirstMakesItALoss()
    {
        Race(1);
        // Waiting 300 frames lets the rival go ahead, so the craft reaches the finish second after
        // 160 frames of W.
        Engine.Run(300);
        Hold(KeyCode.W, 160);
        Assert.Equal("You lose!", FinishText());
        Assert.Equal(new Color(1f, 0, 0, 0.2509804f), Find<GUITexture>("GUIGoNext").color);
    }

    [Fact]
    public void TheRivalSlowsAtAWaypointThatIsNotAxisAligned()
    {
        Open("Level1", 350);
        EnemyAI rival = Find<EnemyAI>("Enemy");
        Func<float> step = () =>
        {
            Vector3 before = rival.transform.position;
            Engine.Frame();
            Vector3 moved = rival.transform.position - before;
            // Only the horizontal distance moved in one frame is measured.
            return MathF.Sqrt(moved.x * moved.x + moved.z * moved.z);
        };
        float straight = step();
        // The second frame moves further than the first, so the rival is still speeding up;
        // turning its current waypoint by 45 degrees then cuts its step by more than 0.15 within
        // ten frames.
        Assert.True(step() > straight);
        GameObject.Find("Waypoint" + rival._curWaypoint).transform.eulerAngles = new Vector3(0, 45, 0);
        Engine.Run(10);
        Assert.True(step() < straight - 0.15f);
    }

    [Fact]
    public void TheRivalRespawnsAtItsLastCheckpointAfterAFall()
    {
        Open("Level1", 200);
        Transform rival = GameObject.Find("Enemy").transform;
        // Dropped to y -30, the rival is hidden within two frames and shown again 113 frames later
        // at x 0 with z between 0 and 1.
        rival.position = new Vector3(5, -30, 30);
        Engine.Run(2);
        Assert.False(rival.FindChild("Model").GetComponent<Renderer>().enabled);
        Engine.Run(113);
        Assert.True(rival.FindChild("Model").GetComponent<Renderer>().enabled);
        Assert.Equal(0f, rival.position.x);
        Assert.InRange(rival.position.z, 0f, 1f);
    }

    [Fact]
    public void TheLastLevelsNextLevelReadsEndGameAndLeadsToMenu()
    {
        // With all three levels stored, winning level 3 labels the next button End game, leaves
        // Levels at 3 and sends its click to the menu.
        PlayerPrefs.SetInt("Levels", 3);
        Race(3);
        Cheat(KeyCode.F);
        Assert.Equal("End game", GameObject.Find("GUIGoNext").transform.FindChild("Text").GetComponent<GUIText>().text);
        Assert.Equal(3, PlayerPrefs.GetInt("Levels"));
        Program.Click("GUIGoNext");
        Assert.Equal("Menu", Engine.LoadedScene);
    }
}
