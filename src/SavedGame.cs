/*
 * Snapshots a game's level index, timers, score, heart points and table animals as AnimalVO
 * entries for saving.
 */
using Object = UnityEngine.Object;

public class SavedGame
{
    public int LevelIndex;
    public int LeftTime;
    public int TotalTime;
    public int Score;
    public int HeartPoint;
    public AnimalVO[] Animals;

    public SavedGame()
    {
    }

    public SavedGame(PikachuGameViewModel game)
    {
        LevelIndex = game.LevelIndex;
        LeftTime = game.LeftTime;
        TotalTime = game.TotalTime;
        Score = game.Score;
        HeartPoint = game.HeatPoint;
        Animals = new AnimalVO[game.Table.Animals.Count];
        for (var i = 0; i < game.Table.Animals.Count; ++i)
        {
            Animals[i] = new AnimalVO(game.Table.Animals[i]);
        }
    }
    
    /// <summary>
    /// Restores only the game fields and leaves the game paused on the Paused popup; the table's
    /// Restore rebuilds the animals from Animals.
    /// </summary>
    public void Restore(PikachuGameViewModel game)
    {
        game.LevelIndex = LevelIndex;
        game.LeftTime = LeftTime;
        game.TotalTime = TotalTime;
        game.Score = Score;
        game.HeatPoint = HeartPoint;
        game.GameState = GameState.Playing;
        game.CurrentPopup = PopupState.Paused;
        game.IsPaused = true;
    }
}
