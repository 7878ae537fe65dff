using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace OncoBox2.Logic;

/// <summary>
/// Cell painting shared by the grids' CustomDrawCell handlers: the default cell first, then a
/// border inside the cell bounds.
/// </summary>
public static class CellDrawHelper
{
    private static readonly Color BorderGray = Color.FromArgb(200, 200, 200);

    /// <summary>
    /// Paints the cell as the grid would. The view is the sender of the CustomDrawCell event.
    /// </summary>
    public static void DoDefaultDrawCell(GridView gridView, RowCellCustomDrawEventArgs e)
    {
        e.DefaultDraw();
    }

    public static void DrawCellBorderGray(RowCellCustomDrawEventArgs e)
    {
        DrawCellBorder(e, BorderGray, 1);
    }

    /// <summary>
    /// Paints the cell, then a red frame of the given width, and marks the event handled so the
    /// grid does not paint over it.
    /// </summary>
    public static void DrawCellBorderRed(RowCellCustomDrawEventArgs e, int width)
    {
        e.DefaultDraw();
        DrawCellBorder(e, Color.Red, width);
        e.Handled = true;
    }

    private static void DrawCellBorder(RowCellCustomDrawEventArgs e, Color color, int width)
    {
        // The pen is centred on the rectangle's edge, so the rectangle is shrunk by half the width
        // to keep the whole frame inside the cell.
        var inset = (width + 1) / 2;
        var bounds = Rectangle.Inflate(e.Bounds, -inset, -inset);
        e.Graphics.DrawRectangle(e.Cache.GetPen(color, width), bounds.X, bounds.Y, bounds.Width - 1 + width % 2, bounds.Height - 1 + width % 2);
    }
}
