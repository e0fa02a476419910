/*
 * Base controller for the whole game model. It receives the shared PikachuGame model and the table
 * controller by injection. CreateEmpty builds a PikachuGameViewModel, and Initialize casts the
 * model and forwards it to the abstract InitializePikachuGame. The game actions that follow are
 * empty hooks for a subclass to fill.
 */
using GameMaker;
    
public abstract class PikachuGameControllerBase : Controller
{
    [Inject("PikachuGame")]
    public PikachuGameViewModel PikachuGame { get; set; }
    [Inject]
    public PikachuTableController PikachuTableController { get; set; }

    public override ViewModel CreateEmpty()
    {
        return new PikachuGameViewModel(this, true);
    }
    
    public virtual PikachuGameViewModel CreatePikachuGame()
    {
        return (PikachuGameViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializePikachuGame((PikachuGameViewModel)viewModel);
    }
    
    public abstract void InitializePikachuGame(PikachuGameViewModel pikachuGame);

    /// <summary>
    /// Each hook below is an empty virtual method, so a command routed here has no effect until a
    /// subclass overrides it.
    /// </summary>
    public virtual void NewGame(PikachuGameViewModel pikachuGame) {}
    /// <summary>
    /// The int argument is passed through untouched; the base class gives it no meaning.
    /// </summary>
    public virtual void NewGameFrom(PikachuGameViewModel pikachuGame, int arg) {}
    public virtual void Quit(PikachuGameViewModel pikachuGame) {}
    /// <summary>
    /// The PopupState argument names the popup requested; PopupsManagerView passes PopupState.None
    /// to close every popup.
    /// </summary>
    public virtual void OpenPopup(PikachuGameViewModel pikachuGame, PopupState arg) {}
    public virtual void PassedLevel(PikachuGameViewModel pikachuGame) {}
    public virtual void NextLevel(PikachuGameViewModel pikachuGame) {}
    public virtual void GameOver(PikachuGameViewModel pikachuGame) {}
    public virtual void UseSuggest(PikachuGameViewModel pikachuGame) {}
    public virtual void UseShuffle(PikachuGameViewModel pikachuGame) {}
    public virtual void UseMoreTime(PikachuGameViewModel pikachuGame) {}
    public virtual void ToggleSound(PikachuGameViewModel pikachuGame) {}
    public virtual void Paused(PikachuGameViewModel pikachuGame) {}
    public virtual void Resume(PikachuGameViewModel pikachuGame) {}
}
