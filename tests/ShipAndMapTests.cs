/*
 * Exercises the ship shop, the map list with its stars and locks, the redirect to the tutorial
 * map, the How To Play trainer animation and the top-player list. Each test scripts Game.Run
 * commands from a fresh game. It then inspects live scene objects, the log text, PlayerPrefs and
 * LocalVariable values. Shown and Star read what is on screen straight from the scene objects.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J11 to J16: the ship shop, the map list, the tutorial, the trainer and the leaderboard.</summary>
public class ShipAndMapTests
{
    /// <summary>
    /// Lists which of these six objects currently exist, in this fixed order. Comparing the arrays
    /// therefore checks both which ship is on show and which arrows are present.
    /// </summary>
    static string[] Shown() { return new[] { "Ship 1", "Ship 2", "Ship 3", "Ship 4", "Previous", "Next" }.Where(n => Game.Find(n) != null).ToArray(); }

    [Fact]
    public void J11_next_and_previous_show_one_ship_at_a_time()
    {
        Game.Fresh();
        Game.Run("click Ships", "frames 3");
        Assert.Equal(new[] { "Ship 1", "Next" }, Shown());
        Game.Run("click Next", "frames 1");
        Assert.Equal(new[] { "Ship 2", "Previous", "Next" }, Shown());
        Game.Run("click Next", "frames 1", "click Next", "frames 1");
        // The last page has no Next, just as the first page has no Previous.
        Assert.Equal(new[] { "Ship 4", "Previous" }, Shown());
        Game.Run("click Previous", "frames 1");
        Assert.Equal(new[] { "Ship 3", "Previous", "Next" }, Shown());
    }

    [Fact]
    public void J12_a_ship_is_bought_when_the_gold_covers_it_then_selected()
    {
        Game.Fresh();
        Game.Run("click Ships", "frames 3", "click Next", "frames 1");
        Assert.Contains("ShipPanel/Ship 2/Text: 100", Game.Show());
        // Before purchase, Ship 2 shows a price of 100, and its second Image has a red channel of
        // 0.65.
        Assert.Equal(0.65f, Game.Find("Ship 2").GetComponentsInChildren<Image>()[1].color.r);

        // The 100 gold from a fresh install exactly covers ship 2. Clicking it buys the ship,
        // leaves 0 gold, relabels it Select and makes it the starting ship.
        Game.Run("click Ship 2", "frames 1");
        var output = Game.Show();
        Assert.Contains("ShipPanel/Ship 2/Text: Select", output);
        Assert.Contains("GoldText: 0 Gold", output);
        Assert.Equal(2, LocalVariable.StartPlayer);

        // Ship 3 costs 250, more than the 0 gold left, so the click changes neither ownership nor
        // gold.
        Game.Run("click Next", "frames 1", "click Ship 3", "frames 1");
        Assert.Contains("ShipPanel/Ship 3/Text: 250", Game.Show());
        Assert.Equal(0, LocalVariable.Player3Buying);
        Assert.Equal(0, LocalVariable.MainCoin);

        // Clicking a ship that is already owned leads on to the map list.
        Game.Run("click Previous", "frames 1", "click Ship 2", "frames 1");
        Assert.StartsWith("SelectMap\n", Game.Show());
    }

    /// <summary>
    /// Star n of map m is the Image at index n among the map's Images, so index 0 is not a star.
    /// </summary>
    static bool Star(int map, int star) { return Game.Find("Map " + map).GetComponentsInChildren<Image>()[star].enabled; }

    [Fact]
    public void J13_maps_show_stars_need_their_ship_and_open_up_to_the_last_unlocked()
    {
        Game.Fresh();
        // Map 1 is finished with two stars, map 2 is the last unlocked, and ship 2 is not owned
        // yet.
        PlayerPrefs.SetInt("Map1Star", 2);
        PlayerPrefs.SetInt("LastMapNo", 2);
        Game.Run("click Play", "frames 2");
        Assert.True(Star(1, 1) && Star(1, 2) && !Star(1, 3));
        Assert.False(Star(2, 1));
        // Map 3 lies past the last unlocked map, is drawn in bold and offers no clickable button.
        Assert.Equal(FontStyle.Bold, Game.Find("Map 3").GetComponentInChildren<Text>().fontStyle);
        Assert.Contains("no button to click: Map 3", Game.Run("click Map 3"));
        // Map 5 also stays locked without ship 2.
        Assert.Contains("no button to click: Map 5", Game.Run("click Map 5"));

        // Ship 2 opens maps 5 to 8 (still up to the last unlocked).
        LocalVariable.Player2Buying = 1;
        LocalVariable.LastMapNo = 5;
        Game.Run("click Back", "frames 2", "click Play", "frames 2");
        // With ship 2 owned and LastMapNo at 5, Map 5 becomes clickable while Map 9 stays out of
        // reach.
        Assert.DoesNotContain("no button", Game.Run("click Map 5"));
        Assert.Contains("no button to click: Map 9", Game.Run("click Map 9"));

        // While the tutorial step is 0 any map goes to the tutorial map.
        Assert.StartsWith("Map_0\n", Game.Run("frames 2", "show"));
    }

    [Fact]
    public void J15_trainer_image_slides_holds_and_snaps_back_and_clicks_count()
    {
        Game.Fresh();
        Game.Run("click How To Play", "frames 2");
        var hand = Game.Find("Hand").transform;
        // The hand's x is sampled for 120 frames. It must peak at exactly 180, hold there for at
        // least three frames and reach -120 after first hitting 180.
        var xs = Enumerable.Range(0, 120).Select(_ => { Game.Run("frames 1"); return hand.localPosition.x; }).ToList();
        Assert.Equal(180, xs.Max());
        Assert.Contains(-120, xs.SkipWhile(x => x < 180));
        Assert.True(xs.Count(x => x == 180) >= 3);
        // Each Trainer click logs a line reading Buton, so two clicks give two such lines.
        var output = Game.Run("click Trainer", "click Trainer");
        Assert.Equal(2, output.Split('\n').Count(l => l == "Buton"));
    }

    [Fact]
    public void J16_top_player_lists_the_best_scores_one_a_row()
    {
        Game.Fresh();
        // Scores go straight to the manager before the scene is opened, and their callbacks are
        // ignored.
        TopScoreManager.Instance.SubmitScore("Ada", 30, ok => { });
        TopScoreManager.Instance.SubmitScore("Bo", 70, ok => { });
        var output = Game.Run("click Top Players", "frames 3", "show");
        // Rows run from the highest score down, and a row with no score shows empty name and score
        // text.
        Assert.Contains("TopList/Row 1/Name: Bo\nTopList/Row 1/Score: 70\nTopList/Row 2/Name: Ada\nTopList/Row 2/Score: 30\nTopList/Row 3/Name: \nTopList/Row 3/Score: \n", output);
    }
}
