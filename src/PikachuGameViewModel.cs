public partial class PikachuGameViewModel : PikachuGameViewModelBase
{

    /// <summary>
    /// Passes the controller and the initialize flag to the base constructor.
    /// </summary>
    public PikachuGameViewModel(PikachuGameControllerBase controller, bool initialize = true) : base(controller, initialize)
    {
    }

    public PikachuGameViewModel()
    {
    }

    /// <summary>
    /// Each XProperty accessor in this class returns the inherited P&lt;&gt; holder so bindings can
    /// observe it. The plain accessor that follows reads and writes that holder's Value, so the two
    /// stay the same value.
    /// </summary>
    public virtual P<int> LevelIndexProperty
    {
        get { return this._LevelIndexProperty; }
    }
    
    public virtual int LevelIndex
    {
        get { return this._LevelIndexProperty.Value; }
        set { this._LevelIndexProperty.Value = value; }
    }

    public virtual P<GameState> GameStateProperty
    {
        get { return this._GameStateProperty; }
    }
    
    public virtual GameState GameState
    {
        get { return this._GameStateProperty.Value; }
        set { this._GameStateProperty.Value = value; }
    }

    public virtual P<int> LeftTimeProperty
    {
        get { return this._LeftTimeProperty; }
    }
    
    public virtual int LeftTime
    {
        get { return this._LeftTimeProperty.Value; }
        set { this._LeftTimeProperty.Value = value; }
    }

    public virtual P<int> TotalTimeProperty
    {
        get { return this._TotalTimeProperty; }
    }
    
    public virtual int TotalTime
    {
        get { return this._TotalTimeProperty.Value; }
        set { this._TotalTimeProperty.Value = value; }
    }

    public virtual P<PikachuTableViewModel> TableProperty
    {
        get { return this._TableProperty; }
    }
    
    /// <summary>
    /// Assigning a non-null table also sets that table's ParentPikachuGame to this view model, so
    /// the link exists in both directions. Assigning null clears only this side and leaves the old
    /// table's back-reference as it was. Writing TableProperty.Value directly skips the back-link
    /// entirely.
    /// </summary>
    public virtual PikachuTableViewModel Table
    {
        get { return this._TableProperty.Value; }
        set { 
            this._TableProperty.Value = value;
            if (value != null)
                {
                    value.ParentPikachuGame = this;
                }
            }
    }

    public virtual P<int> ScoreProperty
    {
        get { return this._ScoreProperty; }
    }
    
    public virtual int Score
    {
        get { return this._ScoreProperty.Value; }
        set { this._ScoreProperty.Value = value; }
    }

    public virtual P<int> HeatPointProperty
    {
        get { return this._HeatPointProperty; }
    }
    
    public virtual int HeatPoint
    {
        get { return this._HeatPointProperty.Value; }
        set { this._HeatPointProperty.Value = value; }
    }

    public virtual P<PopupState> CurrentPopupProperty
    {
        get { return this._CurrentPopupProperty; }
    }
    
    public virtual PopupState CurrentPopup
    {
        get { return this._CurrentPopupProperty.Value; }
        set { this._CurrentPopupProperty.Value = value; }
    }

    /// <summary>
    /// LevelBonus is listed in FillProperties but is neither written nor read. After
    /// deserialization it keeps its prior value.
    /// </summary>
    public virtual P<LevelBonus> LevelBonusProperty
    {
        get { return this._LevelBonusProperty; }
    }
    
    public virtual LevelBonus LevelBonus
    {
        get { return this._LevelBonusProperty.Value; }
        set { this._LevelBonusProperty.Value = value; }
    }

    public virtual P<bool> SoundOnProperty
    {
        get { return this._SoundOnProperty; }
    }
    
    public virtual bool SoundOn
    {
        get { return this._SoundOnProperty.Value; }
        set { this._SoundOnProperty.Value = value; }
    }

    public virtual P<bool> IsPausedProperty
    {
        get { return this._IsPausedProperty; }
    }
    
    public virtual bool IsPaused
    {
        get { return this._IsPausedProperty.Value; }
        set { this._IsPausedProperty.Value = value; }
    }

    public virtual P<int> BestScoreProperty
    {
        get { return this._BestScoreProperty; }
    }
    
    public virtual int BestScore
    {
        get { return this._BestScoreProperty.Value; }
        set { this._BestScoreProperty.Value = value; }
    }

    public virtual P<int> BestLevelIndexProperty
    {
        get { return this._BestLevelIndexProperty; }
    }
    
    public virtual int BestLevelIndex
    {
        get { return this._BestLevelIndexProperty.Value; }
        set { this._BestLevelIndexProperty.Value = value; }
    }

    public virtual P<int> FinalScoreProperty
    {
        get { return this._FinalScoreProperty; }
    }
    
    public virtual int FinalScore
    {
        get { return this._FinalScoreProperty.Value; }
        set { this._FinalScoreProperty.Value = value; }
    }

    public virtual P<int> FinalLevelProperty
    {
        get { return this._FinalLevelProperty; }
    }
    
    public virtual int FinalLevel
    {
        get { return this._FinalLevelProperty.Value; }
        set { this._FinalLevelProperty.Value = value; }
    }
    /// <summary>
    /// This and the other command properties are filled in by WireCommands. Their setters let a
    /// caller replace a command object after wiring.
    /// </summary>
    public virtual CommandWithSender<PikachuGameViewModel> NewGame
    {
        get { return this._NewGame; }
        set { this._NewGame = value; }
    }

    /// <summary>
    /// Unlike most commands, this one carries an int argument through to the controller's
    /// NewGameFrom. FillCommands reports its ParameterType as int to match.
    /// </summary>
    public virtual CommandWithSenderAndArgument<PikachuGameViewModel, int> NewGameFrom
    {
        get { return this._NewGameFrom; }
        set { this._NewGameFrom = value; }
    }

    public virtual CommandWithSender<PikachuGameViewModel> Quit
    {
        get { return this._Quit; }
        set { this._Quit = value; }
    }

    /// <summary>
    /// Carries a PopupState argument to the controller's OpenPopup. FillCommands reports its
    /// ParameterType as PopupState.
    /// </summary>
    public virtual CommandWithSenderAndArgument<PikachuGameViewModel, PopupState> OpenPopup
    {
        get { return this._OpenPopup; }
        set { this._OpenPopup = value; }
    }

    public virtual CommandWithSender<PikachuGameViewModel> PassedLevel
    {
        get { return this._PassedLevel; }
        set { this._PassedLevel = value; }
    }

    public virtual CommandWithSender<PikachuGameViewModel> NextLevel
    {
        get { return this._NextLevel; }
        set { this._NextLevel = value; }
    }

    public virtual CommandWithSender<PikachuGameViewModel> GameOver
    {
        get { return this._GameOver; }
        set { this._GameOver = value; }
    }

    public virtual CommandWithSender<PikachuGameViewModel> UseSuggest
    {
        get { return this._UseSuggest; }
        set { this._UseSuggest = value; }
    }

    public virtual CommandWithSender<PikachuGameViewModel> UseShuffle
    {
        get { return this._UseShuffle; }
        set { this._UseShuffle = value; }
    }

    public virtual CommandWithSender<PikachuGameViewModel> UseMoreTime
    {
        get { return this._UseMoreTime; }
        set { this._UseMoreTime = value; }
    }

    public virtual CommandWithSender<PikachuGameViewModel> ToggleSound
    {
        get { return this._ToggleSound; }
        set { this._ToggleSound = value; }
    }

    public virtual CommandWithSender<PikachuGameViewModel> Paused
    {
        get { return this._Paused; }
        set { this._Paused = value; }
    }

    public virtual CommandWithSender<PikachuGameViewModel> Resume
    {
        get { return this._Resume; }
        set { this._Resume = value; }
    }

    /// <summary>
    /// The controller must be a PikachuGameControllerBase. Otherwise the as-cast yields null and
    /// the first method-group access throws NullReferenceException. All thirteen commands bind this
    /// view model as sender. NewGameFrom and OpenPopup also take a typed argument.
    /// </summary>
    protected override void WireCommands(Controller controller)
    {
        var pikachuGameController = controller as PikachuGameControllerBase;
        NewGame = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.NewGame);
        NewGameFrom = new CommandWithSenderAndArgument<PikachuGameViewModel, int>(this, pikachuGameController.NewGameFrom);
        Quit = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.Quit);
        OpenPopup = new CommandWithSenderAndArgument<PikachuGameViewModel, PopupState>(this, pikachuGameController.OpenPopup);
        PassedLevel = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.PassedLevel);
        NextLevel = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.NextLevel);
        GameOver = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.GameOver);
        UseSuggest = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.UseSuggest);
        UseShuffle = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.UseShuffle);
        UseMoreTime = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.UseMoreTime);
        ToggleSound = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.ToggleSound);
        Paused = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.Paused);
        Resume = new CommandWithSender<PikachuGameViewModel>(this, pikachuGameController.Resume);
    }

    /// <summary>
    /// Writes the base fields first, then each value under a key equal to its property name.
    /// GameState and CurrentPopup are cast to int. LevelBonus is not written.
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
            stream.SerializeInt("LevelIndex", this.LevelIndex);
            stream.SerializeInt("GameState", (int)this.GameState);
            stream.SerializeInt("LeftTime", this.LeftTime);
            stream.SerializeInt("TotalTime", this.TotalTime);
        // The table is nested only in a deep serialization. For example, with DeepSerialize false
        // the stream holds LevelIndex, GameState, LeftTime and TotalTime followed directly by
        // Score, and Read skips the Table key in the same way. Both sides must therefore see the
        // same DeepSerialize value.
        if (stream.DeepSerialize)
        {
            stream.SerializeObject("Table", this.Table);
        }
            stream.SerializeInt("Score", this.Score);
            stream.SerializeInt("HeatPoint", this.HeatPoint);
            stream.SerializeInt("CurrentPopup", (int)this.CurrentPopup);
            stream.SerializeBool("SoundOn", this.SoundOn);
            stream.SerializeBool("IsPaused", this.IsPaused);
            stream.SerializeInt("BestScore", this.BestScore);
            stream.SerializeInt("BestLevelIndex", this.BestLevelIndex);
            stream.SerializeInt("FinalScore", this.FinalScore);
            stream.SerializeInt("FinalLevel", this.FinalLevel);
    }

    /// <summary>
    /// Reads the same keys in the same order Write produced them, assigning each through its public
    /// setter.
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        this.LevelIndex = stream.DeserializeInt("LevelIndex");
        // The stored int is cast straight back to GameState with no range check. The same applies
        // to CurrentPopup below.
        this.GameState = (GameState)stream.DeserializeInt("GameState");
        this.LeftTime = stream.DeserializeInt("LeftTime");
        this.TotalTime = stream.DeserializeInt("TotalTime");
        // Mirrors the check in Write. When DeepSerialize is false, Table keeps its current value
        // and its back-reference is unchanged.
        if (stream.DeepSerialize)
        {
            // Going through the Table setter rather than the holder sets the loaded table's
            // ParentPikachuGame to this view model, as long as the deserialized table is not null.
            this.Table = stream.DeserializeObject<PikachuTableViewModel>("Table");
        }
        this.Score = stream.DeserializeInt("Score");
        this.HeatPoint = stream.DeserializeInt("HeatPoint");
        this.CurrentPopup = (PopupState)stream.DeserializeInt("CurrentPopup");
        this.SoundOn = stream.DeserializeBool("SoundOn");
        this.IsPaused = stream.DeserializeBool("IsPaused");
        this.BestScore = stream.DeserializeInt("BestScore");
        this.BestLevelIndex = stream.DeserializeInt("BestLevelIndex");
        this.FinalScore = stream.DeserializeInt("FinalScore");
        this.FinalLevel = stream.DeserializeInt("FinalLevel");
    }

    /// <summary>
    /// Adds nothing to the base teardown. Table and the back-reference it holds are left in place.
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
    }

    /// <summary>
    /// Table is the only view-model-typed property and the only entry with the first flag set. The
    /// third flag is set for GameState and CurrentPopup, the two values serialized through an int
    /// cast. LevelBonus is listed even though Write skips it.
    /// </summary>
    protected override void FillProperties(global::System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_LevelIndexProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_GameStateProperty, false , false , true , false));
        list.Add(new ViewModelPropertyInfo(_LeftTimeProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_TotalTimeProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_TableProperty, true , false , false , false));
        list.Add(new ViewModelPropertyInfo(_ScoreProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_HeatPointProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_CurrentPopupProperty, false , false , true , false));
        list.Add(new ViewModelPropertyInfo(_LevelBonusProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_SoundOnProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_IsPausedProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_BestScoreProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_BestLevelIndexProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_FinalScoreProperty, false , false , false , false));
        list.Add(new ViewModelPropertyInfo(_FinalLevelProperty, false , false , false , false));
    }

    /// <summary>
    /// Registers every command under its property name. ParameterType is void for the argument-less
    /// CommandWithSender entries, and int or PopupState for the two commands that take an argument,
    /// matching their generic type in WireCommands.
    /// </summary>
    protected override void FillCommands(global::System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("NewGame", this.NewGame) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("NewGameFrom", this.NewGameFrom) { ParameterType = typeof(int)  });
        list.Add(new ViewModelCommandInfo("Quit", this.Quit) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("OpenPopup", this.OpenPopup) { ParameterType = typeof(PopupState)  });
        list.Add(new ViewModelCommandInfo("PassedLevel", this.PassedLevel) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("NextLevel", this.NextLevel) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("GameOver", this.GameOver) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("UseSuggest", this.UseSuggest) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("UseShuffle", this.UseShuffle) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("UseMoreTime", this.UseMoreTime) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("ToggleSound", this.ToggleSound) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("Paused", this.Paused) { ParameterType = typeof(void)  });
        list.Add(new ViewModelCommandInfo("Resume", this.Resume) { ParameterType = typeof(void)  });
    }
}
