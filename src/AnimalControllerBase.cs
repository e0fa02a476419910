/*
 * Base controller for animal view models. CreateEmpty builds an AnimalViewModel, and Initialize
 * casts the model and hands it to the abstract InitializeAnimal that subclasses must supply. Die,
 * Check and Destroy do nothing unless overridden.
 */
using GameMaker;
    
public abstract class AnimalControllerBase : Controller
{
    [Inject("PikachuGame")]
    public PikachuGameViewModel PikachuGame { get; set; }
    [Inject]
    public PikachuTableController PikachuTableController { get; set; }

    public override ViewModel CreateEmpty()
    {
        return new AnimalViewModel(this, true);
    }
    
    public virtual AnimalViewModel CreateAnimal()
    {
        // The cast throws InvalidCastException if Create returns anything other than an
        // AnimalViewModel.
        return (AnimalViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeAnimal((AnimalViewModel)viewModel);
    }
    
    public abstract void InitializeAnimal(AnimalViewModel animal);

    public virtual void Die(AnimalViewModel animal) {}
    public virtual void Check(AnimalViewModel animal) {}
    public virtual void Destroy(AnimalViewModel animal) {}
}
