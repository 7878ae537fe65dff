/*
 * Lets a banded grid give chosen rows their own separator height. CustomBandedGridView stores the
 * height and the set of row handles. CustomBandedGridViewInfo asks the view for each row's
 * separator height while laying out rows. The registrator ties both together under the name
 * "CustomBandedGridView", and the grid control uses that name to build the pair.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace OncoBox2.Features._Shared.Controls;

public class CustomBandedGridView : BandedGridView
{
    /// <summary>
    /// Separator height in pixels for rows listed in _rowSeparatorHandles. Other rows keep the base
    /// height.
    /// </summary>
    private int _customRowSeparatorHeight;

    private readonly HashSet<int> _rowSeparatorHandles = [];

    protected override string ViewName => "CustomBandedGridView";

    public CustomBandedGridView(GridControl ownerGrid) : base(ownerGrid)
    {
    }

    public CustomBandedGridView()
    {
    }

    public int CustomRowSeparatorHeight
    {
        get { return _customRowSeparatorHeight; }
        set
        {
            // Notifies the view only on a real change, so setting the same value does not redo the
            // layout.
            if (_customRowSeparatorHeight != value)
            {
                _customRowSeparatorHeight = value;
                OnPropertiesChanged();
            }
        }
    }

    /// <summary>
    /// Visible serialization lets the designer persist the handle list.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int[] RowSeparatorHandles
    {
        // Returns a fresh array, so edits to the result do not reach the set.
        get { return [.. _rowSeparatorHandles]; }
        set
        {
            // Replaces the whole list. Duplicate handles collapse into one entry in the set.
            _rowSeparatorHandles.Clear();
            _rowSeparatorHandles.AddRange(value);
            OnPropertiesChanged();
        }
    }

    public bool IsHandleInRowSeparators(int rowHandle) => _rowSeparatorHandles.Contains(rowHandle);
}

public class CustomBandedGridViewInfo(BandedGridView gridView) : BandedGridViewInfo(gridView)
{
    protected override int GetRowSeparatorHeight(int rowHandle, bool isGroupRow)
    {
        if (View is not CustomBandedGridView customView)
        {
            return base.GetRowSeparatorHeight(rowHandle, isGroupRow);
        }

        // Listed rows get the custom height, even when it is zero. Unlisted rows and other view
        // types fall through to the base height.
        if (customView.IsHandleInRowSeparators(rowHandle))
        {
            return customView.CustomRowSeparatorHeight;
        }

        return base.GetRowSeparatorHeight(rowHandle, isGroupRow);
    }
}

public class CustomBandedGridViewInfoRegistrator() : DevExpress.XtraGrid.Registrator.BandedGridInfoRegistrator()
{
    /// <summary>
    /// Must equal the view's ViewName so that a lookup by name finds this registrator.
    /// </summary>
    public override string ViewName => "CustomBandedGridView";

    public override BaseView CreateView(GridControl grid)
    {
        return new CustomBandedGridView(grid);
    }

    public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view)
    {
        return new CustomBandedGridViewInfo((CustomBandedGridView)view);
    }
}
