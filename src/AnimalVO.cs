/*
 * Holds one animal's saved fields, copied from an AnimalViewModel and written back through
 * ToModel; SavedGame stores an array of these.
 */
using Object = UnityEngine.Object;

public class AnimalVO
{
    public bool Active;
    public int Type;
    public VectorTable Position;
    public Alive Alive;
    public bool IsChecked;

    public AnimalVO()
    {
    }

    public AnimalVO(AnimalViewModel animal)
    {
        Active = animal.Active;
        Type = animal.Type;
        Position = animal.Position;
        Alive = animal.Alive;
        IsChecked = animal.IsChecked;
    }

    /// <summary>
    /// Writes into the model passed in and returns that same instance, not a new one.
    /// </summary>
    public AnimalViewModel ToModel(AnimalViewModel animal)
    {
        animal.Active = Active;
        animal.Type = Type;
        animal.Position = Position;
        animal.Alive = Alive;
        animal.IsChecked = IsChecked;
        return animal;
    }
}
