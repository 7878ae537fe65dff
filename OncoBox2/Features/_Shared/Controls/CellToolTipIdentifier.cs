using DevExpress.XtraGrid.Columns;

namespace OncoBox2.Features._Shared.Controls;

/// <summary>
/// Names a grid cell as the object of a tooltip: two identifiers are equal when they point at the
/// same row and column, so the tooltip changes when the mouse moves to another cell.
/// </summary>
public sealed class CellToolTipIdentifier
{
    public CellToolTipIdentifier(int rowHandle, GridColumn column)
    {
        RowHandle = rowHandle;
        Column = column;
    }

    public int RowHandle { get; }

    public GridColumn Column { get; }

    public override bool Equals(object? obj) =>
        obj is CellToolTipIdentifier other && other.RowHandle == RowHandle && ReferenceEquals(other.Column, Column);

    public override int GetHashCode() => RowHandle ^ (Column?.GetHashCode() ?? 0);
}
