/// <summary>
/// The popup PopupsManagerView shows; None shows the board alone.
/// </summary>
public enum PopupState
{
    None,
    Welcome,
    PickLevel,
    Paused,
    LevelUp,
    GameOver,
    HighScores,
    ConfirmQuit,
    ConfirmShuffle,
    ConfirmSuggest,
    ConfirmMoreTime
}
