/// <summary>
/// Binds the HUD to the game model requested through PikachuGameController. After the base binding,
/// Bind subscribes one empty hook per property: pause, sound, score, hearts (HeatPoint), time left,
/// game state and level index. A subclass overrides only the hooks it needs. Each subscription has
/// its own _Bind flag, hidden in Unity's inspector, and a false flag leaves that property
/// unwatched. The attributes on each flag name its toggle group and its hook by string, matching
/// the member names.
/// </summary>
public class HudGameViewBase : PikachuGameViewBase
{
	[UFToggleGroup("IsPaused")]
	[UFRequireInstanceMethod("IsPausedChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindIsPaused = true;
	
	[UFToggleGroup("SoundOn")]
	[UFRequireInstanceMethod("SoundOnChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindSoundOn = true;
	
	[UFToggleGroup("Score")]
	[UFRequireInstanceMethod("ScoreChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindScore = true;
	
	[UFToggleGroup("HeatPoint")]
	[UFRequireInstanceMethod("HeatPointChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindHeatPoint = true;
	
	[UFToggleGroup("LeftTime")]
	[UFRequireInstanceMethod("LeftTimeChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindLeftTime = true;
	
	[UFToggleGroup("GameState")]
	[UFRequireInstanceMethod("GameStateChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindGameState = true;
	
	[UFToggleGroup("LevelIndex")]
	[UFRequireInstanceMethod("LevelIndexChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindLevelIndex = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
	
	public virtual void IsPausedChanged(bool value)
	{
	}
	
	public virtual void SoundOnChanged(bool value)
	{
	}
	
	public virtual void ScoreChanged(int value)
	{
	}
	
	public virtual void HeatPointChanged(int value)
	{
	}
	
	public virtual void LeftTimeChanged(int value)
	{
	}
	
	public virtual void GameStateChanged(GameState value)
	{
	}
	
	public virtual void LevelIndexChanged(int value)
	{
	}
	
	public override void Bind()
	{
		base.Bind();
		if (_BindIsPaused) ViewBindings.BindProperty<bool>(this, PikachuGame._IsPausedProperty, IsPausedChanged, true);
		if (_BindSoundOn) ViewBindings.BindProperty<bool>(this, PikachuGame._SoundOnProperty, SoundOnChanged, true);
		if (_BindScore) ViewBindings.BindProperty<int>(this, PikachuGame._ScoreProperty, ScoreChanged, true);
		if (_BindHeatPoint) ViewBindings.BindProperty<int>(this, PikachuGame._HeatPointProperty, HeatPointChanged, true);
		if (_BindLeftTime) ViewBindings.BindProperty<int>(this, PikachuGame._LeftTimeProperty, LeftTimeChanged, true);
		if (_BindGameState) ViewBindings.BindProperty<GameState>(this, PikachuGame._GameStateProperty, GameStateChanged, true);
		if (_BindLevelIndex) ViewBindings.BindProperty<int>(this, PikachuGame._LevelIndexProperty, LevelIndexChanged, true);
	}
}
