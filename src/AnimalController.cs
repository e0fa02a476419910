/// <summary>
/// A tile's commands: a tap toggles the check of an active tile; Die lets it shrink away and
/// Destroy removes it at once. The table drops a tile as soon as it is no longer Active.
/// </summary>
public class AnimalController : AnimalControllerBase
{
    public AnimalController()
    {
    }

    public override void InitializeAnimal(AnimalViewModel animal)
    {
        animal.Active = true;
    }

    public override void Check(AnimalViewModel animal)
    {
        base.Check(animal);
        // An inactive tile (paused, game over or just matched) ignores the tap.
        if (animal.Active)
        {
            animal.IsChecked = !animal.IsChecked;
        }
    }

    public override void Die(AnimalViewModel animal)
    {
        base.Die(animal);
        animal.Alive = Alive.Dying;
    }

    public override void Destroy(AnimalViewModel animal)
    {
        base.Destroy(animal);
        animal.Alive = Alive.Dead;
    }
}
