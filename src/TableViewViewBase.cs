/*
 * Concrete table view that, when its toggles allow, binds the model's animal collection to child
 * views and its visibility value to IsVisibleChanged. The Added, Removed and Changed hooks are
 * empty virtuals for subclasses to fill.
 */
using System;
using UnityEngine;
public class TableViewViewBase : PikachuTableViewBase {
	[UFGroup("Animals")]
	[HideInInspector]
	public bool _AnimalsSceneFirst;
	[UFGroup("Animals")]
	[HideInInspector]
	public Transform _AnimalsContainer;
	[UFToggleGroup("Animals")]
	[HideInInspector]
	public bool _BindAnimals = true;
	[UFToggleGroup("IsVisible"), UFRequireInstanceMethod("IsVisibleChanged"), HideInInspector]
	public bool _BindIsVisible = true;
	public TableViewViewBase() : base() {}
	public override ViewModel CreateModel() {
		return RequestViewModel(GameManager.Container.Resolve<PikachuTableController>());
	}
	public virtual ViewBase CreateAnimalsView(AnimalViewModel item) {
		return InstantiateView(item);
	}
	public virtual void AnimalsAdded(ViewBase item) {
	}
	public virtual void AnimalsRemoved(ViewBase item) {
	}
	public virtual void IsVisibleChanged(System.Boolean value) {
	}
	public override void Bind() {
		base.Bind();
		// Only this binding uses _AnimalsContainer and _AnimalsSceneFirst, and it turns each
		// AnimalViewModel into a view through CreateAnimalsView.
		if (_BindAnimals) ViewBindings.BindToViewCollection<AnimalViewModel>(this, PikachuTable._AnimalsProperty, (viewModel) => CreateAnimalsView(viewModel as AnimalViewModel), (item) => AnimalsAdded(item), (item) => AnimalsRemoved(item), _AnimalsContainer, _AnimalsSceneFirst);
		if (_BindIsVisible) ViewBindings.BindProperty<System.Boolean>(this, PikachuTable._IsVisibleProperty, (value) => IsVisibleChanged(value), true);
	}
}
