/*
 * Abstract Unity view for an animal. Four hidden serialized fields hold starting values, and
 * InitializeViewModel copies them onto the AnimalViewModel. CreateModel gets that model through an
 * AnimalController resolved from GameManager.Container. The Execute methods forward to the model's
 * Die, Check and Destroy commands.
 */
using UnityEngine;

/// <summary>
/// 动物
/// </summary>
[DiagramInfo("Pikachu")]
public abstract class AnimalViewBase : ViewBase {
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public bool _Active;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public int _Type;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public Alive _Alive;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	public bool _IsChecked;
	protected AnimalViewBase() : base() {}
	public override System.Type ViewModelType { get { return typeof(AnimalViewModel); } }
	/// <summary>
	/// This is a hard cast, so it throws InvalidCastException when ViewModelObject holds a non-null
	/// model of another type.
	/// </summary>
	public AnimalViewModel Animal { get { return (AnimalViewModel) ViewModelObject; } set { ViewModelObject = value; } }
	public override ViewModel CreateModel() {
		return RequestViewModel(GameManager.Container.Resolve<AnimalController>());
	}
	protected override void InitializeViewModel(ViewModel viewModel) {
		var casted = (AnimalViewModel) viewModel;
		casted.Active = _Active;
		casted.Type = _Type;
		casted.Alive = _Alive;
		casted.IsChecked = _IsChecked;
	}
	public virtual void ExecuteDie() {
		ExecuteCommand(Animal.Die);
	}
	public virtual void ExecuteCheck() {
		ExecuteCommand(Animal.Check);
	}
	public virtual void ExecuteDestroy() {
		ExecuteCommand(Animal.Destroy);
	}
}
