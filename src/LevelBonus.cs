/// <summary>
/// The bonuses of a passed level, as the level-up popup shows them.
/// </summary>
public class LevelBonus
{
    public int LevelIndex;
    public int LevelIndexBonus;
    public int LeftTimeBonus;
    public int HeartPointBonus;
}
