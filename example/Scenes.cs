// The host's scenes: what the editor's scene files hold, built in code. Each builder makes the objects
// and inspector values that the scripts use, named as they look them up, with blank placeholder
// sprites and clips of a set length, and gives the buttons whose target the editor would set their
// listener. Component order is Start order.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Map_1 to Map_16 all share the Map builder, while Map_0 and the menus each have their own.
    /// These names are the ones that LoadScene and SceneButton targets such as "SelectMap" refer
    /// to.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("SelectSpaceship", SelectSpaceship);
        Engine.RegisterScene("SelectMap", SelectMap);
        Engine.RegisterScene("TopPlayer", TopPlayer);
        Engine.RegisterScene("HowToPlay", HowToPlay);
        Engine.RegisterScene("Map_0", Map0);
        // The loop is inclusive, so 16 names are registered, from Map_1 to Map_16.
        for (int i = 1; i <= 16; i++) Engine.RegisterScene("Map_" + i, Map);
    }

    // ---- helpers

    static GameObject Obj(string name, Transform parent = null, params Type[] components)
    {
        // The given component types are added when the object is created. Without a parent the
        // object stays at the root, and Show's Path prints it as a bare name.
        var g = new GameObject(name, components);
        if (parent != null) g.transform.SetParent(parent);
        return g;
    }

    static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }

    static Text Label(string name, string text, Transform parent = null)
    {
        // The RectTransform goes on before the Text; the text is set afterwards.
        var t = Add<Text>(Obj(name, parent, typeof(RectTransform)));
        t.text = text;
        return t;
    }

    static Image Picture(string name, Transform parent = null)
    {
        // The sprite is a blank named after the object, so Show prints it as "sprite NAME".
        var image = Add<Image>(Obj(name, parent, typeof(RectTransform)));
        image.sprite = Blank(name);
        return image;
    }

    /// <summary>A button with its image; a listener where the editor would set the target.</summary>
    static GameObject Btn(string name, UnityAction onClick = null, Transform parent = null)
    {
        // The Image comes before the Button. When onClick is null no listener is added; this is
        // used where a script is added afterwards, as in SceneButton and the pause button.
        var g = Picture(name, parent).gameObject;
        var button = Add<Button>(g);
        if (onClick != null) button.onClick.AddListener(onClick);
        return g;
    }

    static GameObject SceneButton(string name, string scene, Transform parent = null)
    {
        var g = Btn(name, null, parent);
        // UIBTNChangeScene is added after the Button and only receives the scene name.
        Add<UIBTNChangeScene>(g).SceneName = scene;
        return g;
    }

    /// <summary>
    /// Every call makes a new Sprite, so two calls with the same name give two distinct objects.
    /// </summary>
    static Sprite Blank(string name) { return new Sprite(name); }

    static AudioSource Sound(GameObject g, float length)
    {
        var source = Add<AudioSource>(g);
        // The clip takes the object's name, so "ButtonSound" plays a clip named "ButtonSound".
        source.clip = new AudioClip(g.name, length);
        return source;
    }

    static MainGoldText GoldText()
    {
        var gold = Add<MainGoldText>(Label("GoldText", "").gameObject);
        // RatePanel is a root picture; Menu places its Store and Back buttons under it.
        gold.BegenPanel = Picture("RatePanel");
        return gold;
    }

    // ---- scenes

    static void Menu()
    {
        var gold = GoldText();
        // The Rate button sits at the root, while its panel's buttons are children of the panel.
        Btn("Rate", gold.BegenButon);
        Btn("Store", gold.StoreButon, gold.BegenPanel.transform);
        Btn("Back", gold.BackButon, gold.BegenPanel.transform);

        var name = Obj("NameInput", null, typeof(RectTransform));
        // The InputField comes before UIInputName. Show prints its text, since the object has no
        // Text.
        Add<InputField>(name);
        Add<UIInputName>(name);

        var play = SceneButton("Play", "SelectMap");
        // Play is the tutorial's step 0 in Menu.
        var pulse = Add<Tutorial_ScaleChange>(play);
        pulse.TutorialOrder = 0;
        SceneButton("Ships", "SelectSpaceship");
        SceneButton("Top Players", "TopPlayer");
        SceneButton("How To Play", "HowToPlay");
        Add<UIBTNQuit>(Btn("Quit"));

        var soundPrefab = Engine.Prefab("ButtonSound");
        // The Sound helper runs before EffectSound, so the AudioSource precedes it. The prefab is
        // handed to SoundButon.
        Sound(soundPrefab, 0.5f).pitch = 1;
        Add<EffectSound>(soundPrefab);
        Add<SoundButon>(Btn("Sound")).EffectSoundPrefab = soundPrefab;

        var reset = Add<Temp_ResetAllData>(Obj("ResetData"));
        Btn("Reset", reset.Button);
        Add<UIBTNOpenURL>(Btn("Website")).URL = "https://www.example.com/space-shooter";

        Add<InsternalReklamScript>(Obj("Banner"));
        var planet = WithSprite(Obj("Planet"));
        Add<PlanetRotation>(planet).Speed = 5;
        // Show adds "(alpha …)" to the tap text whenever its alpha is below 1.
        var blink = Add<Effect_TransparentAnimasyonu>(Label("TapText", "Tap to play").gameObject);
        blink.AnimSpeed = 0.04f;
        blink.MinTransparent = 0.2f;
        blink.MaxTransparent = 1f;
    }

    /// <summary>
    /// Indexed by i for ship i + 1, so Ship 3 costs 250.
    /// </summary>
    static readonly int[] ShipPrices = { 50, 100, 250, 500 };

    /// <summary>
    /// Four ship buttons are made under ShipPanel, each with its buy script, a Text and a Picture
    /// child. The Button array keeps them so they can become Panel1 to Panel4.
    /// </summary>
    static void SelectSpaceship()
    {
        var panel = Add<SelectSpaceshipPanel>(Obj("ShipPanel"));
        var ships = new Button[4];
        for (int i = 0; i < 4; i++)
        {
            var g = Btn("Ship " + (i + 1), null, panel.transform);
            var buy = Add<SelectSpaceshipBuy>(g);
            buy.Spaceship = i + 1;
            buy.Price = ShipPrices[i];
            buy.ButonText = Label("Text", "", g.transform);
            buy.SpaceshipPicture = Picture("Picture", g.transform);
            ships[i] = g.GetComponent<Button>();
        }
        // The tutorial's first steps: own ship 1, then go to the maps.
        Add<Tutorial_ScaleChange>(ships[0].gameObject).TutorialOrder = 0;
        panel.Panel1 = ships[0];
        panel.Panel2 = ships[1];
        panel.Panel3 = ships[2];
        panel.Panel4 = ships[3];
        panel.PreviousButton = Btn("Previous", panel.PreviousPlayerButton).GetComponent<Button>();
        panel.NextButton = Btn("Next", panel.NextPlayerButton).GetComponent<Button>();
        // "Go to Map" is tutorial step 1, after ship 1 at step 0.
        Add<Tutorial_ScaleChange>(SceneButton("Go to Map", "SelectMap")).TutorialOrder = 1;
        GoldText();
        SceneButton("Back", "Menu");
    }

    /// <summary>
    /// Makes 16 buttons, each with its MapNo and number label and three Filled stars, which Show
    /// prints as fill amounts.
    /// </summary>
    static void SelectMap()
    {
        for (int i = 1; i <= 16; i++)
        {
            var g = Btn("Map " + i);
            var map = Add<SelectMap>(g);
            map.MapNo = i;
            map.Textim = Label("Text", i.ToString(), g.transform);
            for (int s = 1; s <= 3; s++)
            {
                var star = Picture("Star " + s, g.transform);
                star.type = Image.Type.Filled;
            }
        }
        SceneButton("Back", "Menu");
    }

    /// <summary>
    /// Five rows are built, each with a PlayerProfileView and Name and Score labels.
    /// ListPlayerProfileView is added only after the rows exist.
    /// </summary>
    static void TopPlayer()
    {
        var list = Obj("TopList");
        for (int i = 1; i <= 5; i++)
        {
            var row = Obj("Row " + i, list.transform);
            Add<PlayerProfileView>(row);
            Label("Name", "", row.transform);
            Label("Score", "", row.transform);
        }
        Add<ListPlayerProfileView>(list);
        SceneButton("Back", "Menu");
    }

    /// <summary>
    /// The hand starts at local x -150, the start of its -150 to 150 range.
    /// </summary>
    static void HowToPlay()
    {
        var trainer = Btn("Trainer");
        var script = Add<TrainerScript>(trainer);
        script.YatayImage = Picture("Hand", trainer.transform).gameObject;
        script.YatayStartPositionX = -150;
        script.YatayStopPositionX = 150;
        script.YataySpeed = 30;
        script.YatayImage.transform.localPosition = new Vector3(-150, 0, 0);
        SceneButton("Back", "Menu");
    }

    static void Map0()
    {
        // The horizontal range is -150 to 150 at speed 30, and the vertical range is -300 to 300
        // at speed 60. The Continue button's label starts empty.
        var tutorial = Add<Map0Script>(Obj("Tutorial"));
        tutorial.ShipImg = Picture("Ship").gameObject;
        tutorial.HandImg = Picture("Hand").gameObject;
        tutorial.YatayStartPositionX = -150;
        tutorial.YatayStopPositionX = 150;
        tutorial.YataySpeed = 30;
        tutorial.DikeyStartPositionY = -300;
        tutorial.DikeyStopPositionY = 300;
        tutorial.DikeySpeed = 60;
        tutorial.WaitTime = 3;
        var cont = Btn("Continue", tutorial.ContinueButon);
        tutorial.ContBtnTxt = Label("Text", "", cont.transform);
    }
}
