/// <summary>
/// A board cell (Row, Column) or a direction. A larger row is higher on the board, so top is one
/// row up. Compared by value, so cells serve as dictionary keys.
/// </summary>
public class VectorTable
{
    public static readonly VectorTable zero = new VectorTable(0, 0);
    public static readonly VectorTable top = new VectorTable(1, 0);
    public static readonly VectorTable bottom = new VectorTable(-1, 0);
    public static readonly VectorTable left = new VectorTable(0, -1);
    public static readonly VectorTable right = new VectorTable(0, 1);

    public int Row;
    public int Column;

    public VectorTable()
    {
    }

    public VectorTable(int row, int column)
    {
        Row = row;
        Column = column;
    }

    public VectorTable GetLeft()
    {
        return new VectorTable(Row, Column - 1);
    }

    public VectorTable GetRight()
    {
        return new VectorTable(Row, Column + 1);
    }

    public VectorTable GetTop()
    {
        return new VectorTable(Row + 1, Column);
    }

    public VectorTable GetBottom()
    {
        return new VectorTable(Row - 1, Column);
    }

    public override bool Equals(object obj)
    {
        var other = obj as VectorTable;
        return other != null && other.Row == Row && other.Column == Column;
    }

    public override int GetHashCode()
    {
        return Row * 397 ^ Column;
    }
}
