/// <summary>
/// A tile's life: Active on the board, Dying while it shrinks away, Dead when removed at once.
/// </summary>
public enum Alive
{
    Active,
    Dying,
    Dead
}
