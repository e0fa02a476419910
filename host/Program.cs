// The start: loads the scene, then reads one command a line, runs it, lets a frame pass (or the
// frames of a wait) and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Count of AudioController.Log entries already printed; Screen prints only the entries after
    /// it, then moves it to the log's current count.
    /// </summary>
    private static int _SoundsPrinted;
    /// <summary>
    /// The same count for GoogleMobileAdsScript.Calls, so each ad call is printed once.
    /// </summary>
    private static int _AdsPrinted;

    public static void Main(string[] args)
    {
        // The saves folder is the first argument if given; otherwise it is "saves" under the
        // current directory.
        var scene = Scene.Load(args.Length > 0 ? args[0] : System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "saves"));
        Console.WriteLine("commands: <object> <method> [number] | tap <row> <column> | key Escape | wait <seconds> | show");
        // One frame runs before the first print, so the first screen shows the loaded scene after
        // its first update.
        scene.Frame();
        Console.Write(Screen(scene));
        string line;
        // The loop ends when the engine reports quitting or when input ends, since ReadLine then
        // returns null.
        while (!Engine.IsQuitting && (line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so repeated spaces add no empty words and a blank line is
            // skipped.
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // Only argument, missing-method and format errors are caught; their message is printed
            // and the screen is not reprinted. Any other exception ends Main.
            try
            {
                Run(scene, words);
            }
            catch (Exception exception) when (exception is ArgumentException || exception is MissingMethodException || exception is FormatException)
            {
                Console.WriteLine(exception.Message);
                continue;
            }
            Console.Write(Screen(scene));
        }
        // Runs only after the loop ends; it unloads the manager and then writes PlayerPrefs.
        scene.Unload();
    }

    /// <summary>
    /// Each action is followed by one frame so its effects appear in the next print. "wait" returns
    /// early because Wait runs its own frames, and "show" runs no frame at all.
    /// </summary>
    private static void Run(Scene scene, string[] words)
    {
        switch (words[0])
        {
            case "tap":
                scene.Tap(int.Parse(words[1]), int.Parse(words[2]));
                break;
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "wait":
                scene.Wait(double.Parse(words[1]));
                return;
            case "show":
                return;
            default:
                // Any other first word names an object and the second names a method. For example,
                // "X Y 2" sends Y with the int 2 to the active object named X.
                if (words.Length < 2) throw new ArgumentException("unknown command " + words[0]);
                // The cast to object lets the boxed int and null share one type in the
                // conditional.
                scene.Click(words[0], words[1], words.Length > 2 ? (object)int.Parse(words[2]) : null);
                break;
        }
        scene.Frame();
    }

    /// <summary>
    /// Every shown object with a widget, a line each; the board as a grid of sprite names ("*" marks
    /// the checked tile); the path's lines; the sounds and ad calls since the last print.
    /// </summary>
    private static string Screen(Scene scene)
    {
        var text = new StringBuilder("----\n");
        var tiles = UnityEngine.Object.FindObjectsOfType<AnimalView>(false);
        var connector = UnityEngine.Object.FindObjectsOfType<ConnectorView>(false).First();
        var lines = new[] { connector.Line1, connector.Line2, connector.Line3 };
        // Tiles, their two images and the path lines are left out of the per-object list, because
        // the grid and the line section below show them.
        var skipped = new HashSet<GameObject>(lines.Select(l => l.gameObject).Concat(tiles.SelectMany(t => new[] { t.gameObject, t.AnimalImage.gameObject, t.BackroundImage.gameObject })));
        // An object is listed only if it is active and no transform from it up to the root has a
        // zero x scale.
        foreach (var gameObject in Engine.Objects.Where(o => o.activeInHierarchy && !skipped.Contains(o) && Shown(o.transform)))
        {
            var widgets = Widgets(gameObject);
            // Objects with none of the four widgets give an empty string and are not printed.
            if (widgets.Length > 0) text.AppendLine(Path(gameObject.transform) + ": " + widgets);
        }
        if (tiles.Length > 0)
        {
            // Size.Row and Size.Column of the first tile's table set the grid; every tile is
            // assumed to belong to that one table.
            var size = tiles[0].Animal.ParentPikachuTable.Size;
            // The header numbers columns from 1 in 4-character cells, after 5 spaces that match a
            // 3-wide row number plus two spaces.
            text.AppendLine("     " + string.Concat(Enumerable.Range(1, size.Column).Select(c => c.ToString().PadRight(4))));
            // Rows are printed from the highest down, so row 1 is the bottom line.
            for (var row = size.Row; row >= 1; --row)
            {
                text.Append(row.ToString().PadLeft(3) + "  ");
                for (var column = 1; column <= size.Column; ++column)
                {
                    var tile = scene.Tile(row, column);
                    // A cell with no active tile prints ".". A sprite name longer than 3
                    // characters fills or overruns the 4-wide cell and shifts the columns after
                    // it.
                    var cell = tile == null ? "." : tile.AnimalImage.spriteName + (tile.MyButton.normalSprite == "bg_animal_active" ? "*" : "");
                    text.Append(cell.PadRight(4));
                }
                text.AppendLine();
            }
        }
        foreach (var line in lines.Where(l => l.gameObject.activeInHierarchy))
        {
            var rotation = line.transform.localRotation;
            // For a rotation about z only, z = sin(θ/2) and w = cos(θ/2), so 2·atan2(z, w) is θ.
            // The negation flips the sign: a 90° counterclockwise turn gives z = w ≈ 0.707 and
            // prints -90.
            var angle = Math.Round(2 * Math.Atan2(-rotation.z, rotation.w) * 180 / Math.PI);
            text.AppendLine(line.gameObject.name + ": at (" + line.transform.localPosition.x + ", " + line.transform.localPosition.y + "), angle " + angle + ", width " + line.width);
        }
        // Skip drops the entries already printed, so only sounds logged since the last screen are
        // shown.
        var sounds = AudioController.Log.Skip(_SoundsPrinted).ToArray();
        _SoundsPrinted = AudioController.Log.Count;
        if (sounds.Length > 0) text.AppendLine("sounds: " + string.Join(", ", sounds));
        var ads = GoogleMobileAdsScript.Calls.Skip(_AdsPrinted).ToArray();
        _AdsPrinted = GoogleMobileAdsScript.Calls.Count;
        if (ads.Length > 0) text.AppendLine("ads: " + string.Join(", ", ads));
        return text.ToString();
    }

    /// <summary>
    /// A null transform means the root was passed, so the recursion returns true. Any zero x scale
    /// on the way up returns false.
    /// </summary>
    private static bool Shown(Transform transform)
    {
        return transform == null || (transform.localScale.x != 0 && Shown(transform.parent));
    }

    /// <summary>
    /// Names are joined from the root down with "/", for example "Hud/ButtonSound/SoundSprite".
    /// </summary>
    private static string Path(Transform transform)
    {
        return transform.parent == null ? transform.gameObject.name : Path(transform.parent) + "/" + transform.gameObject.name;
    }

    /// <summary>
    /// Parts are listed in a fixed order: label, sprite, button, slider. The slider value is
    /// printed with two decimals, so 0.5 prints as 0.50.
    /// </summary>
    private static string Widgets(GameObject gameObject)
    {
        var parts = new List<string>();
        var label = gameObject.GetComponent<UILabel>();
        if (label != null) parts.Add("label \"" + label.text + "\"");
        var sprite = gameObject.GetComponent<UISprite>();
        if (sprite != null) parts.Add("sprite " + sprite.spriteName);
        var button = gameObject.GetComponent<UIButton>();
        if (button != null) parts.Add("button " + button.normalSprite + (button.isEnabled ? "" : " (disabled)"));
        var slider = gameObject.GetComponent<UISlider>();
        if (slider != null) parts.Add("slider " + slider.value.ToString("0.00"));
        return string.Join(", ", parts);
    }
}
