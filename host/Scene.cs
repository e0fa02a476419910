// The engine's part that Unity's scene file and loader do: the scene built in code, the scene
// manager's lifecycle, the frames, and a player's clicks, taps and keys.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class Scene
{
    /// <summary>
    /// Thirty frames make one second of game clock, so "wait 1" runs 30 frames.
    /// </summary>
    public const float FrameSeconds = 1f / 30;

    /// <summary>
    /// Set only by Load; Game reads the game model through it.
    /// </summary>
    public MainSceneManager Manager;
    public PikachuGameViewModel Game { get { return Manager.PikachuGame; } }

    /// <summary>Builds the scene on a clean engine, with its saves in the given folder, and loads it.</summary>
    public static Scene Load(string persistentDataPath)
    {
        Engine.Clear();
        GameManager.Container = new GameContainer();
        AudioController.Log.Clear();
        GoogleMobileAdsScript.Calls.Clear();
        Application.platform = RuntimePlatform.Android;
        Application.persistentDataPath = persistentDataPath;

        var scene = new Scene();
        // Objects are created in this order, and Engine.Objects lists them in some order that
        // Click's first-match search depends on.
        scene.Manager = Add<MainSceneManager>(new GameObject("SceneManager"));
        Add<GameView>(new GameObject("Game"));

        var hud = Add<HudGame>(new GameObject("Hud"));
        hud.AudioController = Add<AudioController>(Child("Audio", hud.gameObject));
        hud.ButtonSound = Add<UIButton>(Child("ButtonSound", hud.gameObject));
        hud.SoundSprite = Add<UISprite>(Child("SoundSprite", hud.ButtonSound.gameObject));
        hud.PlayButton = Add<UIButton>(Child("PlayButton", hud.gameObject));
        hud.PlayIconSprite = Add<UISprite>(Child("PlayIconSprite", hud.PlayButton.gameObject));
        hud.ScoreLabel = Add<UILabel>(Child("ScoreLabel", hud.gameObject));
        hud.LevelLabel = Add<UILabel>(Child("LevelLabel", hud.gameObject));
        hud.HeartLabel = Add<UILabel>(Child("HeartLabel", hud.gameObject));
        hud.TimeLeftLabel = Add<UILabel>(Child("TimeLeftLabel", hud.gameObject));
        hud.TimeLeftSlider = Add<UISlider>(Child("TimeLeftSlider", hud.gameObject));
        // The three skill buttons are stored as GameObjects; each one gets a UIButton so Screen
        // shows it as a button.
        hud.SuggestButton = Add<UIButton>(Child("SuggestButton", hud.gameObject)).gameObject;
        hud.ShuffleButton = Add<UIButton>(Child("ShuffleButton", hud.gameObject)).gameObject;
        hud.MoreTimeButton = Add<UIButton>(Child("MoreTimeButton", hud.gameObject)).gameObject;

        var table = Add<TableView>(new GameObject("Table"));
        // Tiles are placed under Table/Container/Animals.
        table.Container = Child("Container", table.gameObject);
        table._AnimalsContainer = Child("Animals", table.Container).transform;
        var connector = Add<ConnectorView>(new GameObject("Connector"));
        connector.Line1 = Line("Line1", connector.gameObject);
        connector.Line2 = Line("Line2", connector.gameObject);
        connector.Line3 = Line("Line3", connector.gameObject);

        var popups = Add<PopupsManagerView>(new GameObject("Popups"));
        // Every popup, including the shadow, is built by Popup, so all of them start hidden.
        popups.ShadowImage = Popup("ShadowImage", popups.gameObject);
        var welcome = Add<WelcomPopup>(popups.WelcomePopup = Popup("WelcomePopup", popups.gameObject));
        welcome.LeftAnimal = Add<UISprite>(Child("LeftAnimal", welcome.gameObject));
        welcome.RightAnimal = Add<UISprite>(Child("RightAnimal", welcome.gameObject));
        var levelUp = Add<LevelUpPopup>(popups.LevelUpPopup = Popup("LevelUpPopup", popups.gameObject));
        levelUp.LevelCompleted = Add<UILabel>(Child("LevelCompleted", levelUp.gameObject));
        levelUp.LevelBonus = Add<UILabel>(Child("LevelBonus", levelUp.gameObject));
        levelUp.LeftTimeBonus = Add<UILabel>(Child("LeftTimeBonus", levelUp.gameObject));
        levelUp.HeartPointBonus = Add<UILabel>(Child("HeartPointBonus", levelUp.gameObject));
        var gameOver = Add<GameOverView>(popups.GameOverPopup = Popup("GameOverPopup", popups.gameObject));
        gameOver.FinalScore = Add<UILabel>(Child("FinalScore", gameOver.gameObject));
        gameOver.FinalLevel = Add<UILabel>(Child("FinalLevel", gameOver.gameObject));
        popups.PausedPopup = Popup("PausedPopup", popups.gameObject);
        popups.ConfirmQuitPopup = Popup("ConfirmQuitPopup", popups.gameObject);
        var highScore = Add<HighScorePopup>(popups.HighScorePopup = Popup("HighScorePopup", popups.gameObject));
        highScore.BestScore = Add<UILabel>(Child("BestScore", highScore.gameObject));
        highScore.BestLevel = Add<UILabel>(Child("BestLevel", highScore.gameObject));
        popups.ConfirmShufflePopup = Popup("ConfirmShufflePopup", popups.gameObject);
        popups.ConfirmSuggestPopup = Popup("ConfirmSuggestPopup", popups.gameObject);
        popups.ConfirmMoreTimePopup = Popup("ConfirmMoreTimePopup", popups.gameObject);
        var pickLevel = Add<PickLevelView>(popups.PickLevelPopup = Popup("PickLevelPopup", popups.gameObject));
        // Makes 49 buttons, Level1 to Level49, one for each entry of Configs.LEVELS.
        pickLevel.LevelButtons = Enumerable.Range(1, 49).Select(level => LevelButton(level, pickLevel.gameObject)).ToArray();
        // The same AskRatePopup component is handed to AdvView below, so both share one popup.
        popups.AskRatePopup = Add<AskRatePopup>(Popup("AskRatePopup", popups.gameObject));

        var adv = Add<AdvView>(new GameObject("Adv"));
        adv.adPopup = Popup("AdPopup", adv.gameObject);
        adv.noLabel = Add<UILabel>(Child("NoLabel", adv.adPopup));
        adv.adBubble = Popup("AdBubble", adv.gameObject);
        adv.DelayGame = 3;
        adv.AskRatePopup = popups.AskRatePopup;

        // The "Animal" factory builds a tile: its UIButton sits on the root, with a background and
        // an animal sprite as children, matching the fields that Screen and Tap read.
        Engine.RegisterPrefab("Animal", () =>
        {
            var animal = Add<AnimalView>(new GameObject("Animal"));
            animal.MyButton = Add<UIButton>(animal.gameObject);
            animal.BackroundImage = Add<UISprite>(Child("BackroundImage", animal.gameObject));
            animal.AnimalImage = Add<UISprite>(Child("AnimalImage", animal.gameObject));
            return animal.gameObject;
        });

        // Setup runs before the next line reads scene.Game.Table, and the table views get the
        // board before Initialize.
        scene.Manager.Setup();
        // As a parent view hands a child view its model: both table views show the game's board.
        table.PikachuTable = connector.PikachuTable = scene.Game.Table;
        // The manager's lifecycle runs in this order: Initialize, OnLoading, Load, OnLoaded.
        scene.Manager.Initialize();
        scene.Manager.OnLoading();
        // The progress callback is ignored, and the enumerator is drained in a tight loop, so
        // every loading step runs with no frame in between.
        var loading = scene.Manager.Load((message, progress) => { });
        while (loading.MoveNext()) { }
        scene.Manager.OnLoaded();
        return scene;
    }

    private static T Add<T>(GameObject gameObject) where T : Component, new()
    {
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The new object is parented under the given object's transform; its position inside that
    /// parent is left as set by the engine.
    /// </summary>
    private static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>A popup starts inactive, with a blank background, and gets its fields before it is shown.</summary>
    private static GameObject Popup(string name, GameObject parent)
    {
        var popup = new GameObject(name);
        // A popup stays inactive until something activates it, so Click, Tile and Screen skip it
        // until then.
        popup.SetActive(false);
        Add<UISprite>(popup).spriteName = "bg_popup";
        popup.transform.parent = parent.transform;
        return popup;
    }

    private static UISprite Line(string name, GameObject parent)
    {
        // The line gets the "line" sprite and a height of 10. Its width and transform are set
        // elsewhere, and Screen prints them.
        var line = Add<UISprite>(Child(name, parent));
        line.spriteName = "line";
        line.height = 10;
        return line;
    }

    private static GameObject LevelButton(int level, GameObject parent)
    {
        // Builds a level button: a UISprite and a UIButton on the root, plus Animal, LevelLabel
        // and a Lock child with the "icon_lock" sprite.
        var button = Child("Level" + level, parent);
        Add<UISprite>(button);
        Add<UIButton>(button);
        Add<UISprite>(Child("Animal", button));
        Add<UILabel>(Child("LevelLabel", button));
        Add<UISprite>(Child("Lock", button)).spriteName = "icon_lock";
        return button;
    }

    public void Frame()
    {
        // Advances the engine by one frame of FrameSeconds.
        Engine.Frame(FrameSeconds);
    }

    /// <summary>Frames for that long of game clock.</summary>
    public void Wait(double seconds)
    {
        // The frame count is rounded: 1 second gives 30 frames, 0.01 second gives 0.3, which
        // rounds to 0, so no frame runs. A negative wait also runs no frame.
        for (var frames = (int)Math.Round(seconds / FrameSeconds); frames > 0; --frames) Frame();
    }

    /// <summary>A button's click: the public method of that name on the active object of that name.</summary>
    public void Click(string objectName, string methodName, object value = null)
    {
        // Takes the first active object with that name. If two active objects share the name, the
        // order of Engine.Objects decides which one is used.
        var target = Engine.Objects.FirstOrDefault(o => o.name == objectName && o.activeInHierarchy);
        if (target == null) throw new ArgumentException("no object " + objectName + " is shown");
        // With no number given, value is null and the method is sent with a null argument.
        target.SendMessage(methodName, value);
    }

    /// <summary>A tap on the tile shown at that cell: its button calls ExecuteCheck.</summary>
    public void Tap(int row, int column)
    {
        var tile = Tile(row, column);
        // Throws ArgumentException, which Program catches and prints, when no active tile is at
        // that cell.
        if (tile == null) throw new ArgumentException("no tile at " + row + " " + column);
        tile.gameObject.SendMessage("ExecuteCheck");
    }

    public AnimalView Tile(int row, int column)
    {
        // Only active AnimalViews are searched, so an inactive tile is never found and counts as
        // an empty cell.
        return UnityEngine.Object.FindObjectsOfType<AnimalView>(false)
            .FirstOrDefault(view => view.Animal.Position.Row == row && view.Animal.Position.Column == column);
    }

    public void Unload()
    {
        // The manager unloads first, then PlayerPrefs are written to the saves folder.
        Manager.Unload();
        PlayerPrefs.Save();
    }
}
