/*
 * Base controller for matched-way view models. CreateEmpty builds a MatchedWayViewModel, and
 * Initialize casts each model and forwards it to the abstract InitializeMatchedWay.
 */
using GameMaker;
    
public abstract class MatchedWayControllerBase : Controller
{
    [Inject("PikachuGame")]
    public PikachuGameViewModel PikachuGame { get; set; }
    [Inject]
    public PikachuTableController PikachuTableController { get; set; }

    public override ViewModel CreateEmpty()
    {
        return new MatchedWayViewModel(this, true);
    }
    
    public virtual MatchedWayViewModel CreateMatchedWay()
    {
        return (MatchedWayViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        // A model of another type makes this cast throw, so only MatchedWayViewModel instances
        // should reach this controller.
        InitializeMatchedWay((MatchedWayViewModel)viewModel);
    }
    
    public abstract void InitializeMatchedWay(MatchedWayViewModel matchedWay);

}
