/*
 * Converts table cell indices into local positions centred on the table, spacing cells 66 units
 * apart (64 plus 2 padding).
 */
using Object = UnityEngine.Object;

public class TableUtil
{
    public const int WIDTH_BACKGROUND_ANIMAL = 64;
    public const int HEIGHT_BACKGROUND_ANIMAL = 64;
    public const int PADDING_ANIMAL = 2;

    public static float GetPositionAnimalX(PikachuTableViewModel table, int columnIndex)
    {
        // Subtracting the centre index (Column+1)/2 centres the grid: with 5 columns, column 3
        // maps to 0 and column 1 to -132. Border indices 0 and Column+1 map just outside the
        // board.
        return (columnIndex - ((table.Size.Column + 1) / 2f)) * (WIDTH_BACKGROUND_ANIMAL + PADDING_ANIMAL);
    }
    
    public static float GetPositionAnimalY(PikachuTableViewModel table, int rowIndex)
    {
        return (rowIndex - ((table.Size.Row + 1) / 2f)) * (HEIGHT_BACKGROUND_ANIMAL + PADDING_ANIMAL);
    }
    
    public static UnityEngine.Vector3 GetLocalPostionAnimal(PikachuTableViewModel table, VectorTable position)
    {
        var x = GetPositionAnimalX(table, position.Column);
        var y = GetPositionAnimalY(table, position.Row);
        return new UnityEngine.Vector3(x, y, 0);
    }
}
