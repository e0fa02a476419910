/// <summary>
/// A view of the game for the level-up popup. Unless _BindLevelBonus is false, its Bind adds a
/// subscription of the empty LevelBonusChanged hook to the game's LevelBonus.
/// </summary>
public class LevelUpPopupViewBase : PikachuGameViewBase
{
	[UFToggleGroup("LevelBonus")]
	[UFRequireInstanceMethod("LevelBonusChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindLevelBonus = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
	
	public virtual void LevelBonusChanged(LevelBonus value)
	{
	}
	
	public override void Bind()
	{
		base.Bind();
		if (_BindLevelBonus) ViewBindings.BindProperty<LevelBonus>(this, PikachuGame._LevelBonusProperty, LevelBonusChanged, true);
	}
}
