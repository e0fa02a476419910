/// <summary>
/// Makes the connector a view of the board, requested through PikachuTableController. Its Bind also
/// subscribes the empty MatchedWayChanged hook to the table's matched path, unless _BindMatchedWay
/// is false.
/// </summary>
public class ConnectorViewViewBase : PikachuTableViewBase
{
	[UFToggleGroup("MatchedWay")]
	[UFRequireInstanceMethod("MatchedWayChanged")]
	[UnityEngine.HideInInspector]
	public bool _BindMatchedWay = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<PikachuTableController>());
	}
	
	public virtual void MatchedWayChanged(MatchedWayViewModel value)
	{
	}
	
	public override void Bind()
	{
		base.Bind();
		if (_BindMatchedWay) ViewBindings.BindProperty<MatchedWayViewModel>(this, PikachuTable._MatchedWayProperty, MatchedWayChanged, true);
	}
}
