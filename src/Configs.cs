/// <summary>
/// The level table: 49 levels in seven groups of seven, as the level picker shows them. Each group
/// runs through the seven gravity types, and each group deals more kinds of animal in less time.
/// </summary>
public class Configs
{
    public static readonly Level[] LEVELS = CreateLevels();

    private static Level[] CreateLevels()
    {
        var levels = new Level[49];
        for (var i = 0; i < levels.Length; ++i)
        {
            var group = i / 7;
            // 9 x 16 tiles: an even count, so every tile has a partner, and an odd count of rows,
            // whose middle row gravity types 5 and 6 leave in place.
            levels[i] = new Level
            {
                TableSize = new VectorTable(9, 16),
                AnimalTypes = 24 + 2 * group,
                GravityType = i % 7,
                TotalTime = 480 - 30 * group
            };
        }
        return levels;
    }
}
