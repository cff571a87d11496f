// The host's map scene, Map_1 to Map_16 (one builder): camera, player, HUD, the managers, notices,
// pause, the result panels and the prefabs that the scripts spawn. The levels are few and short so
// that a whole map plays out in a few thousand frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Adds a SpriteRenderer whose sprite is a blank named after the object, on the given sorting
    /// layer, and returns the same object so the call can wrap Engine.Prefab or Obj. Enemies, the
    /// bomb and the meteor pass "Enemy"; everything else keeps "Default".
    /// </summary>
    static GameObject WithSprite(GameObject g, string layer = "Default")
    {
        var renderer = Add<SpriteRenderer>(g);
        renderer.sprite = Blank(g.name);
        renderer.sortingLayerName = layer;
        return g;
    }

    /// <summary>
    /// The AudioSource from Sound is added before SoundObject, so it comes first in Start order.
    /// Its clip is named after the prefab and has the given length, so "SoundHit" lasts 0.2 s.
    /// </summary>
    static GameObject SoundPrefab(string name, float length)
    {
        var g = Engine.Prefab(name);
        Sound(g, length);
        Add<SoundObject>(g);
        return g;
    }

    /// <summary>
    /// The particle system is given half a second. ExplosionParticle is added after both the
    /// SpriteRenderer and the particle system.
    /// </summary>
    static GameObject ExplosionPrefab()
    {
        var g = WithSprite(Engine.Prefab("Explosion"));
        Add<ParticleSystem>(g).duration = 0.5f;
        Add<ExplosionParticle>(g);
        return g;
    }

    /// <summary>
    /// Show prints a Filled image as its rounded fillAmount rather than as a picture. That is why
    /// the HUD and star bars built with this helper show up as numbers.
    /// </summary>
    static Image Bar(string name)
    {
        var bar = Picture(name);
        bar.type = Image.Type.Filled;
        return bar;
    }

    /// <summary>
    /// TMove selects the movement script. For main bullets, reflection fills every public Sprite
    /// field of Bullet_Main with a blank named after that field, so none of them is left null.
    /// Other bullets get a plain Bullet and a trigger collider instead. Both kinds hit the same two
    /// tags: "Enemy" and "Meteor".
    /// </summary>
    static GameObject BulletPrefab<TMove>(string name, bool main, GameObject explosion, GameObject sound) where TMove : BulletMove, new()
    {
        var g = WithSprite(Engine.Prefab(name, typeof(Rigidbody2D)));
        if (main)
        {
            var bullet = Add<Bullet_Main>(g);
            bullet.Targets = new[] { "Enemy", "Meteor" };
            bullet.ExplodePrefab = explosion;
            bullet.ExplodeSound = sound;
            foreach (var field in typeof(Bullet_Main).GetFields().Where(f => f.FieldType == typeof(Sprite)))
                field.SetValue(bullet, Blank(field.Name));
        }
        else
        {
            var bullet = Add<Bullet>(g);
            bullet.Targets = new[] { "Enemy", "Meteor" };
            bullet.ExplodePrefab = explosion;
            bullet.ExplodeSound = sound;
            Add<PolygonCollider2D>(g).isTrigger = true;
        }
        // The movement script is added after the bullet script and its collider, so it starts
        // after them.
        Add<TMove>(g);
        // The scale of 0.3 applies to every bullet kind; Show prints it as "scale 0.3".
        g.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        return g;
    }

    /// <summary>
    /// Every enemy starts with HealthIncrease 1, HealthPercent 1, Score 10 and Count 3. Callers can
    /// overwrite these afterwards, as the boss does. Shooting enemies drop the same bomb prefab
    /// that Enemy holds, with DeltaTimeShot set to 2.
    /// </summary>
    static GameObject EnemyPrefab<TMove>(string name, GameObject bomb, GameObject explosion, GameObject sound, bool shoots = false) where TMove : EnemyMove, new()
    {
        var g = WithSprite(Engine.Prefab(name, typeof(Rigidbody2D)), "Enemy");
        // The "Enemy" tag is listed in the bullets' Targets and in PlayerHealth.ListEnemyTag.
        g.tag = "Enemy";
        Add<PolygonCollider2D>(g).isTrigger = true;
        var enemy = Add<Enemy>(g);
        enemy.HealthIncrease = 1;
        enemy.HealthPercent = 1;
        enemy.Score = 10;
        enemy.Count = 3;
        enemy.EnemyBoom = bomb;
        enemy.Explosion = explosion;
        enemy.SoundExplode = sound;
        // The TMove constraint is EnemyMove, so SpeedPercent is set through that base type
        // whatever the movement kind.
        Add<TMove>(g).SpeedPercent = 1;
        if (shoots)
        {
            var shot = Add<EnemyShot>(g);
            shot.EnemyBoomPrefab = bomb;
            shot.DeltaTimeShot = 2;
        }
        g.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        return g;
    }

    /// <summary>
    /// The object is named from the enum, so HEALTH gives "Gift HEALTH". COIN is the only type with
    /// target 2, 4.5; every other type gets -2, -4.5. SetPlayerBullet is added only when a bullet
    /// is passed, which in Map means MULTISHOT, DAMESHOT and SPEEDSHOT.
    /// </summary>
    static GameObject GiftPrefab(GiftBox.GIFTBOXTYPE type, GameObject sound, GameObject bullet = null)
    {
        var g = WithSprite(Engine.Prefab("Gift " + type));
        g.tag = "Gift";
        Add<PolygonCollider2D>(g).isTrigger = true;
        var gift = Add<GiftBox>(g);
        gift.GiftBoxType = type;
        gift.Speed = 0.03f;
        gift.SoundSuperPower = sound;
        gift.HedefHiz = 2;
        gift.HedefKonumX = type == GiftBox.GIFTBOXTYPE.COIN ? 2f : -2f;
        gift.HedefKonumY = type == GiftBox.GIFTBOXTYPE.COIN ? 4.5f : -4.5f;
        if (bullet != null) Add<SetPlayerBullet>(g).MainBulletPrefab = bullet;
        g.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        return g;
    }

    /// <summary>
    /// Both result panels come from this one builder; only the name decides what the fourth button
    /// does. The five labels start empty, and the three stars are plain pictures, not Filled bars.
    /// </summary>
    static GameOverMenuPanel ResultPanel(string name, UIBTNPauseGame pause, GameManager manager)
    {
        var panel = Add<GameOverMenuPanel>(Picture(name).gameObject);
        panel.Time = 1;
        panel.FinishedText = Label("Finished", "", panel.transform);
        panel.GainText = Label("Gain", "", panel.transform);
        panel.BonusGoldText = Label("BonusGold", "", panel.transform);
        panel.BonusScoreText = Label("BonusScore", "", panel.transform);
        panel.TotalGoldText = Label("TotalGold", "", panel.transform);
        // The other panel, after a map that a ship unlocks, offers that ship: its button opens the shop.
        panel.Nextbuton = (name == "GameOverNextMenuPanel" ? Btn("Next", manager.NextButonu, panel.transform) : SceneButton("Ships", "SelectSpaceship", panel.transform)).transform;
        // Restart and Menu reuse the pause script's handlers. That means pause must already exist,
        // which Map ensures by building it first.
        panel.RestartButon = Btn("Restart", pause.RestartButonu, panel.transform).transform;
        panel.Menubuton = Btn("Menu", pause.MenuButonu, panel.transform).transform;
        panel.Yildiz1 = Picture("Star 1", panel.transform);
        panel.Yildiz2 = Picture("Star 2", panel.transform);
        panel.Yildiz3 = Picture("Star 3", panel.transform);
        return panel;
    }

    /// <summary>
    /// Builds every Map_1 to Map_16 scene. It takes no map number, so any difference between maps
    /// comes from the scripts at run time. Objects that others reference are made before them: the
    /// bomb before the enemies, the prefabs before the managers, the pause before the result
    /// panels.
    /// </summary>
    static void Map()
    {
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        // An orthographic size of 5 is half the view height, so the camera at the origin sees y
        // from -5 to 5. The player at -3.5 sits near the bottom.
        Add<Camera>(camera).orthographicSize = 5;
        camera.transform.position = new Vector3(0, 0, -10);

        // Prefabs: sounds, explosions, the starburst, bullets, bombs, enemies, meteor, boss, gifts.
        var explodeSound = SoundPrefab("SoundExplode", 0.8f);
        var hitSound = SoundPrefab("SoundHit", 0.2f);
        var powerSound = SoundPrefab("SoundSuperPower", 0.5f);
        var explosion = ExplosionPrefab();

        var starburst = WithSprite(Engine.Prefab("Starburst"));
        var animator = Add<Animator>(starburst);
        // With 64 frames at 32 per second, a loop lasts two seconds. Animator.Advance picks frame
        // (int)(time × 32) % 64, so at 0.5 s it shows frame 16. It needs the SpriteRenderer that
        // WithSprite added.
        animator.Frames = Enumerable.Range(0, 64).Select(i => Blank("Starburst_" + i)).ToArray();
        animator.FrameRate = 32;
        Add<StarburstAnim>(starburst);

        // The four main bullets differ only in movement. mainBullet goes to the player, and the
        // other three go to the MULTISHOT, DAMESHOT and SPEEDSHOT gifts.
        var mainBullet = BulletPrefab<BulletMoveNormal>("Bullet", true, explosion, hitSound);
        var weaveBullet = BulletPrefab<BulletMoveS>("Bullet S", true, explosion, hitSound);
        var leftBullet = BulletPrefab<BulletMoveTurnLeft>("Bullet Left", true, explosion, hitSound);
        var rightBullet = BulletPrefab<BulletMoveTurnRight>("Bullet Right", true, explosion, hitSound);
        BulletPrefab<BulletMoveNormal>("Energy Bullet", false, explosion, hitSound);

        // The bomb is built first because the meteor and every enemy hold it. Its "Boom" tag is
        // one of the tags in PlayerHealth.ListEnemyTag.
        var bomb = WithSprite(Engine.Prefab("Bomb", typeof(Rigidbody2D)), "Enemy");
        bomb.tag = "Boom";
        var bombScript = Add<EnemyBoom>(bomb);
        bombScript.ScaleMin = 0.3f;
        bombScript.ScaleMax = 0.5f;
        Add<EnemyMoveNormal>(bomb).SpeedIncrease = 3;

        // The meteor becomes the enemy manager's BoomEnemyPrefabs. Its "Meteor" tag is matched by
        // both the bullets and the player's health.
        var meteor = WithSprite(Engine.Prefab("Meteor", typeof(Rigidbody2D)), "Enemy");
        meteor.tag = "Meteor";
        var meteorScript = Add<MeteorEnemy>(meteor);
        meteorScript.Score = 5;
        meteorScript.ScaleMin = 0.6f;
        meteorScript.ScaleMax = 1.4f;
        meteorScript.SoundExplode = explodeSound;
        meteorScript.Explosion = explosion;
        meteorScript.EnemyBoom = bomb;
        Add<EnemyMoveNormal>(meteor).SpeedIncrease = 3;

        // The boss starts as a shooting enemy, then its defaults are overwritten: HealthIncrease
        // 30, Score 100, Count 1, and scale 2 in place of 0.8. GetComponent<EnemyMove> finds the
        // EnemyMoveNormal added by EnemyPrefab. EnemyBot1 comes last, after Enemy, the movement
        // script and EnemyShot.
        var boss = EnemyPrefab<EnemyMoveNormal>("Big Alien", bomb, explosion, explodeSound, true);
        boss.GetComponent<Enemy>().HealthIncrease = 30;
        boss.GetComponent<Enemy>().Score = 100;
        boss.GetComponent<Enemy>().Count = 1;
        boss.GetComponent<EnemyMove>().SpeedIncrease = 0.5f;
        boss.transform.localScale = new Vector3(2, 2, 1);
        Add<EnemyBot1>(boss);
        // This child's TextMesh is printed by Show as plain text.
        Add<TextMesh>(Obj("BossHealth", boss.transform));

        // Gives every enemy a distance of 1.2, so three enemies get {1.2, 1.2, 1.2} and the arrays
        // stay the same length. Spawn delta and EnemyTurn are 1 and 2 for every level.
        EnemyLevelStruct Level(string name, params GameObject[] enemies)
        {
            return new EnemyLevelStruct { name = name, EnemyArray = enemies, distance = enemies.Select(_ => 1.2f).ToArray(), deltaTimeSpaw = 1, EnemyTurn = 2 };
        }

        var enemyManager = Add<EnemyManager>(Obj("EnemyManager"));
        // Three levels with three enemies each. Scouts has no shooters, while Hunters and Raiders
        // each have one: Diver and Left Raider.
        enemyManager.ListEnemyForLevel = new[]
        {
            Level("Scouts",
                EnemyPrefab<EnemyMoveNormal>("Scout", bomb, explosion, explodeSound),
                EnemyPrefab<EnemyMoveS>("Weaver", bomb, explosion, explodeSound),
                EnemyPrefab<EnemyMoveStartRandom>("Drifter", bomb, explosion, explodeSound)),
            Level("Hunters",
                EnemyPrefab<EnemyMoveFollow>("Hunter", bomb, explosion, explodeSound),
                EnemyPrefab<EnemyMoveStartFollow>("Diver", bomb, explosion, explodeSound, true),
                EnemyPrefab<EnemyMoveBackFollow>("Returner", bomb, explosion, explodeSound)),
            Level("Raiders",
                EnemyPrefab<EnemyMoveTurnLeft>("Left Raider", bomb, explosion, explodeSound, true),
                EnemyPrefab<EnemyMoveTurnRight>("Right Raider", bomb, explosion, explodeSound),
                EnemyPrefab<EnemyMoveCircle>("Circler", bomb, explosion, explodeSound)),
        };
        enemyManager.BoomEnemyPrefabs = meteor;
        enemyManager.EnemyBot1 = boss;
        enemyManager.LevelMaxScore = 400;
        enemyManager.maxBoomDrain = 8;
        // StageManager keeps all of its default values.
        Add<StageManager>(Obj("StageManager"));

        // The player.
        var player = WithSprite(Obj("Player", null, typeof(PolygonCollider2D), typeof(Rigidbody2D)));
        player.tag = "Player";
        player.transform.position = new Vector3(0, -3.5f, 0);
        Add<PlayerMove>(player).Speed = 0.5f;
        var shot = Add<PlayerShot>(player);
        // Each laser gets its own 0.3 s sound prefab, named SoundLaser1 to SoundLaser6.
        shot.SoundLaser1_Pref = SoundPrefab("SoundLaser1", 0.3f);
        shot.SoundLaser2_Pref = SoundPrefab("SoundLaser2", 0.3f);
        shot.SoundLaser3_Pref = SoundPrefab("SoundLaser3", 0.3f);
        shot.SoundLaser4_Pref = SoundPrefab("SoundLaser4", 0.3f);
        shot.SoundLaser5_Pref = SoundPrefab("SoundLaser5", 0.3f);
        shot.SoundLaser6_Pref = SoundPrefab("SoundLaser6", 0.3f);
        // The bullet type is set at build time, before any Start runs.
        shot.SetBulletType(mainBullet);
        var health = Add<PlayerHealth>(player);
        // Where the hidden ship waits and comes back after a lost life: its starting place.
        health.DeadPosition = Obj("DeadPosition").transform;
        health.DeadPosition.position = player.transform.position;
        health.ProtectionPrefab = Add<ParticleSystem>(Obj("Shield", player.transform));
        health.ProtectTime = 3;
        // These three tags are exactly the ones set on the enemies, the meteor and the bomb above.
        health.ListEnemyTag = new[] { "Enemy", "Meteor", "Boom" };
        health.Explosion = explosion;
        health.SoundExplode = explodeSound;
        var data = Add<PlayerSetToData>(player);
        // There are four ship sprites, one for each ship button that SelectSpaceship builds.
        data.Player1 = Blank("Player1");
        data.Player2 = Blank("Player2");
        data.Player3 = Blank("Player3");
        data.Player4 = Blank("Player4");
        var flow = Add<PlayerFlow>(player);
        flow.hiz = 600;
        // Smoke gets a particle system on a child of the player, separate from the Shield child.
        Add<Smoke>(player).SmokePS = Add<ParticleSystem>(Obj("SmokeParticles", player.transform));

        // The HUD that PlayerShot and PlayerHealth find by name.
        foreach (var name in new[] { "Multi", "Speed", "Dama", "Health" })
        {
            // Each name yields three objects. For "Multi" they are MultiProgAdiText showing
            // "Multi", an empty MultiProgText, and a Filled MultiProgUst bar.
            Label(name + "ProgAdiText", name);
            Label(name + "ProgText", "");
            Bar(name + "ProgUst");
        }
        // The time bar follows the same pattern but has no name label.
        Label("TimeProgText", "");
        Bar("TimeProgUst");

        // Notices show before the game manager adds its first one.
        var notification = Label("Notification", "");
        // SetTrigger("Appear") enables the Text and then sends "Showing" to the object;
        // "Disappear" disables it and sends "Hiding". Show prints a Text only while it is enabled,
        // so a hidden notice drops out of the output.
        var notificationAnimator = Add<Animator>(notification.gameObject);
        notificationAnimator.TriggerClips["Appear"] = g => g.GetComponent<Text>().enabled = true;
        notificationAnimator.TriggerClips["Disappear"] = g => g.GetComponent<Text>().enabled = false;
        notificationAnimator.TriggerEvents["Appear"] = "Showing";
        notificationAnimator.TriggerEvents["Disappear"] = "Hiding";
        Add<Notification>(notification.gameObject);

        // The game manager is built after the starburst, the gifts and the labels it references.
        var manager = Add<GameManager>(Obj("GameManager"));
        manager.Starburst = starburst;
        // The warning outlasts the pause in spawning by half a second: a new level's first wave is a warning wave.
        manager.WarningTime = 3.5f;
        manager.SoundWarning = SoundPrefab("SoundWarning", 1);
        manager.TextScore = Label("ScoreText", "");
        manager.TextLevel = Label("LevelText", "");
        manager.TextCoin = Label("CoinText", "");
        manager.LevelMaxScoreGold = 20;
        manager.NotifyTime = 2;
        // The weights add up to 100: four at 15 plus COIN at 40.
        manager.ListGiftBox = new[]
        {
            new CDict { gameObject = GiftPrefab(GiftBox.GIFTBOXTYPE.HEALTH, powerSound), percent = 15 },
            new CDict { gameObject = GiftPrefab(GiftBox.GIFTBOXTYPE.MULTISHOT, powerSound, weaveBullet), percent = 15 },
            new CDict { gameObject = GiftPrefab(GiftBox.GIFTBOXTYPE.DAMESHOT, powerSound, leftBullet), percent = 15 },
            new CDict { gameObject = GiftPrefab(GiftBox.GIFTBOXTYPE.SPEEDSHOT, powerSound, rightBullet), percent = 15 },
            new CDict { gameObject = GiftPrefab(GiftBox.GIFTBOXTYPE.COIN, powerSound), percent = 40 },
        };

        // Pause, Level +, the result panels.
        var pauseButton = Btn("PauseButton");
        var pause = Add<UIBTNPauseGame>(pauseButton);
        pauseButton.GetComponent<Button>().onClick.AddListener(pause.PauseButon);
        pause.SPlay = Blank("Play");
        pause.SPause = Blank("Pause");
        // Picture creates its object with a RectTransform, so this cast holds.
        pause.Uyari = (RectTransform)Picture("Warning").transform;
        pause.Panel = Picture("PausePanel").transform;
        Btn("Continue", pause.ContinueButonu, pause.Panel);
        Btn("Restart", pause.RestartButonu, pause.Panel);
        Btn("Menu", pause.MenuButonu, pause.Panel);
        // "Level +" is a root-level button that calls LevelPlus directly.
        Btn("Level +", manager.LevelPlus);
        // Both panels need manager and pause, so they are built after them. The Next panel is made
        // first.
        manager.GameOverNextMenuPanel = ResultPanel("GameOverNextMenuPanel", pause, manager).transform;
        manager.GameOverMenuPanel = ResultPanel("GameOverMenuPanel", pause, manager).transform;

        Add<TutorialFinish>(Obj("TutorialFinish"));
        // The spinner's sprite comes from WithSprite; Effect_Rotation is added after it with speed
        // 2.
        var spinner = WithSprite(Obj("Spinner"));
        Add<Effect_Rotation>(spinner).Speed = 2;
    }
}
