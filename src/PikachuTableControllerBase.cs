/*
 * Base controller for the game table. By injection it receives the shared PikachuGame model and
 * the game, matched-way and animal controllers, so subclasses can reach every other part of the
 * game. CreateEmpty builds a PikachuTableViewModel, and Initialize casts the model and forwards it
 * to the abstract InitializePikachuTable.
 */
using GameMaker;
    
public abstract class PikachuTableControllerBase : Controller
{
    [Inject("PikachuGame")]
    public PikachuGameViewModel PikachuGame { get; set; }
    [Inject]
    public PikachuGameController PikachuGameController { get; set; }
    [Inject]
    public MatchedWayController MatchedWayController { get; set; }
    [Inject]
    public AnimalController AnimalController { get; set; }

    public override ViewModel CreateEmpty()
    {
        return new PikachuTableViewModel(this, true);
    }
    
    public virtual PikachuTableViewModel CreatePikachuTable()
    {
        return (PikachuTableViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializePikachuTable((PikachuTableViewModel)viewModel);
    }
    
    public abstract void InitializePikachuTable(PikachuTableViewModel pikachuTable);

    /// <summary>
    /// Like the others, these table operations (build from a Level, shuffle, clean, toggle items,
    /// suggest, show or hide, restore from a SavedGame) are empty until overridden.
    /// </summary>
    public virtual void Generate(PikachuTableViewModel pikachuTable, Level arg) {}
    public virtual void Shuffle(PikachuTableViewModel pikachuTable) {}
    public virtual void Clean(PikachuTableViewModel pikachuTable) {}
    public virtual void ActiveAllItems(PikachuTableViewModel pikachuTable, bool arg) {}
    public virtual void Suggest(PikachuTableViewModel pikachuTable) {}
    public virtual void SetVisible(PikachuTableViewModel pikachuTable, bool arg) {}
    public virtual void Restore(PikachuTableViewModel pikachuTable, SavedGame arg) {}
}
