/// <summary>
/// Views the game through PikachuGameController and adds no bindings.
/// </summary>
public class PickLevelViewViewBase : PikachuGameViewBase
{
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuGameController>());
	}
}
