/*
 * Base view model for the game table. It holds the board size, the current matched way, a
 * visibility flag and the collection of animal models, plus command slots for the table
 * operations.
 */
using System.Collections.Specialized;
using GameMaker;

[DiagramInfo("Pikachu")]
public class PikachuTableViewModelBase : ViewModel
{
    public P<VectorTable> _SizeProperty;
    public P<MatchedWayViewModel> _MatchedWayProperty;
    public P<bool> _IsVisibleProperty;
    public ModelCollection<AnimalViewModel> _AnimalsProperty;

    public PikachuTableViewModelBase(PikachuTableControllerBase controller, bool initialize = true) : base(controller, initialize) { }

    public PikachuTableViewModelBase() : base() { }

    public override void Bind()
    {
        base.Bind();
        // All four members are created here under their binding names, so they are null before
        // Bind runs.
        _SizeProperty = new P<VectorTable>(this, "Size");
        _MatchedWayProperty = new P<MatchedWayViewModel>(this, "MatchedWay");
        _IsVisibleProperty = new P<bool>(this, "IsVisible");
        _AnimalsProperty = new ModelCollection<AnimalViewModel>(this, "Animals");
        // The handler is attached right after the collection is created, so it sees every change
        // made after Bind, though none made before.
        _AnimalsProperty.CollectionChanged += AnimalsCollectionChanged;
    }

    /// <summary>
    /// Empty by default; a subclass overrides it to react when animals are added to or removed from
    /// the collection.
    /// </summary>
    protected virtual void AnimalsCollectionChanged(NotifyCollectionChangedEventArgs args) { }
    
    /// <summary>
    /// The argument-taking commands pair the table with a Level, a bool or a SavedGame, matching
    /// the arguments of the table controller's methods.
    /// </summary>
    protected CommandWithSenderAndArgument<PikachuTableViewModel, Level> _Generate;
    protected CommandWithSender<PikachuTableViewModel> _Shuffle;
    protected CommandWithSender<PikachuTableViewModel> _Clean;
    protected CommandWithSenderAndArgument<PikachuTableViewModel, bool> _ActiveAllItems;
    protected CommandWithSender<PikachuTableViewModel> _Suggest;
    protected CommandWithSenderAndArgument<PikachuTableViewModel, bool> _SetVisible;
    protected CommandWithSenderAndArgument<PikachuTableViewModel, SavedGame> _Restore;
}
