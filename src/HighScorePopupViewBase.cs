/// <summary>
/// A view of the game for the high-score popup, with its model requested through
/// PikachuGameController. After the base binding, Bind subscribes the empty BestScoreChanged and
/// BestLevelIndexChanged hooks to the game's best score and best level index. Each _Bind flag, when
/// false, leaves its property unwatched.
/// </summary>
public class HighScorePopupViewBase : PikachuGameViewBase
{
	[UFToggleGroup("BestScore")]
	[UFRequireInstanceMethod("BestScoreChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindBestScore = true;
	
	[UFToggleGroup("BestLevelIndex")]
	[UFRequireInstanceMethod("BestLevelIndexChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindBestLevelIndex = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
	
	public virtual void BestScoreChanged(int value)
	{
	}
	
	public virtual void BestLevelIndexChanged(int value)
	{
	}
	
	public override void Bind()
	{
		base.Bind();
		if (_BindBestScore) ViewBindings.BindProperty<int>(this, PikachuGame._BestScoreProperty, BestScoreChanged, true);
		if (_BindBestLevelIndex) ViewBindings.BindProperty<int>(this, PikachuGame._BestLevelIndexProperty, BestLevelIndexChanged, true);
	}
}
