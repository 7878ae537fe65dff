/*
 * Gives a plain grid the same per-row separator heights as the banded version. The view holds the
 * separator height and the handle set. CustomGridViewInfo reads them for each row during layout,
 * and the registrator creates both under the name "CustomGridView".
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace OncoBox2.Features._Shared.Controls;

public class CustomGridView : GridView
{
    private int _customRowSeparatorHeight;

    private readonly HashSet<int> _rowSeparatorHandles = [];

    protected override string ViewName => "CustomGridView";

    public CustomGridView(GridControl ownerGrid) : base(ownerGrid)
    {
    }

    public CustomGridView()
    {
    }

    /// <summary>
    /// Height applied only to the separators of rows whose handles are in _rowSeparatorHandles.
    /// </summary>
    public int CustomRowSeparatorHeight
    {
        get { return _customRowSeparatorHeight; }
        set
        {
            if (_customRowSeparatorHeight != value)
            {
                _customRowSeparatorHeight = value;
                OnPropertiesChanged();
            }
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int[] RowSeparatorHandles
    {
        // Returns a copy of the handles, in the set's order.
        get { return [.. _rowSeparatorHandles]; }
        set
        {
            // Clears the set first so the assigned array fully replaces the old handles.
            _rowSeparatorHandles.Clear();
            _rowSeparatorHandles.AddRange(value);
            OnPropertiesChanged();
        }
    }

    public bool IsHandleInRowSeparators(int rowHandle) => _rowSeparatorHandles.Contains(rowHandle);
}

public class CustomGridViewInfo(GridView gridView) : GridViewInfo(gridView)
{
    protected override int GetRowSeparatorHeight(int rowHandle, bool isGroupRow)
    {
        if (View is not CustomGridView customView)
        {
            return base.GetRowSeparatorHeight(rowHandle, isGroupRow);
        }

        // For example, with handles {2, 5} and a height of 10, rows 2 and 5 get 10 and every other
        // row gets the base height.
        if (customView.IsHandleInRowSeparators(rowHandle))
        {
            return customView.CustomRowSeparatorHeight;
        }

        return base.GetRowSeparatorHeight(rowHandle, isGroupRow);
    }
}

public class CustomGridViewInfoRegistrator() :
    DevExpress.XtraGrid.Registrator.GridInfoRegistrator()
{
    public override string ViewName => "CustomGridView";

    public override DevExpress.XtraGrid.Views.Base.BaseView CreateView(GridControl grid)
    {
        return new CustomGridView(grid);
    }

    public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(
        DevExpress.XtraGrid.Views.Base.BaseView view)
    {
        // The cast expects the view that CreateView built for this name.
        return new CustomGridViewInfo((CustomGridView)view);
    }
}
