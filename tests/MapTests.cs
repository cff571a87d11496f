/*
 * Plays maps through the host and checks what the player sees and what the scripts hold: moving
 * and firing, bullets, health and energy, enemy waves and their movement, meteors, gifts, score,
 * pause, results and effects. Each test starts from Game.Fresh or Game.ToMap, so it begins at the
 * menu or on a map with saved data wiped and the script statics reset. It then steps frames,
 * clicks buttons, and reads script fields or the printed view. Enemies are placed with Spawn from
 * the enemy manager's per-level lists, and private fields are read by reflection through Field.
 * The tests share static state and run one at a time, as the assembly attribute in Game sets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>J17 to J30, and the map ends of J9, J10, J14 and J16: playing a map.</summary>
public class MapTests
{
    /// <summary>
    /// Reads a non-public instance field by name through reflection. GetField gives null for a
    /// missing or public field, so GetValue then throws NullReferenceException, and a wrong T
    /// throws InvalidCastException.
    /// </summary>
    static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    /// <summary>
    /// Places a copy turned 180 degrees about z, the heading a plain enemy is expected to keep. It
    /// calls EnemyMove.Setup with the speed only when the copy has an EnemyMove, so meteors and
    /// other prefabs without one are placed as they are.
    /// </summary>
    static GameObject Spawn(GameObject prefab, float x, float y, float speed = 0)
    {
        var g = Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.Euler(0, 0, 180));
        g.GetComponent<EnemyMove>()?.Setup(speed);
        return g;
    }

    /// <summary>
    /// The index order is level, then enemy, and an index past the end of either list throws.
    /// </summary>
    static GameObject EnemyPrefab(int level, int index) { return EnemyManager.Instance.ListEnemyForLevel[level].EnemyArray[index]; }

    [Fact]
    public void J9_J10_J16_a_map_shows_the_banner_ends_the_tutorial_and_its_end_submits_the_score()
    {
        Game.Fresh();
        // The name is typed before any map opens, so the score submitted at the end goes under it.
        Game.Run("type NameInput Ada");
        // The banner message must be among what is printed while Map 1 is opened from the menu.
        Assert.Contains("Ad: banner shown", Game.Run("click Ships", "frames 2", "click Ship 1", "frames 2", "click Go to Map", "frames 2", "click Map 1", "frames 2"));
        // Opening a map is expected to end the tutorial on its own by setting it to -1.
        Assert.Equal(-1, LocalVariable.Tutorial);
        Game.Run("frames 200");
        GameManager.Instance.Score = 42;
        // No frame runs between the death and the lookup below, so score 42 must be on the board
        // as soon as Health is set to 0.
        Game.Player.GetComponent<PlayerHealth>().Health = 0;
        PlayerProfile[] top = null;
        TopScoreManager.Instance.GetTopScore(1, list => top = list);
        Assert.Equal("Ada:42", top[0].name + ":" + top[0].score);
        // The 400 frames give the result panel time to show before Menu is clicked, and the banner
        // is hidden on leaving.
        Assert.Contains("Ad: banner hidden", Game.Run("frames 400", "click Menu", "frames 2"));
    }

    [Fact]
    public void J14_tutorial_map_slides_sideways_then_up_and_continue_works_only_at_zero()
    {
        Game.Fresh();
        // From a fresh install, Play leads to the tutorial map, Map_0, even though Map 1 is
        // clicked.
        Game.Run("click Play", "frames 2", "click Map 1", "frames 3");
        Assert.Equal("Map_0", SceneManager.GetActiveScene().name);
        var ship = Game.Find("Ship").transform;
        // The label counts down from 3, and Continue does nothing until the count is gone.
        Assert.Contains("Continue/Text: Contunie (3)", Game.Show());
        Game.Run("frames 6");
        // Six frames in, the ship has moved right of x = -150 and stays at y = 50.
        Assert.True(ship.localPosition.x > -150 && ship.localPosition.y == 50);
        // A click during the countdown is expected to do nothing: 240 frames later the label has
        // no count and the ship is still at y = 50.
        Game.Run("click Continue", "frames 240");
        Assert.Contains("Continue/Text: Contunie\n", Game.Show());
        Assert.Equal(50, ship.localPosition.y);

        // At zero, the click starts the second phase: 10 frames later the ship is at x = 0 and
        // above y = -300.
        Game.Run("click Continue", "frames 10");
        Assert.Equal(0, ship.localPosition.x);
        Assert.True(ship.localPosition.y > -300);
        // A click right after the phase starts leaves the scene on Map_0. Only after 240 more
        // frames does Continue load Map_1 and end the tutorial.
        Game.Run("click Continue", "frames 2");
        Assert.Equal("Map_0", SceneManager.GetActiveScene().name);
        Game.Run("frames 240", "click Continue", "frames 3");
        Assert.Equal("Map_1", SceneManager.GetActiveScene().name);
        Assert.Equal(-1, LocalVariable.Tutorial);
    }

    [Fact]
    public void J17_dragging_moves_the_ship_by_the_offset_inside_the_view()
    {
        Game.ToMap();
        var ship = Game.Player.transform;
        // Pressing at screen (360, 300) does not move the ship, which stays at its start, (0,
        // -3.5).
        Game.Run("press 360 300", "frames 20");
        Assert.Equal(new Vector3(0, -3.5f, 0), ship.position);
        // Dragging by (72, 128) pixels moves the ship by (0.5625, 1), so 128 pixels make one world
        // unit: 72 / 128 = 0.5625, and -3.5 + 1 = -2.5.
        Game.Run("move 432 428", "frames 60");
        Assert.Equal(0.5625f, ship.position.x, 2);
        Assert.Equal(-2.5f, ship.position.y, 2);
        // A drag far past the right edge stops the ship at CameraSize.right.
        Game.Run("move 3000 428", "frames 60", "release", "frames 1");
        Assert.Equal(CameraSize.right, ship.position.x, 3);
    }

    [Fact]
    public void J18_the_ship_fires_at_its_rate_spread_and_damage_with_sound_and_bars()
    {
        Game.ToMap();
        var shot = Game.Player.GetComponent<PlayerShot>();
        // No bullet appears in the first 150 frames, so firing starts only later in the map.
        Game.Run("frames 150");
        Assert.Equal(0, Game.Count("Bullet(Clone)"));
        Game.Run("frames 60");

        // Values set while firing has already started must hold for the shots that follow.
        shot.BulletSpeed = 4;
        shot.MultiBullet = 3;
        shot.DameBullet = 12;
        var bullets = new HashSet<GameObject>();
        // Bullets are collected every frame because destroyed ones vanish from the list, and the
        // HashSet counts each one once.
        for (int i = 0; i < 60; i++)
        {
            Game.Run("frames 1");
            bullets.UnionWith(Engine.Objects.Where(g => g.name == "Bullet(Clone)"));
        }
        // Each volley is three bullets at 0, 10 and 350 degrees, so 12 to 15 bullets means four or
        // five volleys in 60 frames.
        Assert.InRange(bullets.Count, 12, 15);
        Assert.Equal(new[] { 0, 10, 350 }, bullets.Select(b => Mathf.RoundToInt(b.transform.eulerAngles.z)).Distinct().OrderBy(z => z));
        // Unity's bool conversion is false for a destroyed object, so this picks the first bullet
        // still alive.
        var live = bullets.First(b => b);
        // The bullet's private damage field must carry the DameBullet value, 12.
        Assert.Equal(12f, Field<float>(live.GetComponent<Bullet_Main>(), "dame"));
        Assert.Equal("B_MiniLaser", live.GetComponent<SpriteRenderer>().sprite.name);
        var sound = Game.Find("SoundLaser3(Clone)");
        Assert.NotNull(sound);
        // The laser sound object must be gone 26 frames later.
        Game.Run("frames 26");
        Assert.False(sound);
        var output = Game.Show();
        // With DameBullet at 12, the damage bar shows band x3 and fill 0.4, which matches the band
        // table in the next test.
        foreach (var line in new[] { "MultiProgText: x1", "MultiProgUst: 0.6", "SpeedProgText: 4", "SpeedProgUst: 0.2", "DamaProgText: x3", "DamaProgUst: 0.4" })
            Assert.Contains(line, output);

        // PlayerFlow raises the ship's level; the sprite, scale and new bullets follow.
        Game.Run("frames 1250");
        Assert.Equal(3, PlayerSetToData.PlayerLevel);
        Assert.Equal("Player3", Game.Player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1.2f, Game.Player.transform.localScale.x);
    }

    [Fact]
    public void J18_damage_bands_and_ship_level_pick_the_bar_label_sound_and_bullet()
    {
        Game.ToMap();
        var shot = Game.Player.GetComponent<PlayerShot>();
        // Each tuple holds damage, band, bar fill, sprite name and scale. For example, damage 12
        // gives band 3, fill 0.4 and MiniLaser at scale 1.4.
        var prefab = Game.FindPrefab("Bullet");
        foreach (var (damage, band, fill, sprite, scale) in new[] { (1f, 1, "0.2", "Dot", 1.85f), (10f, 2, "1", "Flame", 2.5f), (12f, 3, "0.4", "MiniLaser", 1.4f), (16f, 4, "0.2", "BigLaser", 1.2f), (25f, 5, "1", "Plus", 3f), (40f, 6, "1", "Star", 4.2f) })
        {
            shot.DameBullet = damage;
            // The frame lets the bar text follow the new damage before show prints it.
            var output = Game.Run("frames 1", "show");
            Assert.Contains("DamaProgText: x" + band + "\n", output);
            Assert.Contains("DamaProgUst: " + fill + "\n", output);
            Assert.Equal(band, PlayerShot.BulletCesidi);
            // A bullet made after the level is set reads it in its first frame. Its sprite name is
            // the level's letter from BYGR (B for level 1 up to R for level 4), then an underscore
            // and the band's name, so level 3 with damage 12 gives G_MiniLaser.
            for (int level = 1; level <= 4; level++)
            {
                PlayerSetToData.PlayerLevel = level;
                var bullet = Object.Instantiate(prefab);
                Game.Run("frames 1");
                Assert.Equal("BYGR"[level - 1] + "_" + sprite, bullet.GetComponent<SpriteRenderer>().sprite.name);
                Assert.Equal(scale, bullet.transform.localScale.x);
                Object.Destroy(bullet);
            }
        }
        // MultiBullet must cap at 5, however large the value set.
        shot.MultiBullet = 99;
        Assert.Equal(5, shot.MultiBullet);
    }

    [Fact]
    public void J19_bullets_hit_targets_on_the_enemy_layer_and_fly_their_way()
    {
        Game.ToMap();
        Game.Run("frames 200");
        var health = Game.Player.GetComponent<PlayerHealth>();
        // Placed at (0, 1), straight above the ship at x = 0, so the ship's stream of bullets hits
        // it.
        var enemy = Spawn(EnemyPrefab(0, 0), 0, 1);
        // The raised health keeps the enemy alive through 60 frames of hits.
        enemy.GetComponent<Enemy>().HealthIncrease = 50;
        Game.Run("frames 1");
        // Energy is set low after one frame, so the hits must bring it back to between 48 and 50.
        health.Strength = 20;
        var before = enemy.GetComponent<Enemy>().Health;
        Game.Run("frames 60");
        Assert.True(enemy.GetComponent<Enemy>().Health < before);
        Assert.InRange(health.Strength, 48, 50);
        Assert.True(Game.Count("Explosion(Clone)") > 0);

        // A target tag on another sorting layer lets the bullet pass.
        enemy.GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        before = enemy.GetComponent<Enemy>().Health;
        Game.Run("frames 60");
        Assert.Equal(before, enemy.GetComponent<Enemy>().Health);
        Object.Destroy(enemy);

        // Bullet adds its damage to the energy.
        var target = Spawn(EnemyPrefab(0, 0), 2, 3);
        health.Strength = 20;
        // Energy of 20 plus the bullet's damage of 5 gives 25, checked with room up to 26.
        var energyBullet = Object.Instantiate(Game.FindPrefab("Energy Bullet"), new Vector3(2, 3, 0), Quaternion.identity);
        energyBullet.GetComponent<Bullet>().Setup(5);
        Game.Run("frames 2");
        Assert.InRange(health.Strength, 25, 26);

        // Straight, weaving, turning left or right past 60 % of the height; removed off screen.
        var kinds = new[] { "Bullet", "Bullet S", "Bullet Left", "Bullet Right" }.Select(n =>
        {
            // Each kind starts near the bottom, at y = -4.9, so its whole flight up the screen is
            // recorded.
            var b = Object.Instantiate(Game.FindPrefab(n), new Vector3(-2, -4.9f, 0), Quaternion.identity);
            // Hit handling is turned off, so each kind only moves and its angles show its path.
            b.GetComponent<Bullet_Main>().enabled = false;
            b.GetComponent<BulletMove>().Setup(5);
            return b;
        }).ToArray();
        var angles = kinds.Select(_ => new List<float>()).ToArray();
        for (int f = 0; f < 90; f++)
        {
            Game.Run("frames 1");
            // A destroyed bullet is skipped, so later lists can be shorter.
            for (int k = 0; k < 4; k++) if (kinds[k]) angles[k].Add(kinds[k].transform.eulerAngles.z);
        }
        // The straight kind stays at 0. The weaving kind swings both ways, into 20 to 40 and 320
        // to 340. The left-turner still heads at 0 after 61 frames and ends between 10 and 180,
        // and the right-turner ends between 180 and 350.
        Assert.All(angles[0], a => Assert.Equal(0, a));
        Assert.Contains(angles[1], a => a > 20 && a < 40);
        Assert.Contains(angles[1], a => a > 320 && a < 340);
        Assert.Equal(0, angles[2][60]);
        Assert.InRange(angles[2].Last(), 10, 180);
        Assert.InRange(angles[3].Last(), 180, 350);
        // All four are removed once they are off screen.
        Game.Run("frames 200");
        Assert.All(kinds, b => Assert.False(b));
    }

    [Fact]
    public void J20_health_energy_explosions_and_shielded_respawns()
    {
        Game.ToMap();
        var player = Game.Player;
        var health = player.GetComponent<PlayerHealth>();
        // After 170 frames, health shows 3 and energy is full at 50. Ninety frames later, energy
        // has dropped by 2 to 48, and the bar fill of 0.96 is 48 / 50.
        Assert.Contains("HealthProgText: 3\n", Game.Run("frames 170", "show"));
        Assert.Equal(50, health.Strength);
        Game.Run("frames 90");
        Assert.Equal(48, health.Strength);
        Assert.Contains("TimeProgUst: 0.96", Game.Show());

        // Shooting is turned off so that the enemy placed on the ship's own position collides with
        // it instead of being shot.
        player.GetComponent<PlayerShot>().enabled = false;
        Game.Run("frames 60");
        var enemy = Spawn(EnemyPrefab(0, 0), 0, -3.5f);
        var score = GameManager.Instance.Score;
        Game.Run("frames 1");
        // One frame of contact costs 1 health, removes the enemy, adds 10 to the score and hides
        // the ship, which keeps its place at y = -3.5.
        Assert.Equal(2, health.Health);
        Assert.False(enemy);
        Assert.Equal(score + 10, GameManager.Instance.Score);
        Assert.False(player.GetComponent<Renderer>().enabled);
        Assert.Equal(-3.5f, player.transform.position.y);
        // After 181 frames the ship shows again under a shield whose particles have size 1. After
        // another 181 frames, the shield's size is 0.
        Game.Run("frames 181");
        Assert.True(player.GetComponent<Renderer>().enabled);
        Assert.Equal(1, player.GetComponentInChildren<ParticleSystem>().startSize);
        Game.Run("frames 181");
        Assert.Equal(0, player.GetComponentInChildren<ParticleSystem>().startSize);

        // Running out of energy costs no health; losing the last health ends the game.
        health.Strength = 0;
        Assert.Equal(2, health.Health);
        Assert.False(player.GetComponent<Renderer>().enabled);
        // The two collisions below take health from 2 to 0. Shooting is turned off again before
        // each, and 400 frames pass after each.
        Game.Run("frames 400");
        var output = "";
        for (int i = 0; i < 2; i++)
        {
            player.GetComponent<PlayerShot>().enabled = false;
            output += Game.Run("frames 59");
            Spawn(EnemyPrefab(0, 0), player.transform.position.x, player.transform.position.y);
            output += Game.Run("frames 400");
        }
        Assert.Equal(0, health.Health);
        Assert.Contains("oyun Bitti", output);
    }

    [Fact]
    public void J21_waves_come_in_a_line_longer_while_warning_with_health_by_level()
    {
        Game.ToMap(1, 4);
        var spawned = new Dictionary<GameObject, (Vector3 at, int level, bool warning)>();
        var healths = new List<(int level, float health)>();
        // Stops once seven enemies have spawned at level 2, or after 2000 frames.
        for (int f = 0; f < 2000 && spawned.Values.Count(s => s.level == 2) < 7; f++)
        {
            var fresh = Engine.Objects.Where(g => g.tag == "Enemy" && !spawned.ContainsKey(g)).ToList();
            Game.Run("frames 1");
            foreach (var e in Engine.Objects.Where(g => g.tag == "Enemy" && !spawned.ContainsKey(g)))
            {
                var p = e.transform.position;
                // A new enemy must be more than 1.2 units from every live enemy that came down the
                // same column.
                Assert.All(spawned.Where(k => k.Key && k.Value.at.x == p.x), k => Assert.True(Vector3.Distance(k.Key.transform.position, p) > 1.2f));
                // Each enemy is stored with where it first appeared and with the level and warning
                // state at that moment.
                spawned[e] = (p, GameManager.Instance.Level, GameManager.Instance.Warning);
            }
            healths.AddRange(fresh.Where(g => g).Select(g => (spawned[g].level, g.GetComponent<Enemy>().Health)));
        }
        // Enemies are grouped into waves by the x of their column. Four waves are expected:
        // warning waves have four enemies and the others three, and health is twice the level, so
        // 4 at level 2.
        var waves = spawned.Values.GroupBy(s => s.at.x).ToList();
        Assert.Equal(4, waves.Count);
        Assert.All(waves, w => Assert.Equal(w.First().warning ? 4 : 3, w.Count()));
        Assert.Contains(waves, w => w.First().warning);
        Assert.All(healths, h => Assert.Equal(2 * h.level, h.health));
    }

    [Fact]
    public void J21_movement_kinds_shooters_and_kills()
    {
        Game.ToMap();
        Game.Run("frames 120");
        var player = Game.Player.transform;
        float Heading(GameObject g) { return g.transform.eulerAngles.z; }

        // Each prefab is placed near the top with speed 2, and its level and index pick the
        // movement kind.
        var normal = Spawn(EnemyPrefab(0, 0), -2, 4, 2);
        var weaver = Spawn(EnemyPrefab(0, 1), 0, 4, 2);
        var follower = Spawn(EnemyPrefab(1, 0), 2, 4, 2);
        var diver = Spawn(EnemyPrefab(1, 1), 2, 4, 2);
        var circler = Spawn(EnemyPrefab(2, 2), 2.5f, 4, 2);
        var weaves = new List<float>();
        for (int i = 0; i < 60; i++) { Game.Run("frames 1"); weaves.Add(Heading(weaver)); }
        // After 60 frames, the plain enemy still heads 180 and the weaving one has swung over more
        // than 20 degrees.
        Assert.Equal(180, Heading(normal), 2);
        Assert.True(weaves.Max() - weaves.Min() > 20);
        // towards is 180 minus the angle between up and the line from the ship to the follower.
        // The heading must be no more than half a degree below it, and below 179, so it has turned
        // at all.
        float towards = 180 - Vector3.Angle(follower.transform.position - player.position, new Vector3(0, 10, 0));
        Assert.InRange(Heading(follower), towards - 0.5f, 179);
        // The circling one turns below 180 and drops bombs, and the diving one turns as well.
        Assert.True(Heading(circler) < 180);
        Assert.True(Game.Count("Bomb(Clone)") > 0);
        Assert.True(Heading(diver) < 180);

        // These three are placed low, at y = -4. After three frames, the returner's movement
        // script must be EnemyMoveFollow, the left one spins counterclockwise and the right one
        // clockwise.
        var returner = Spawn(EnemyPrefab(1, 2), -2, -4, 2);
        var left = Spawn(EnemyPrefab(2, 0), -1, -4, 2);
        var right = Spawn(EnemyPrefab(2, 1), 1, -4, 2);
        Game.Run("frames 3");
        Assert.IsType<EnemyMoveFollow>(returner.GetComponent<EnemyMove>());
        Assert.True(left.GetComponent<Rigidbody2D>().angularVelocity > 0);
        Assert.True(right.GetComponent<Rigidbody2D>().angularVelocity < 0);
        Game.Run("frames 600");
        // The plain enemy has left the screen and is gone within 600 frames.
        Assert.False(normal);
    }

    [Fact]
    public void J22_J24_J25_J29_a_whole_map_plays_to_mission_complete()
    {
        // The map is played with ship 4 and no input until the result panel's Finished object
        // appears, for up to 8000 frames.
        Game.ToMap(1, 4);
        var gold = LocalVariable.MainCoin;
        var output = Game.PlayToResult();
        // The level printouts must reach 2 and 4, and meteors and big aliens must have been on
        // screen at some point.
        Assert.Contains("Seviye: 2", output);
        Assert.Contains("Seviye: 4", output);
        Assert.Contains("Meteor(Clone)", Game.Seen);
        Assert.Contains("Big Alien(Clone)", Game.Seen);
        Assert.Contains("oyun Kazandın", output);
        output = Game.Run("frames 400", "show");
        Assert.Contains("GameOverNextMenuPanel/Finished: Mission Complete", output);
        var score = GameManager.Instance.Score;
        // Bonus gold is score / 400 * 20, rounded up and capped at 20. A score of 300 gives 15; a
        // score of 410 gives 20.5, which rounds up to 21 and is capped to 20.
        int bonus = System.Math.Min(20, (int)Mathf.Ceil(score / 400f * 20));
        Assert.Contains("GameOverNextMenuPanel/BonusGold: Bonus Gold: " + bonus, output);
        Assert.Contains("GameOverNextMenuPanel/BonusScore: (Score: " + score + ")", output);
        Assert.Contains("GameOverNextMenuPanel/TotalGold: Total: " + (GameManager.Coin + bonus) + " Gold", output);
        // Kept gold grows by the map's coins plus the bonus.
        Assert.Equal(gold + GameManager.Coin + bonus, LocalVariable.MainCoin);
        // A win stores 3 stars for Map 1 and moves the last map on to 2, and the panel shows Next
        // and three stars.
        Assert.Equal(3, PlayerPrefs.GetInt("Map1Star"));
        Assert.Equal(2, LocalVariable.LastMapNo);
        Assert.NotNull(Game.Find("Next"));
        Assert.Equal(3, Engine.Objects.Count(g => g.name.StartsWith("Star ") && g.transform.parent.name == "GameOverNextMenuPanel"));
    }

    [Fact]
    public void J22_J23_levels_rise_with_warning_pause_and_notices_in_order()
    {
        Game.ToMap();
        Game.Run("frames 60");
        // Notices queue up. Counted from when First and Second are added: First is not shown
        // within 100 frames but is by 130, Second is by 190, and none is left by 260.
        Assert.Contains("Notification: Welcome to Map 1", Game.Show());
        Notification.Instance.AddNotify("First", 1);
        Notification.Instance.AddNotify("Second", 1);
        Assert.DoesNotContain("First", Game.Run("frames 100", "show"));
        Assert.Contains("Notification: First", Game.Run("frames 30", "show"));
        Assert.Contains("Notification: Second", Game.Run("frames 60", "show"));
        Assert.DoesNotContain("Notification:", Game.Run("frames 70", "show"));

        // The first wave keeps its level's spacing when the level rises under it.
        EnemyManager.Instance.ListEnemyForLevel[0].distance = new[] { 2.5f, 2.5f, 2.5f };
        while (!Engine.Objects.Any(g => g.tag == "Enemy")) Game.Run("frames 1");
        var first = Engine.Objects.First(g => g.tag == "Enemy").transform;
        var at = first.position;
        // Level + raises the level by one, and level 2 is expected to set speed 2.4 and enemy
        // health 3.
        Game.Run("click Level +", "frames 1");
        Assert.Contains("LevelText: 2/4", Game.Show());
        Assert.Equal(2.4f, GameManager.Instance.Speed);
        Assert.Equal(3, GameManager.Instance.Health);
        while (Game.Count(first.name) == 1) Game.Run("frames 1");
        // The wait above runs until the count of objects with the first enemy's name is no longer
        // 1. By then it must be more than 2.5 units from where it was.
        Assert.True(Vector3.Distance(first.position, at) > 2.5f);
        // Two more clicks reach level 4, which enters DrainBoom, holds the enemy manager, sets the
        // warning and plays its sound.
        Game.Run("click Level +", "click Level +", "frames 1");
        Assert.Equal(STAGE.DrainBoom, StageManager.Instance.stage);
        Assert.True(EnemyManager.Instance.Wait);
        Assert.True(GameManager.Instance.Warning);
        Assert.True(Game.Count("SoundWarning(Clone)") > 0);

        // Restarted while a notice shows, the map shows its notices again.
        Notification.Instance.AddNotify("Third", 5);
        Game.Run("frames 30", "click PauseButton", "frames 2", "click Restart", "frames 60");
        Assert.Contains("Notification: Welcome to Map 1", Game.Show());
    }

    [Fact]
    public void J24_meteors_take_health_by_size_shrink_and_drop_a_gift_every_third()
    {
        Game.ToMap();
        Game.Run("frames 200");
        var prefab = EnemyManager.Instance.BoomEnemyPrefabs;
        // GiftSira starts from 0, so the three kills below bring it round once.
        GameManager.GiftSira = 0;
        int gifts = Game.Count("Gift HEALTH(Clone)");
        for (int i = 0; i < 3; i++)
        {
            var meteor = Spawn(prefab, -2.5f, 2);
            Game.Run("frames 1");
            var script = meteor.GetComponent<MeteorEnemy>();
            var scale = meteor.transform.localScale.x;
            // Health comes from the random scale as 1 plus the whole steps of 0.2 above 0.6, so a
            // scale of 0.9 gives 1 + 1 = 2.
            Assert.Equal(1 + (int)((scale - 0.6f) / 0.2f), (int)script.Health);
            var score = GameManager.Instance.Score;
            meteor.SendMessage("TakeDame", 1f);
            // One hit shrinks the scale by 0.17, but not below 0.48: 0.9 becomes 0.73, and 0.6
            // becomes 0.48.
            Assert.Equal(System.Math.Max(scale - 0.17f, 0.48f), meteor.transform.localScale.x, 3);
            while (script.Health > 0) meteor.SendMessage("TakeDame", 1f);
            meteor.SendMessage("TakeDame", 1f); // a second bullet in the same frame
            Game.Run("frames 1");
            // The kill scores 5 only once, even though a hit landed after death.
            Assert.Equal(score + 5, GameManager.Instance.Score);
        }
        // Three kills bring GiftSira back to 0 and drop exactly one gift.
        Assert.Equal(0, GameManager.GiftSira);
        Assert.Equal(1, Engine.Objects.Count(g => g.name.StartsWith("Gift ")) - gifts);
    }

    [Fact]
    public void J26_gift_boxes_fly_to_their_target_and_power_up_the_ship()
    {
        Game.ToMap();
        Game.Run("frames 200");
        var player = Game.Player;
        var shot = player.GetComponent<PlayerShot>();
        var health = player.GetComponent<PlayerHealth>();
        Game.Run("frames 200");
        // One copy of each gift box is placed on the ship, so each one is caught.
        var boxes = GameManager.Instance.ListGiftBox.Select(c => Object.Instantiate(c.gameObject, player.transform.position, Quaternion.identity)).ToList();
        Game.Run("frames 60");
        Assert.All(boxes, b => Assert.False(b));
        // After all of them are caught, the expected values are health 4, two bullets, damage 2,
        // speed 2 and one coin.
        Assert.Equal(4, health.Health);
        Assert.Equal(2, shot.MultiBullet);
        Assert.Equal(2, shot.DameBullet);
        Assert.Equal(2, shot.BulletSpeed);
        Assert.Equal(1, GameManager.Coin);
        Game.Run("frames 40");
        // Within 40 frames, a bullet whose name has a word after "Bullet" is being fired.
        Assert.Contains(Engine.Objects, g => g.name.StartsWith("Bullet ") && g.name.EndsWith("(Clone)"));

        // A box that isn't caught falls off the screen; the drop is picked by its percent.
        var missed = Object.Instantiate(GameManager.Instance.ListGiftBox[0].gameObject, new Vector3(2.5f, 4, 0), Quaternion.identity);
        // Placed at the top, away from the ship, the box falls off the screen within 320 frames.
        Game.Run("frames 320");
        Assert.False(missed);
        // With coin at 100 percent and the others at 0, SpawGift must drop exactly one coin gift.
        foreach (var c in GameManager.Instance.ListGiftBox) c.percent = c.gameObject.GetComponent<GiftBox>().GiftBoxType == GiftBox.GIFTBOXTYPE.COIN ? 100 : 0;
        var coins = Game.Count("Gift COIN(Clone)");
        GameManager.Instance.SpawGift(new Vector3(0, 4, 0));
        Assert.Equal(coins + 1, Game.Count("Gift COIN(Clone)"));
    }

    [Fact]
    public void J27_kills_add_score_and_raise_the_best_score_at_once()
    {
        Game.ToMap();
        // The best score starts at 15. The first kill's 10 leaves it unchanged, and the second
        // kill's 20 raises it at once, before the map ends.
        LocalVariable.BestScore = 15;
        Game.Run("frames 200");
        // Placed at (0, 0), in the ship's line of fire, the enemy is shot down within 60 frames.
        Spawn(EnemyPrefab(0, 0), 0, 0);
        Game.Run("frames 60");
        Assert.Contains("ScoreText: 0010", Game.Show());
        Assert.Equal(15, LocalVariable.BestScore);
        Spawn(EnemyPrefab(0, 0), 0, 0);
        Game.Run("frames 60");
        Assert.Contains("ScoreText: 0020", Game.Show());
        Assert.Equal(20, LocalVariable.BestScore);

        // Two bullets that hit in the same frame score the kill once.
        var hitTwice = Spawn(EnemyPrefab(0, 0), 2, 2);
        Game.Run("frames 1");
        hitTwice.SendMessage("TakeDame", 100f);
        hitTwice.SendMessage("TakeDame", 100f);
        Game.Run("frames 1");
        Assert.Contains("ScoreText: 0030", Game.Show());
    }

    /// <summary>
    /// Runs 30 frames and returns the time since the scene loaded, so two equal readings mean time
    /// is stopped.
    /// </summary>
    static float Clock() { Game.Run("frames 30"); return Time.timeSinceLevelLoad; }

    [Fact]
    public void J28_pause_stops_time_and_restart_next_and_menu_run_again()
    {
        Game.ToMap();
        // Pausing turns the button's sprite to Play, shows the pause panel and hides the Warning
        // object.
        Game.Run("frames 300", "click PauseButton", "frames 2");
        var pause = Game.Find("PauseButton");
        Assert.Equal("Play", pause.GetComponent<Image>().sprite.name);
        Assert.NotNull(Game.Find("PausePanel"));
        Assert.Null(Game.Find("Warning"));
        // With the game paused, two readings 30 frames apart must be equal.
        var t = Clock();
        Assert.Equal(t, Clock());
        Game.Run("click Continue", "frames 2");
        Assert.True(Clock() > t);
        Assert.NotNull(Game.Find("Warning"));
        // Pausing and unpausing through the button itself brings the sprite back to Pause.
        Game.Run("click PauseButton", "frames 2", "click PauseButton", "frames 2");
        Assert.Equal("Pause", pause.GetComponent<Image>().sprite.name);

        // Restart from the pause panel, Next and Menu from a result: each runs again.
        Game.Run("click PauseButton", "frames 2", "click Restart", "frames 2");
        AssertRuns();
        // A death ends the map; after 400 frames the result shows and the pause button is
        // disabled.
        Game.Player.GetComponent<PlayerHealth>().Health = 0;
        Game.Run("frames 400");
        Assert.False(Game.Find("PauseButton").GetComponent<Button>().enabled);
        // Next from map 1 loads Map_2.
        Game.Run("click Next", "frames 2");
        Assert.Equal("Map_2", SceneManager.GetActiveScene().name);
        AssertRuns();
        Game.Player.GetComponent<PlayerHealth>().Health = 0;
        Game.Run("frames 400", "click Menu", "frames 2", "click Play", "frames 2", "click Map 1", "frames 2");
        AssertRuns();
    }

    /// <summary>
    /// Checks that a reloaded map really runs: time past 3 seconds and bullets in flight after 200
    /// frames, and an enemy 400 frames later.
    /// </summary>
    static void AssertRuns()
    {
        Game.Run("frames 200");
        Assert.True(Time.timeSinceLevelLoad > 3);
        Assert.True(Game.Count("Bullet(Clone)") > 0);
        Game.Run("frames 400");
        Assert.Contains(Engine.Objects, g => g.tag == "Enemy");
    }

    [Fact]
    public void J29_results_keep_the_best_stars_and_show_the_other_panel_on_ship_maps()
    {
        // On map 4, a death shows the game over panel alone, without the next panel.
        Game.ToMap(4);
        Game.Run("frames 200");
        // A stored best of 2 stars stays when this run earns only 1.
        PlayerPrefs.SetInt("Map4Star", 2);
        // With InsternalAllow at 0, the first death shows no interstitial, and the second, after
        // Restart, does.
        LocalVariable.InsternalAllow = 0;
        Game.Player.GetComponent<PlayerHealth>().Health = 0;
        var output = Game.Run("frames 600", "show");
        Assert.Contains("GameOverMenuPanel/Finished: Game Over", output);
        Assert.DoesNotContain("GameOverNextMenuPanel", output);
        Assert.Equal(2, PlayerPrefs.GetInt("Map4Star"));
        Assert.Equal(1, GameManager.KazanilanYildiz);
        Assert.DoesNotContain("interstitial", output);
        Assert.Equal(4, LocalVariable.LastMapNo);

        Game.Run("click Restart", "frames 200");
        Game.Player.GetComponent<PlayerHealth>().Health = 0;
        Assert.Contains("Ad: interstitial shows", Game.Run("frames 600"));
        // The game over panel has no Next button, so the click finds none.
        Assert.Contains("no button to click: Next", Game.Run("click Next"));
        Game.Run("click Ships", "frames 2");
        Assert.Equal("SelectSpaceship", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J30_effects_come_and_go()
    {
        Game.Fresh();
        // On the menu, the tap text's alpha fades between about 0.17 and 1, and the planet turns.
        var planet = Game.Find("Planet").transform;
        var text = Game.Find("TapText").GetComponent<Text>();
        var alphas = Enumerable.Range(0, 120).Select(_ => { Game.Run("frames 1"); return text.color.a; }).ToList();
        Assert.InRange(alphas.Min(), 0.17f, 0.2f);
        Assert.InRange(alphas.Max(), 1f, 1.03f);
        Assert.True(planet.rotation.z > 0);
        // Paused at 0 stops the planet, and 1, the value Fresh sets, lets it turn.
        UIBTNPauseGame.Paused = 0;
        var z = planet.rotation.z;
        Game.Run("frames 10");
        Assert.Equal(z, planet.rotation.z);
        UIBTNPauseGame.Paused = 1;
        Game.Run("frames 600");
        var turned = planet.eulerAngles.z;
        Game.Run("frames 10");
        Assert.Equal(5.73f, (planet.eulerAngles.z - turned + 360) % 360, 1); // past half a turn, as fast as at first

        Game.ToMap();
        var spinner = Game.Find("Spinner").transform;
        Game.Run("frames 1");
        var angle = spinner.eulerAngles.z;
        Game.Run("frames 10");
        // The spinner turns 2 degrees a frame, so 20 over 10 frames.
        Assert.Equal(angle + 20, spinner.eulerAngles.z, 3);
        GameObject burst = null;
        // A starburst appears within 330 frames. It lasts until its sprite reaches Starburst_63
        // and is gone the frame after.
        for (int f = 0; f < 330 && burst == null; f++) { Game.Run("frames 1"); burst = Game.Find("Starburst(Clone)"); }
        var sprite = burst.GetComponent<SpriteRenderer>();
        while (burst && sprite.sprite.name != "Starburst_63") Game.Run("frames 1");
        Assert.True(burst);
        Game.Run("frames 1");
        Assert.False(burst);

        // An explosion removes itself within 33 frames.
        var explosion = Object.Instantiate(Game.FindPrefab("Explosion"));
        Game.Run("frames 33");
        Assert.False(explosion);
        var smoke = Game.Player.GetComponent<Smoke>();
        // SetSmoke sets the smoke particles' size to the value given.
        smoke.SetSmoke(0.5f);
        Assert.Equal(0.5f, smoke.SmokePS.startSize);
    }
}
