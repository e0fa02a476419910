using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, in a fresh save folder, and acts as the player.</summary>
public static class Play
{
    public static string NewFolder()
    {
        return Path.Combine(Path.GetTempPath(), "pikachu-tests", Guid.NewGuid().ToString());
    }

    /// <summary>Preferences written before the start, as an earlier run would have left them.</summary>
    public static string FolderWithPrefs(params (string key, int value)[] prefs)
    {
        var folder = NewFolder();
        Engine.Clear();
        Application.persistentDataPath = folder;
        foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
        PlayerPrefs.Save();
        return folder;
    }

    public static Scene Start(string folder = null)
    {
        var scene = Scene.Load(folder ?? NewFolder());
        scene.Frame();
        return scene;
    }

    public static Scene StartLevel(int level)
    {
        var scene = Start();
        scene.Click("Popups", "OnClickedPlay");
        scene.Click("PickLevelPopup", "StartFromLevel" + level);
        scene.Frame();
        return scene;
    }

    /// <summary>
    /// A board of one's own: saved as a quit game is, then started (restored paused) and resumed.
    /// Tiles are "row,column,type" separated by spaces.
    /// </summary>
    public static Scene Restored(int levelIndex, string tiles, int leftTime = 100, int score = 0, int hearts = 3, string folder = null)
    {
        folder = folder ?? NewFolder();
        Engine.Clear();
        Application.persistentDataPath = folder;
        var saved = new SavedGame
        {
            LevelIndex = levelIndex, LeftTime = leftTime, TotalTime = 100, Score = score, HeartPoint = hearts,
            Animals = tiles.Split(' ').Select(tile => tile.Split(',').Select(int.Parse).ToArray())
                .Select(t => new AnimalVO { Active = true, Position = new VectorTable(t[0], t[1]), Type = t[2] }).ToArray()
        };
        ES2.Save(saved, MainSceneManager.SavedGameKey);
        var scene = Start(folder);
        scene.Click("Popups", "ExecuteResume");
        scene.Frame();
        return scene;
    }

    public static GameObject Shown(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public static string Label(string name)
    {
        return Shown(name).GetComponent<UILabel>().text;
    }

    public static GameObject Object(string path)
    {
        var names = path.Split('/');
        var transform = Engine.Objects.First(o => o.name == names[0] && o.transform.parent == null).transform;
        foreach (var name in names.Skip(1)) transform = transform.Find(name);
        return transform.gameObject;
    }

    /// <summary>A pair that matches, found through the table's Suggest command.</summary>
    public static VectorTable[] SuggestedPair(Scene scene)
    {
        scene.Game.Table.Suggest.Execute();
        var positions = scene.Game.Table.MatchedWay.Positions;
        return new[] { positions[0], positions[positions.Count - 1] };
    }

    public static void Tap(Scene scene, VectorTable cell)
    {
        scene.Tap(cell.Row, cell.Column);
        scene.Frame();
    }

    public static string TileType(Scene scene, int row, int column)
    {
        var tile = scene.Tile(row, column);
        return tile == null ? "." : tile.AnimalImage.spriteName;
    }

    public static bool IsChecked(Scene scene, VectorTable cell)
    {
        return scene.Tile(cell.Row, cell.Column).MyButton.normalSprite == "bg_animal_active";
    }

    public static int Count(string call)
    {
        return GoogleMobileAdsScript.Calls.Count(c => c == call);
    }
}
