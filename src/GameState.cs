/// <summary>
/// Unitlized before the first game, Idle between games, Playing while a level runs.
/// </summary>
public enum GameState
{
    Unitlized,
    Idle,
    Playing
}
