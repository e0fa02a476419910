/// <summary>
/// Binds a view to the game model: CreateModel requests its model through the PikachuGameController
/// resolved from the container, and Bind, after the base class's binding, connects the model's game
/// state, current popup and level index to three virtual handlers, each only while its _Bind flag
/// is true. The handlers here are empty, so a subclass overrides those it needs.
/// </summary>
public class PopupsManagerViewViewBase : PikachuGameViewBase
{
	[UFToggleGroup("GameState")]
	[UFRequireInstanceMethod("GameStateChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindGameState = true;
	
	[UFToggleGroup("CurrentPopup")]
	[UFRequireInstanceMethod("CurrentPopupChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindCurrentPopup = true;
	
	[UFToggleGroup("LevelIndex")]
	[UFRequireInstanceMethod("LevelIndexChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindLevelIndex = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
	
	public virtual void GameStateChanged(GameState value)
	{
	}
	
	public virtual void CurrentPopupChanged(PopupState value)
	{
	}
	
	public virtual void LevelIndexChanged(int value)
	{
	}
	
	public override void Bind()
	{
		base.Bind();
		if (_BindGameState) ViewBindings.BindProperty<GameState>(this, PikachuGame._GameStateProperty, GameStateChanged, true);
		if (_BindCurrentPopup) ViewBindings.BindProperty<PopupState>(this, PikachuGame._CurrentPopupProperty, CurrentPopupChanged, true);
		if (_BindLevelIndex) ViewBindings.BindProperty<int>(this, PikachuGame._LevelIndexProperty, LevelIndexChanged, true);
	}
}
