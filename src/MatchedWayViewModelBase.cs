/*
 * Base view model for a matched way, holding its path as an observable collection of table
 * positions.
 */
using GameMaker;

[DiagramInfo("Pikachu")]
public class MatchedWayViewModelBase : ViewModel
{
    public ModelCollection<VectorTable> _PositionsProperty;

    public MatchedWayViewModelBase(MatchedWayControllerBase controller, bool initialize = true) : base(controller, initialize) { }

    public MatchedWayViewModelBase() : base() { }

    public override void Bind()
    {
        base.Bind();
        // The collection is created under the name Positions and stays null until Bind runs.
        _PositionsProperty = new ModelCollection<VectorTable>(this, "Positions");
    }
}
