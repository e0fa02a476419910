/*
 * Checks the board rules through played scenes: which tapped pairs join and how many points their
 * path has, which lines are drawn, how each gravity type moves tiles after a removal, how a level
 * is dealt, and the shuffle when no pair remains. Boards are written as row,column,type strings
 * and restored through Play.Restored, so each case holds only the tiles it needs.
 */
using System.Linq;
using Xunit;

/// <summary>The rules the jobs rest on: the path search, the gravities, the deal and the shuffle.</summary>
public class RuleTests
{
    /// <summary>Taps the tiles at "row,column" a then b; the path's point count, or 0 when refused.</summary>
    [Theory]
    [InlineData("straight", "5,5,0 5,8,0", "5,5", "5,8", 2)]
    [InlineData("one turn", "5,5,0 7,8,0", "5,5", "7,8", 3)]
    [InlineData("two turns", "5,5,0 7,8,0 5,8,1 7,5,2", "5,5", "7,8", 4)]
    [InlineData("round the outside", "1,2,0 1,5,0 1,3,1 2,2,2", "1,2", "1,5", 4)]
    [InlineData("blocked by tiles", "5,5,0 5,8,0 4,5,1 6,5,2 5,4,3 5,6,4", "5,5", "5,8", 0)]
    [InlineData("three turns", "5,5,0 3,8,0 5,4,1 5,6,2 4,5,3 4,8,4 2,8,5 3,9,6", "5,5", "3,8", 0)]
    [InlineData("another type", "5,5,0 5,8,1", "5,5", "5,8", 0)]
    public void PathJoinsEqualTilesWithAtMostTwoTurns(string name, string tiles, string first, string second, int points)
    {
        // A path has 2 points when straight, 3 with one turn and 4 with two. With three turns,
        // walls on every side or two types, no way is kept and both tiles end unchecked. Row 0
        // holds no tiles, and only the outside case may pass through it.
        var scene = Play.Restored(0, tiles);
        var a = first.Split(',').Select(int.Parse).ToArray();
        var b = second.Split(',').Select(int.Parse).ToArray();
        scene.Tap(a[0], a[1]);
        scene.Tap(b[0], b[1]);

        var way = scene.Game.Table.MatchedWay;
        Assert.Equal(points, way == null ? 0 : way.Positions.Count);
        Assert.Equal(name == "round the outside", way != null && way.Positions.Any(p => p.Row == 0));
        if (points == 0)
        {
            Assert.False(Play.IsChecked(scene, new VectorTable(a[0], a[1])));
            Assert.False(Play.IsChecked(scene, new VectorTable(b[0], b[1])));
        }
    }

    [Fact]
    public void PathLinesShowOnlyTheLastPath()
    {
        var scene = Play.Restored(0, "5,5,0 7,8,0 5,8,1 7,5,2 9,1,3 9,2,3");
        // Here suggest yields a two-turn path with three lines; the later straight match must show
        // Line1 alone.
        Play.SuggestedPair(scene);
        scene.Frame();
        Assert.NotNull(Play.Shown("Line3"));

        scene.Tap(9, 1);
        scene.Tap(9, 2);
        scene.Frame();
        Assert.NotNull(Play.Shown("Line1"));
        Assert.Null(Play.Shown("Line2"));
        Assert.Null(Play.Shown("Line3"));
    }

    /// <summary>
    /// Level i has gravity type i for the first seven, here with the given rows. The pair "0" is
    /// removed; the tiles "1" and "2" move from a cell to another ("from>to"); the pair "3" keeps a
    /// match on the board.
    /// </summary>
    [Theory]
    [InlineData(0, "1,1,0 1,2,0 2,1,1", "2,1>2,1")]
    [InlineData(1, "1,1,0 1,2,0 2,1,1 3,1,2", "2,1>1,1 3,1>2,1")]
    [InlineData(2, "9,1,0 9,2,0 8,1,1 7,1,2", "8,1>9,1 7,1>8,1")]
    [InlineData(3, "1,1,0 2,1,0 1,2,1 1,3,2", "1,2>1,1 1,3>1,2")]
    [InlineData(4, "1,16,0 2,16,0 1,15,1 1,14,2", "1,15>1,16 1,14>1,15")]
    [InlineData(5, "4,1,0 6,1,0 3,1,1 7,1,2", "3,1>4,1 7,1>6,1")]
    [InlineData(5, "5,1,0 5,2,0 4,1,1 3,1,2", "4,1>5,1 3,1>4,1", 8)]
    [InlineData(6, "1,1,0 9,1,0 2,1,1 8,1,2", "2,1>1,1 8,1>9,1")]
    public void GravityMovesTheTilesThatARemovalFrees(int gravityType, string tiles, string moves, int rows = 9)
    {
        // The size is swapped only while the board is restored and is put back at once, so other
        // tests see the configured size.
        var size = Configs.LEVELS[gravityType].TableSize;
        Configs.LEVELS[gravityType].TableSize = new VectorTable(rows, 16);
        var scene = Play.Restored(gravityType, tiles + " 5,8,3 5,9,3");
        Configs.LEVELS[gravityType].TableSize = size;
        var removed = scene.Game.Table.Animals.Where(a => a.Type == 0).Select(a => a.Position).ToArray();
        scene.Tap(removed[0].Row, removed[0].Column);
        scene.Tap(removed[1].Row, removed[1].Column);
        scene.Wait(0.4);

        // The destination's sprite is compared with the type written for the source cell. For
        // gravity 1, removing 1,1 and 1,2 moves 2,1 to 1,1 and 3,1 to 2,1; gravity 5 closes toward
        // row 5 from both sides.
        foreach (var move in moves.Split(' ').Select(m => m.Split('>').Select(c => c.Split(',').Select(int.Parse).ToArray()).ToArray()))
        {
            var type = tiles.Split(' ').First(t => t.StartsWith(move[0][0] + "," + move[0][1] + ",")).Split(',')[2];
            Assert.Equal(type, Play.TileType(scene, move[1][0], move[1][1]));
        }
        // Two tiles go and two were added, so the count equals the tiles listed.
        Assert.Equal(tiles.Split(' ').Length, scene.Game.Table.Animals.Count);
    }

    [Fact]
    public void DealtBoardHoldsEveryTypeEvenlyAndAPair()
    {
        // Level 8 in the picker uses LEVELS[7]; every configured type must appear an even number
        // of times among the 144 tiles.
        var scene = Play.StartLevel(8);
        var types = scene.Game.Table.Animals.GroupBy(a => a.Type).ToArray();

        Assert.Equal(144, scene.Game.Table.Animals.Count);
        Assert.Equal(Configs.LEVELS[7].AnimalTypes, types.Length);
        Assert.All(types, type => Assert.Equal(0, type.Count() % 2));
        Assert.NotNull(Play.SuggestedPair(scene));
    }

    [Fact]
    public void NoPairLeftShufflesTheOccupiedCells()
    {
        // The type-1 tile at 5,5 is walled in, so after the pair goes no match remains. The
        // shuffle then costs a heart (3 to 2), keeps the same occupied cells and leaves a pair.
        var scene = Play.Restored(0, "1,1,0 1,2,0 5,5,1 4,5,2 6,5,3 5,4,4 5,6,5 5,10,1");
        var cells = scene.Game.Table.Animals.Where(a => a.Type != 0).Select(a => a.Position.Row * 100 + a.Position.Column).OrderBy(c => c).ToArray();
        scene.Tap(1, 1);
        scene.Tap(1, 2);
        scene.Wait(0.2);

        Assert.Contains("play No more match", AudioController.Log);
        Assert.Equal(2, scene.Game.HeatPoint);
        Assert.Equal(cells, scene.Game.Table.Animals.Select(a => a.Position.Row * 100 + a.Position.Column).OrderBy(c => c).ToArray());
        Assert.NotNull(Play.SuggestedPair(scene));
    }
}
