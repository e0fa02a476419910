/*
 * Abstract Unity view for the main game screen. It keeps fourteen hidden serialized fields of
 * starting state and builds its PikachuGameViewModel through a PikachuGameController resolved from
 * GameManager.Container. InitializeViewModel copies those fields onto the model. Each Execute
 * method hands one model command to ExecuteCommand, along with its argument where the command
 * takes one.
 */
using System;
using UnityEngine;

/// <summary>
/// 游戏主界面
/// </summary>
[DiagramInfo("Pikachu")]
public abstract class PikachuGameViewBase : ViewBase {
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public int _LevelIndex;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public GameState _GameState;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public int _LeftTime;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public int _TotalTime;
	/// <summary>
	/// This field holds a view, not a model, so InitializeViewModel reads the table model out of
	/// it.
	/// </summary>
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public ViewBase _Table;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public int _Score;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public int _HeatPoint;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public PopupState _CurrentPopup;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public bool _SoundOn;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public bool _IsPaused;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public int _BestScore;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public int _BestLevelIndex;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public int _FinalScore;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public int _FinalLevel;
	protected PikachuGameViewBase() : base() {}
	/// <summary>
	/// Overrides the inherited default identifier with a constant, which AnimalViewBase and
	/// PikachuTableViewBase do not do.
	/// </summary>
	public override string DefaultIdentifier { get { return "PikachuGame"; } }
	public override System.Type ViewModelType { get { return typeof(PikachuGameViewModel); } }
	public PikachuGameViewModel PikachuGame { get { return (PikachuGameViewModel) ViewModelObject; } set { ViewModelObject = value; } }
	public override ViewModel CreateModel() {
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
	protected override void InitializeViewModel(ViewModel viewModel) {
		// The cast throws InvalidCastException if viewModel is a non-null object of another type.
		var casted = (PikachuGameViewModel) viewModel;
		casted.LevelIndex = _LevelIndex;
		casted.GameState = _GameState;
		casted.LeftTime = _LeftTime;
		casted.TotalTime = _TotalTime;
		// If no table view is assigned, Table becomes null. If a view is assigned but its
		// ViewModelObject is null or not a PikachuTableViewModel, the as-cast also yields null
		// rather than throwing.
		casted.Table = _Table == null ? null : _Table.ViewModelObject as PikachuTableViewModel;
		casted.Score = _Score;
		casted.HeatPoint = _HeatPoint;
		casted.CurrentPopup = _CurrentPopup;
		casted.SoundOn = _SoundOn;
		casted.IsPaused = _IsPaused;
		casted.BestScore = _BestScore;
		casted.BestLevelIndex = _BestLevelIndex;
		casted.FinalScore = _FinalScore;
		casted.FinalLevel = _FinalLevel;
	}
	public virtual void ExecuteNewGame() {
		ExecuteCommand(PikachuGame.NewGame);
	}
	public virtual void ExecuteNewGameFrom(int arg) {
		// The int goes through unchanged as the NewGameFrom argument, and no range check is made
		// here.
		ExecuteCommand(PikachuGame.NewGameFrom, arg);
	}
	public virtual void ExecuteQuit() {
		ExecuteCommand(PikachuGame.Quit);
	}
	public virtual void ExecuteOpenPopup(PopupState arg) {
		// The requested popup state is only passed as the command argument; CurrentPopup is not
		// changed here.
		ExecuteCommand(PikachuGame.OpenPopup, arg);
	}
	public virtual void ExecutePassedLevel() {
		ExecuteCommand(PikachuGame.PassedLevel);
	}
	public virtual void ExecuteNextLevel() {
		ExecuteCommand(PikachuGame.NextLevel);
	}
	public virtual void ExecuteGameOver() {
		ExecuteCommand(PikachuGame.GameOver);
	}
	public virtual void ExecuteUseSuggest() {
		ExecuteCommand(PikachuGame.UseSuggest);
	}
	public virtual void ExecuteUseShuffle() {
		ExecuteCommand(PikachuGame.UseShuffle);
	}
	public virtual void ExecuteUseMoreTime() {
		ExecuteCommand(PikachuGame.UseMoreTime);
	}
	public virtual void ExecuteToggleSound() {
		ExecuteCommand(PikachuGame.ToggleSound);
	}
	public virtual void ExecutePaused() {
		ExecuteCommand(PikachuGame.Paused);
	}
	public virtual void ExecuteResume() {
		ExecuteCommand(PikachuGame.Resume);
	}
}
