/// <summary>
/// A view of the game for the game-over popup, with its model requested through
/// PikachuGameController. After the base binding, Bind subscribes the empty FinalScoreChanged and
/// FinalLevelChanged hooks to the game's final score and level; a false _Bind flag skips its
/// subscription.
/// </summary>
public class GameOverViewViewBase : PikachuGameViewBase
{
	[UFToggleGroup("FinalScore")]
	[UFRequireInstanceMethod("FinalScoreChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindFinalScore = true;
	
	[UFToggleGroup("FinalLevel")]
	[UFRequireInstanceMethod("FinalLevelChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindFinalLevel = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
	
	public virtual void FinalScoreChanged(int value)
	{
	}
	
	public virtual void FinalLevelChanged(int value)
	{
	}
	
	public override void Bind()
	{
		base.Bind();
		if (_BindFinalScore) ViewBindings.BindProperty<int>(this, PikachuGame._FinalScoreProperty, FinalScoreChanged, true);
		if (_BindFinalLevel) ViewBindings.BindProperty<int>(this, PikachuGame._FinalLevelProperty, FinalLevelChanged, true);
	}
}
