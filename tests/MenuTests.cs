/*
 * Drives the main menu with Game.Run, which takes scripted commands such as "click X", "type Field
 * Text", "frames N" and "show" and returns a text log. Each test checks that log along with saved
 * PlayerPrefs values, LocalVariable fields and the live objects in Engine.Objects. Every test
 * starts from Game.Fresh(). The "show" output begins with the current scene name on its own line,
 * which is how the tests tell which scene loaded.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J1 to J10: the menu and what it leads to.</summary>
public class MenuTests
{
    [Fact]
    public void J1_fresh_install_reads_100_gold()
    {
        Game.Fresh();
        Assert.Contains("GoldText: 100 Gold", Game.Run("frames 1", "show"));
    }

    [Fact]
    public void J2_store_pays_the_best_owned_ships_bonus_once()
    {
        Game.Fresh();
        // Play during the first tutorial step hands out ship 1, so ship 1 is owned by the time
        // Store is clicked, and the 100 gold becomes 125.
        Game.Run("click Play", "frames 2", "click Back", "frames 2", "click Rate", "frames 1");
        Assert.NotNull(Game.Find("RatePanel"));
        var output = Game.Run("click Store", "frames 1", "show");
        Assert.Contains("OpenURL: market://", output);
        Assert.Contains("GoldText: 125 Gold", output);
        Assert.Null(Game.Find("RatePanel"));

        // A second Store click opens no URL and pays nothing, though Rate still opens the panel.
        output = Game.Run("click Rate", "click Store", "frames 1", "show");
        Assert.DoesNotContain("OpenURL", output);
        Assert.Contains("GoldText: 125 Gold", output);
        Game.Run("click Rate", "click Back");
        Assert.Null(Game.Find("RatePanel"));

        // Only the best ship's bonus counts.
        foreach (var (ship, bonus) in new[] { (4, 100), (3, 75), (2, 50) })
        {
            // Clearing all saved values makes the one-time payment possible again. Ship 1 and one
            // better ship are then owned, so with ship 4 the gold must be 100 + 100 = 200, not the
            // sum of every owned ship's bonus.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("Player1Buying", 1);
            PlayerPrefs.SetInt("Player" + ship + "Buying", 1);
            Game.Run("click Rate", "click Store");
            Assert.Equal(100 + bonus, LocalVariable.MainCoin);
        }
    }

    [Fact]
    public void J3_typed_name_is_saved_and_shown_on_the_next_visit()
    {
        Game.Fresh();
        // The name is checked only after leaving and returning, so it must survive a scene change
        // both in LocalVariable and in the input field.
        Game.Run("type NameInput Ada", "click Ships", "frames 2", "click Back", "frames 2");
        Assert.Equal("Ada", LocalVariable.PlayerName);
        Assert.Contains("NameInput: Ada", Game.Show());
    }

    [Fact]
    public void J4_scene_buttons_load_their_scenes()
    {
        Game.Fresh();
        foreach (var (button, scene) in new[] { ("Ships", "SelectSpaceship"), ("Top Players", "TopPlayer"), ("How To Play", "HowToPlay") })
        {
            // StartsWith on the scene name plus a newline checks which scene is active.
            Assert.StartsWith(scene + "\n", Game.Run("click " + button, "frames 2", "show"));
            Game.Run("click Back", "frames 2");
        }
        // The other scenes give no ship; Play, while the tutorial is at its first step, sets
        // Player1Buying to 1.
        Assert.Equal(0, LocalVariable.Player1Buying);
        Assert.StartsWith("SelectMap\n", Game.Run("click Play", "frames 2", "show"));
        Assert.Equal(1, LocalVariable.Player1Buying);

        // With the tutorial finished, Play gives no ship; an owned ship's click goes on through Go to Map.
        Game.Fresh();
        LocalVariable.Tutorial = -1;
        Game.Run("click Play", "frames 2");
        Assert.Equal(0, LocalVariable.Player1Buying);
        // Ship 1 is granted directly so its button behaves as an owned ship.
        LocalVariable.Player1Buying = 1;
        Game.Run("click Back", "frames 2", "click Ships", "frames 2", "click Ship 1");
        Assert.StartsWith("SelectMap\n", Game.Run("frames 1", "show"));
    }

    [Fact]
    public void J5_quit_ends_the_program()
    {
        Game.Fresh();
        var input = Console.In;
        var output = Console.Out;
        // Program.Main reads its commands from standard input, so the console is swapped for a
        // scripted reader and a throwaway writer. Both are restored in finally, even if Main
        // throws.
        Console.SetIn(new StringReader("click Quit\nshow\n"));
        Console.SetOut(new StringWriter());
        try { Program.Main(); }
        finally { Console.SetIn(input); Console.SetOut(output); }
        Assert.True(Engine.QuitRequested);
        Game.Fresh();
    }

    [Fact]
    public void J6_website_button_opens_its_address()
    {
        Game.Fresh();
        Assert.Contains("OpenURL: https://www.example.com/space-shooter", Game.Run("frames 1", "click Website"));
    }

    [Fact]
    public void J7_button_sound_lives_clip_length_over_pitch_plus_a_tenth_one_at_a_time()
    {
        Game.Fresh();
        // Two clicks one frame apart must still leave only one EffectSound object alive.
        Game.Run("click Sound", "frames 1", "click Sound", "frames 1");
        Assert.Single(Engine.Objects, g => g.GetComponent<EffectSound>() != null);
        // After the second click the clone is still present 35 frames later and gone 2 frames
        // after that. A new click then creates a fresh one.
        Game.Run("frames 34");
        Assert.NotNull(Game.Find("ButtonSound(Clone)"));
        Game.Run("frames 2");
        Assert.Null(Game.Find("ButtonSound(Clone)"));
        Game.Run("click Sound", "frames 1");
        Assert.NotNull(Game.Find("ButtonSound(Clone)"));
    }

    [Fact]
    public void J8_reset_deletes_every_saved_value()
    {
        Game.Fresh();
        // Gold is raised above 100 and ship 1 is owned first, so the reset has something to undo;
        // Map1Star stands for any other saved key.
        Game.Run("click Play", "frames 2", "click Back", "frames 2", "click Rate", "click Store");
        PlayerPrefs.SetInt("Map1Star", 3);
        Game.Run("click Reset", "frames 1");
        Assert.Contains("GoldText: 100 Gold", Game.Show());
        Assert.Equal(0, LocalVariable.Player1Buying);
        Assert.False(PlayerPrefs.HasKey("Map1Star"));
    }

    [Fact]
    public void J9_one_banner_lives_across_scenes_hidden_on_menus()
    {
        Game.Fresh();
        var output = Game.Run("click Ships", "frames 2", "click Back", "frames 2", "click How To Play", "frames 2");
        // After three scene loads only one object may carry InsternalReklamScript, and no menu
        // scene may log that the banner is shown.
        Assert.Single(Engine.Objects, g => g.GetComponent<InsternalReklamScript>() != null);
        Assert.DoesNotContain("banner shown", output);
    }

    [Fact]
    public void J10_the_current_tutorial_step_pulses_and_settles_when_it_moves_on()
    {
        Game.Fresh();
        var play = Game.Find("Play").transform;
        // The scale of Play is sampled once a frame for 150 frames. Its pulse must dip to between
        // 0.98 and 1.0 and peak between 1.2 and 1.22.
        var scales = Enumerable.Range(0, 150).Select(_ => { Game.Run("frames 1"); return play.localScale.x; }).ToList();
        Assert.InRange(scales.Min(), 0.98f, 1.0f);
        Assert.InRange(scales.Max(), 1.2f, 1.22f);

        Game.Run("click Ships", "frames 30");
        var ship1 = Game.Find("Ship 1").transform;
        // On the ship list, Ship 1 is the pulsing step while Tutorial is still 0.
        Assert.NotEqual(1f, ship1.localScale.x);
        Game.Run("click Ship 1", "frames 2");
        Assert.Equal(1, LocalVariable.Tutorial);
        // Clicking Ship 1 advances Tutorial to 1 and snaps its scale back to exactly 1, after
        // which Go to Map takes up the pulse.
        Assert.Equal(1f, ship1.localScale.x);
        Game.Run("frames 20");
        Assert.NotEqual(1f, Game.Find("Go to Map").transform.localScale.x);
    }
}
