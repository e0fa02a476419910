/// <summary>
/// 游戏主界面
/// </summary>
[DiagramInfo("Pikachu")]
public class PikachuGameViewModelBase : ViewModel
{
    /// <summary>
    /// There is one field per game-screen value, and each is built in Bind with that value's name
    /// as a string. The fields stay null until Bind has run.
    /// </summary>
    public P<int> _LevelIndexProperty;
    public P<GameState> _GameStateProperty;
    public P<int> _LeftTimeProperty;
    public P<int> _TotalTimeProperty;
    public P<PikachuTableViewModel> _TableProperty;
    public P<int> _ScoreProperty;
    public P<int> _HeatPointProperty;
    public P<PopupState> _CurrentPopupProperty;
    /// <summary>
    /// LevelBonus has no serialized counterpart in PikachuGameViewBase, so InitializeViewModel
    /// there never sets it.
    /// </summary>
    public P<LevelBonus> _LevelBonusProperty;
    public P<bool> _SoundOnProperty;
    public P<bool> _IsPausedProperty;
    public P<int> _BestScoreProperty;
    public P<int> _BestLevelIndexProperty;
    public P<int> _FinalScoreProperty;
    public P<int> _FinalLevelProperty;
    /// <summary>
    /// Passes the controller and the initialize flag straight to the ViewModel base constructor;
    /// the flag defaults to true.
    /// </summary>
    public PikachuGameViewModelBase(PikachuGameControllerBase controller, bool initialize = true) : base(controller, initialize)
    {
    }

    /// <summary>
    /// This parameterless constructor has no body and leaves setup to the ViewModel base.
    /// </summary>
    public PikachuGameViewModelBase()
    {
    }
    public override void Bind()
    {
        base.Bind();
        // The string names match the properties set in PikachuGameViewBase.InitializeViewModel,
        // for example "LevelIndex" for casted.LevelIndex. The compiler would not catch a misspelt
        // name here.
        _LevelIndexProperty = new P<int>(this, "LevelIndex");
        _GameStateProperty = new P<GameState>(this, "GameState");
        _LeftTimeProperty = new P<int>(this, "LeftTime");
        _TotalTimeProperty = new P<int>(this, "TotalTime");
        _TableProperty = new P<PikachuTableViewModel>(this, "Table");
        _ScoreProperty = new P<int>(this, "Score");
        _HeatPointProperty = new P<int>(this, "HeatPoint");
        _CurrentPopupProperty = new P<PopupState>(this, "CurrentPopup");
        _LevelBonusProperty = new P<LevelBonus>(this, "LevelBonus");
        _SoundOnProperty = new P<bool>(this, "SoundOn");
        _IsPausedProperty = new P<bool>(this, "IsPaused");
        _BestScoreProperty = new P<int>(this, "BestScore");
        _BestLevelIndexProperty = new P<int>(this, "BestLevelIndex");
        _FinalScoreProperty = new P<int>(this, "FinalScore");
        _FinalLevelProperty = new P<int>(this, "FinalLevel");
    }
    /// <summary>
    /// These are the command fields for the thirteen actions that PikachuGameViewBase forwards.
    /// NewGameFrom takes an int and OpenPopup takes a PopupState; the rest take only the sender.
    /// </summary>
    protected CommandWithSender<PikachuGameViewModel> _NewGame;
    protected CommandWithSenderAndArgument<PikachuGameViewModel, int> _NewGameFrom;
    protected CommandWithSender<PikachuGameViewModel> _Quit;
    protected CommandWithSenderAndArgument<PikachuGameViewModel, PopupState> _OpenPopup;
    protected CommandWithSender<PikachuGameViewModel> _PassedLevel;
    protected CommandWithSender<PikachuGameViewModel> _NextLevel;
    protected CommandWithSender<PikachuGameViewModel> _GameOver;
    protected CommandWithSender<PikachuGameViewModel> _UseSuggest;
    protected CommandWithSender<PikachuGameViewModel> _UseShuffle;
    protected CommandWithSender<PikachuGameViewModel> _UseMoreTime;
    protected CommandWithSender<PikachuGameViewModel> _ToggleSound;
    protected CommandWithSender<PikachuGameViewModel> _Paused;
    protected CommandWithSender<PikachuGameViewModel> _Resume;
}
