/*
 * Resolves its view model through a controller from the game container, then on Bind subscribes
 * three overridable handlers to the popup, game-state and pause properties of PikachuGame, each
 * gated by its own hidden toggle field.
 */
using Framework;

public class AdvViewViewBase : PikachuGameViewBase
{
	/// <summary>
	/// Each _Bind flag defaults to true and is read only in Bind, so clearing it before Bind skips
	/// that property's subscription.
	/// </summary>
	[UFToggleGroup("CurrentPopup")]
	[UFRequireInstanceMethod("CurrentPopupChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindCurrentPopup = true;
	
	[UFToggleGroup("GameState")]
	[UFRequireInstanceMethod("GameStateChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindGameState = true;
	
	[UFToggleGroup("IsPaused")]
	[UFRequireInstanceMethod("IsPausedChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindIsPaused = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
	
	/// <summary>
	/// These handlers do nothing here, so subclasses override them to react to changes.
	/// </summary>
	public virtual void CurrentPopupChanged(PopupState value)
	{
	}
	
	public virtual void GameStateChanged(GameState value)
	{
	}
	
	public virtual void IsPausedChanged(bool value)
	{
	}
	
	public override void Bind()
	{
		base.Bind();
		if (_BindCurrentPopup) ViewBindings.BindProperty<PopupState>(this, PikachuGame._CurrentPopupProperty, CurrentPopupChanged, true);
		if (_BindGameState) ViewBindings.BindProperty<GameState>(this, PikachuGame._GameStateProperty, GameStateChanged, true);
		if (_BindIsPaused) ViewBindings.BindProperty<bool>(this, PikachuGame._IsPausedProperty, IsPausedChanged, true);
	}
}
