// Tests: each plays one job of the game through the scenes that example/'s Program builds, with the
// stand-in's frame step and Program's clicks; one class, so that they take the static engine in turn.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// With no value the line ends in a space, which Program.Play drops, so the method is invoked
    /// without arguments; a value given is parsed back to an int.
    /// </summary>
    static void Send(string target, string method, object value = null) => Program.Play($"{target} {method} {value}");

    /// <summary>
    /// Steps the engine directly, so unlike a typed line the animator's triggers are neither
    /// recorded nor reset between frames.
    /// </summary>
    static void Hold(int frames, params string[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(keys);
        }
    }

    /// <summary>
    /// Program.Open loads scene 0 afresh, dropping every object not kept by DontDestroyOnLoad,
    /// before the menu click moves on and runs one frame.
    /// </summary>
    static void Open(string button)
    {
        Program.Open();
        Send("Menu", button);
    }

    static int Scene => SceneManager.GetActiveScene().buildIndex;
    static battleUI UI => Object.FindObjectOfType<battleUI>();
    static Animator Body => Object.FindObjectOfType<Animator>();
    /// <summary>
    /// The sprite names are the fighter names Program.Portrait gives change_img1 to change_img4, so
    /// pick3 shows Sonya.
    /// </summary>
    static string Portrait => Object.FindObjectOfType<Image>().sprite.name;
    static float Speed => Object.FindObjectOfType<Rigidbody2D>().velocity.x;

    [Fact]
    public void MenuLoadsEachSceneReplaysTheBattleAndQuits()
    {
        Open("GoSelect1");
        Assert.Equal(1, Scene);
        Send("Menu", "GoSelect2");
        Assert.Equal(2, Scene);
        Send("Menu", "GoBattle");
        // A hundred steps of 0.02 s make two seconds, so the 60 that Build gives the timer should
        // read 58.
        Hold(100);
        Assert.Equal((3, "58"), (Scene, UI.countdowndisplay.text));
        Send("Menu", "Replay");
        Assert.Equal((3, "60"), (Scene, UI.countdowndisplay.text));
        Send("Menu", "GoIntro");
        Assert.Equal(0, Scene);
        bool quit = false;
        Application.quitting += () => quit = true;
        Send("Menu", "ESC");
        Assert.True(quit);
    }

    [Fact]
    public void PlayerOnePicksAFighterAndItsPortrait()
    {
        Open("GoSelect1");
        Send("Sonya", "Char1Selected");
        Send("P1Portrait", "pick3");
        Assert.Equal((Character.Sonya, "Sonya"), (DataManager.instance.currentCharacter1, Portrait));
    }

    [Fact]
    public void PlayerTwosKeysOneToFourShowTheirPortraitAndFiveKeepsIt()
    {
        Open("GoSelect2");
        foreach (var (key, fighter) in new[] { ("1", "Scorpion"), ("2", "SubZero"), ("3", "Sonya"), ("4", "Kano"), ("5", "Kano") })
        {
            // Each key is held for one frame after a frame without it, so it counts as newly
            // pressed; "5" is expected to leave the Kano portrait from "4" in place.
            Hold(1, key);
            Assert.Equal(fighter, Portrait);
        }
    }

    [Fact]
    public void BothFightersAndTheStagePickedReachTheBattle()
    {
        Open("GoSelect1");
        Send("Kano", "Char1Selected");
        Send("Menu", "GoSelect2");
        Hold(1, "2");
        Send("Map3", "MapSelected");
        Send("Menu", "GoBattle");
        var data = DataManager.instance;
        Assert.Equal((Character.Kano, Character.SubZero, Map.Map3), (data.currentCharacter1, data.currentCharacter2, data.currentMap));
    }

    [Fact]
    public void TheFighterWalksAtMostMaxSpeedAndSlowsOnRelease()
    {
        Open("GoBattle");
        Hold(50, "d");
        // Build sets maxSpeed to 5, so fifty steps of "d" should reach the cap and hold there.
        Assert.Equal(5, Speed);
        Hold(1);
        Assert.Equal(0.5f, Speed);
        Hold(50, "a");
        Assert.Equal(-5, Speed);
    }

    [Fact]
    public void KeysDriveScorpionsAnimator()
    {
        Open("GoBattle");
        Hold(1, "d");
        // Start runs on the new behaviours inside the same step, before their first Update, so one
        // frame is enough here.
        Assert.Equal((true, 1f), (Body.GetBool("isWalking"), Body.GetFloat("Reverse")));
        Hold(1, "a");
        Assert.Equal(-1, Body.GetFloat("Reverse"));
        Hold(1, "s");
        Assert.True(Body.GetBool("isDuck"));
        Hold(1, "j", "k", "l");
        Assert.True(Body.GetBool("Punch") && Body.GetBool("Kick") && Body.GetBool("Special"));
        // The plain attack triggers from the line before stay set, as Hold never resets them, so
        // only the duck ones are checked.
        Hold(1, "s", "j", "k", "l");
        Assert.True(Body.GetBool("DuckPunch") && Body.GetBool("DuckKick") && Body.GetBool("DuckSpecial"));
    }

    [Fact]
    public void TheTimerCountsDownThenShowsTheReplayScreen()
    {
        Open("GoBattle");
        Hold(50);
        Assert.Equal(("59", false), (UI.countdowndisplay.text, UI.replaySet.activeSelf));
        // 2950 more steps bring the total to 3000, the full 60 seconds at 0.02 s each.
        Hold(59 * 50);
        Assert.True(UI.replaySet.activeSelf);
    }

    [Fact]
    public void AFighterWhoseHitPointsRunOutEndsTheBattle()
    {
        Open("GoBattle");
        Send("Fighter", "TakeDamage", 4);
        Assert.False(UI.replaySet.activeSelf);
        // Damage of 4 and then 6 adds up to the 10 hit points Build gives each fighter.
        Send("Fighter", "TakeDamage", 6);
        Assert.True(UI.replaySet.activeSelf);
    }
}
