/*
 * Abstract Unity view for the play table. It resolves a PikachuTableController from
 * GameManager.Container to create its PikachuTableViewModel and copies two hidden serialized
 * fields onto it. It also forwards seven table commands, four of which carry an argument: a Level,
 * two bools and a SavedGame.
 */
using System;
using UnityEngine;

/// <summary>
/// 皮卡丘 游戏中场
/// </summary>
[DiagramInfo("Pikachu")]
public abstract class PikachuTableViewBase : ViewBase {
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public ViewBase _MatchedWay;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public bool _IsVisible;
	protected PikachuTableViewBase() : base() {}
	public override System.Type ViewModelType { get { return typeof(PikachuTableViewModel); } }
	public PikachuTableViewModel PikachuTable { get { return (PikachuTableViewModel) ViewModelObject; } set { ViewModelObject = value; } }
	public override ViewModel CreateModel() {
		return RequestViewModel(GameManager.Container.Resolve<PikachuTableController>());
	}
	protected override void InitializeViewModel(ViewModel viewModel) {
		var casted = (PikachuTableViewModel) viewModel;
		// If no MatchedWay view is assigned, or its model is not a MatchedWayViewModel, MatchedWay
		// is left null instead of throwing.
		casted.MatchedWay = _MatchedWay == null ? null : _MatchedWay.ViewModelObject as MatchedWayViewModel;
		casted.IsVisible = _IsVisible;
	}
	public virtual void ExecuteGenerate(Level arg) {
		ExecuteCommand(PikachuTable.Generate, arg);
	}
	public virtual void ExecuteShuffle() {
		ExecuteCommand(PikachuTable.Shuffle);
	}
	public virtual void ExecuteClean() {
		ExecuteCommand(PikachuTable.Clean);
	}
	public virtual void ExecuteActiveAllItems(bool arg) {
		ExecuteCommand(PikachuTable.ActiveAllItems, arg);
	}
	public virtual void ExecuteSuggest() {
		ExecuteCommand(PikachuTable.Suggest);
	}
	public virtual void ExecuteSetVisible(bool arg) {
		ExecuteCommand(PikachuTable.SetVisible, arg);
	}
	public virtual void ExecuteRestore(SavedGame arg) {
		// The saved game is forwarded as it is; nothing here checks it for null.
		ExecuteCommand(PikachuTable.Restore, arg);
	}
}
