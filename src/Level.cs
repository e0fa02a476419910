/// <summary>
/// One level: the board size (rows, columns), how many kinds of animal are dealt, the gravity type
/// (0 to 6, as PikachuTableController.InitializeGravity reads it) and the seconds it gives.
/// </summary>
public class Level
{
    public VectorTable TableSize;
    public int AnimalTypes;
    public int GravityType;
    public int TotalTime;
}
