/*
 * Static helpers that set up DevExpress grids and layouts in WinForms: locking layout
 * customization, row-style or cell-style selection with one highlight colour, group rows that show
 * their child counts, flyout sizing, and copying selected cells as text. The copy path runs from
 * the KeyDown and PopupMenuShowing handlers through SaveSelectedDataToClipboard to
 * GetSelectedValues. Handlers are attached with +=, so calling an Add method twice on one view
 * attaches them twice.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;

namespace OncoBox2.Features._Shared;

public class FormHelper
{
    /// <summary>
    /// Shared highlight colour for the focused cell, the focused row and selected rows; it is read
    /// when a view is set up, so a change affects only views configured afterwards.
    /// </summary>
    public static Color SelectionColor = Color.FromArgb(150, 200, 220);

    /// <summary>
    /// Walks the control tree recursively, so nested LayoutControls are locked too.
    /// </summary>
    public static void DisableLayoutsCustomization(Control ctrl)
    {
        if (ctrl is LayoutControl layoutControl)
        {
            layoutControl.AllowCustomization = false;
        }

        foreach (Control control in ctrl.Controls)
        {
            DisableLayoutsCustomization(control);
        }
    }

    /// <summary>
    /// Shows focus as a whole row without a focused-cell highlight, and keeps the selection
    /// coloured when the grid loses focus.
    /// </summary>
    public static void SetRowSelection(GridView gridView, bool isGridEditable = false)
    {
        gridView.OptionsBehavior.Editable = isGridEditable;
        gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        SetSelectionColor(gridView);

        gridView.OptionsSelection.EnableAppearanceHideSelection = false;
    }

    /// <summary>
    /// Uses the requested size when the primary screen is at least 1050 pixels tall; otherwise it
    /// fits the screen minus 100 pixels of width and 200 of height, e.g. 1366×768 gives 1266×568.
    /// </summary>
    public static void SetFlyoutSize(Control control, int optimalWidth = 1200, int optimalHeight = 860)
    {
        var flyoutHeight = 1050;
        var desktopScreen = Screen.PrimaryScreen.Bounds;
        if (desktopScreen.Height >= flyoutHeight)
        {
            control.Size = new Size(optimalWidth, optimalHeight);
        }
        else
        {
            control.Size = new Size(desktopScreen.Width - 100, desktopScreen.Height - 200);
        }
    }

    public static void AddAbiltyToShowRecordCountWhenGroupedByColumnGrid(GridView aGridview)
    {
        aGridview.CustomDrawGroupRow += gridView_ShowRecordCountWhenGroupedByColumn;
    }

    /// <summary>
    /// Rewrites each group row as "Caption : value (Anzahl: n)", with n taken from
    /// GetChildRowCount; a column with an empty caption uses its ToString() instead.
    /// </summary>
    private static void gridView_ShowRecordCountWhenGroupedByColumn(object sender, RowObjectCustomDrawEventArgs e)
    {
        if (sender is not GridView gridView)
        {
            return;
        }

        if (e.Info is not GridGroupRowInfo currentRow)
        {
            return;
        }

        var name = currentRow.Column.Caption;
        if (currentRow.Column.Caption == string.Empty)
        {
            name = currentRow.Column.ToString();
        }

        currentRow.GroupText = string.Format("{0} : {1} ({2}: {3})", name,
            currentRow.GroupValueText, "Anzahl", gridView.GetChildRowCount(e.RowHandle));
    }

    /// <summary>
    /// Switches the view to multi-cell selection and attaches the copy-key and context-menu
    /// handlers.
    /// </summary>
    public static void AddCopyFunctionalityToGrid(GridView aGridview)
    {
        SetGridViewMultiselectForCopy(aGridview);
        aGridview.KeyDown += gridView_KeyDown_for_Copy;
        aGridview.PopupMenuShowing += gridView_PopupMenuShowing;
    }

    /// <summary>
    /// Copying is skipped while a cell editor is open, so Ctrl+C or Ctrl+Insert then reaches the
    /// editor; otherwise the key is marked handled.
    /// </summary>
    private static void gridView_KeyDown_for_Copy(object sender, KeyEventArgs e)
    {
        var view = sender as GridView;
        if (e.Control)
        {
            if (e.KeyCode == Keys.C || e.KeyCode == Keys.Insert)
            {
                if (!view.IsEditing)
                {
                    SaveSelectedDataToClipboard(view);
                    e.Handled = true;
                }
            }
        }
    }

    /// <summary>
    /// A menu appears only for right-clicks on a data cell and is suppressed elsewhere; each
    /// showing adds a fresh "Kopieren" item bound to this view.
    /// </summary>
    private static void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        if (e.HitInfo.HitTest != GridHitTest.RowCell)
        {
            e.Allow = false;
            return;
        }

        if (e.HitInfo.HitTest == GridHitTest.RowCell)
        {
            var gridView = sender as GridView;
            var menu = new DXMenuItem();
            menu.Caption = "Kopieren";
            menu.Image = Properties.Resources.copy_16x16;
            e.Menu.Items.Add(menu);
            menu.Click += (a, b) => { SaveSelectedDataToClipboard(gridView); };
        }
    }

    /// <summary>
    /// Stores the text as Unicode text; SetDataObject retries up to 5 times at 250 ms intervals
    /// while the clipboard is busy, and copy=false lets the data go when the application exits.
    /// </summary>
    private static void SaveSelectedDataToClipboard(GridView view)
    {
        try
        {
            var data = GetSelectedValues(view);
            var dataObj = new DataObject(DataFormats.UnicodeText, data);
            new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionClipboard
                    .OwnClipboard)
                .Clipboard = System.Security.Permissions.UIPermissionClipboard.OwnClipboard;
            Clipboard.Clear();
            Clipboard.SetDataObject(dataObj, false, 5, 250);
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Builds one line per selected row from the display text of every visible column,
    /// tab-separated, with CRLF between rows and none at the end; a null view or an empty selection
    /// gives an empty string.
    /// </summary>
    public static string GetSelectedRows(GridView view)
    {
        if (view == null)
        {
            return string.Empty;
        }

        if (view.SelectedRowsCount == 0)
        {
            return "";
        }

        var result = "";
        for (var i = 0; i <= view.SelectedRowsCount - 1; i++)
        {
            var rowHandle = view.GetSelectedRows()[i];
            for (var j = 0; j < view.VisibleColumns.Count; j++)
            {
                result += view.GetRowCellDisplayText(rowHandle, view.VisibleColumns[j]);
                if (j != view.VisibleColumns.Count - 1)
                {
                    result += "\t";
                }
            }

            if (i != view.SelectedRowsCount - 1)
            {
                result += "\r\n";
            }
        }

        return result;
    }

    /// <summary>
    /// Copies only selected cells, row by row. When more than one cell is selected in total, every
    /// cell is followed by a tab and every row by CRLF, e.g. two cells in one row give
    /// "a\tb\t\r\n"; a single cell is copied on its own.
    /// </summary>
    public static string GetSelectedValues(GridView view)
    {
        if (view == null)
        {
            return string.Empty;
        }

        if (view.SelectedRowsCount == 0)
        {
            return string.Empty;
        }

        var result = "";
        var rowHandles = view.GetSelectedRows();
        var nrSelectedCells = view.GetSelectedCells().Count();
        foreach (var rowHandle in rowHandles)
        {
            view.GetSelectedCells(rowHandle).ForEach(r =>
            {
                result += view.GetRowCellDisplayText(rowHandle, r.FieldName);
                if (nrSelectedCells > 1)
                {
                    result += "\t";
                }
            });
            if (nrSelectedCells > 1)
            {
                result += "\r\n";
            }
        }

        return result;
    }

    /// <summary>
    /// Cell selection across rows, with the row indicator able to select whole rows and the
    /// selection kept visible without focus.
    /// </summary>
    private static void SetGridViewMultiselectForCopy(GridView aGridview)
    {
        aGridview.OptionsSelection.MultiSelect = true;
        aGridview.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
        aGridview.OptionsSelection.EnableAppearanceFocusedCell = true;
        aGridview.OptionsSelection.EnableAppearanceFocusedRow = false;
        aGridview.OptionsSelection.EnableAppearanceHideSelection = false;
        aGridview.OptionsSelection.UseIndicatorForSelection = true;
        SetSelectionColor(aGridview);
    }

    private static void SetSelectionColor(GridView aGridview)
    {
        var color = SelectionColor;
        aGridview.Appearance.FocusedCell.BackColor = color;
        aGridview.Appearance.FocusedRow.BackColor = color;
        aGridview.Appearance.SelectedRow.BackColor = color;
    }

    /// <summary>
    /// Focuses the editor, puts the caret after the last character with nothing selected and
    /// scrolls it into view; unlike the other helpers this is an instance method.
    /// </summary>
    public void SetCaretToStartPositionToAvoidFullTextSelection(MemoEdit edit)
    {
        edit.Focus();
        edit.Select(edit.Text.Length, 0);
        edit.ScrollToCaret();
    }
}
