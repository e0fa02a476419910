/// <summary>
/// The matched path has no commands; PikachuTableController fills its Positions.
/// </summary>
public class MatchedWayController : MatchedWayControllerBase
{
    public MatchedWayController()
    {
    }

    public override void InitializeMatchedWay(MatchedWayViewModel matchedWay)
    {
    }
}
