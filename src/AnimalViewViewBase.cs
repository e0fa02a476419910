/// <summary>
/// Connects a tile view to its AnimalViewModel. CreateModel resolves an AnimalController from the
/// game's container to request the model, and Bind, after the base binding, subscribes the
/// IsCheckedChanged, AliveChanged, PositionChanged and TypeChanged hooks to the model's matching
/// properties. Each hook is empty here, for a subclass to override. A _Bind flag set to false skips
/// that one subscription; the flags are hidden from Unity's inspector.
/// </summary>
public class AnimalViewViewBase : AnimalViewBase
{
	[UFToggleGroup("IsChecked")]
	[UFRequireInstanceMethod("IsCheckedChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindIsChecked = true;
	
	[UFToggleGroup("Alive")]
	[UFRequireInstanceMethod("AliveChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindAlive = true;
	
	[UFToggleGroup("Position")]
	[UFRequireInstanceMethod("PositionChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindPosition = true;
	
	[UFToggleGroup("Type")]
	[UFRequireInstanceMethod("TypeChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindType = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<AnimalController>());
	}
	
	public virtual void IsCheckedChanged(bool value)
	{
	}
	
	public virtual void AliveChanged(Alive value)
	{
	}
	
	public virtual void PositionChanged(VectorTable value)
	{
	}
	
	public virtual void TypeChanged(int value)
	{
	}
	
	public override void Bind()
	{
		base.Bind();
		if (_BindIsChecked) ViewBindings.BindProperty<bool>(this, Animal._IsCheckedProperty, IsCheckedChanged, true);
		if (_BindAlive) ViewBindings.BindProperty<Alive>(this, Animal._AliveProperty, AliveChanged, true);
		if (_BindPosition) ViewBindings.BindProperty<VectorTable>(this, Animal._PositionProperty, PositionChanged, true);
		if (_BindType) ViewBindings.BindProperty<int>(this, Animal._TypeProperty, TypeChanged, true);
	}
}
