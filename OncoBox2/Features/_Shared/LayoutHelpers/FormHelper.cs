/*
 * Static helpers give tab controls, MDI tabs, grids, flyouts and forms a shared look and
 * behaviour: tab header colours, row or cell selection styling, flyout sizing, a find panel,
 * copying to the clipboard, group-row counts, filter count labels, vertical headers and mismatch
 * highlighting. Most public methods either set properties on the control they are given or
 * subscribe handlers to its events, so calling one twice on the same control adds a second
 * handler. Copying starts from a key press or a context menu item, and SaveSelectedDataToClipboard
 * then chooses GetSelectedRows or GetSelectedValues from the multi-select mode that
 * AddCopyFunctionalityToGrid set earlier. The shared colour fields are read only when a
 * configuration method runs.
 */
using System.Reflection;
using OncoBox2.Logic;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTabbedMdi;

namespace OncoBox2.Features._Shared.LayoutHelpers;

public class FormHelper
{
    /// <summary>
    /// Used for active tab headers and for focused and selected grid rows; as a mutable static
    /// field, a new value only affects controls configured after the change.
    /// </summary>
    public static Color SelectionColor = Color.FromArgb(150, 200, 220);
    // Light blue for hover
    public static Color HighlightColor = Color.FromArgb(237, 247, 250);

    #region Layout and Controls

    // Applies consistent tab header styling (active header color and text alignment)
    // so callers don't repeat it on every tab.
    public static void ConfigureTabHeaders(XtraTabControl tabControl)
    {
        // Appearance values are applied only when their matching Use flag is true, which is why
        // each setting below is paired with its Options flag.
        tabControl.AppearancePage.Header.TextOptions.HAlignment = HorzAlignment.Center;
        tabControl.AppearancePage.Header.Options.UseTextOptions = true;

        tabControl.AppearancePage.HeaderActive.BackColor = SelectionColor;
        tabControl.AppearancePage.HeaderActive.ForeColor = Color.Black;
        tabControl.AppearancePage.HeaderActive.Options.UseBackColor = true;
        tabControl.AppearancePage.HeaderActive.Options.UseForeColor = true;
        tabControl.AppearancePage.HeaderActive.TextOptions.HAlignment = HorzAlignment.Center;
        tabControl.AppearancePage.HeaderActive.Options.UseTextOptions = true;

        // The hot-tracked header, the one under the mouse, gets the lighter HighlightColor.
        tabControl.AppearancePage.HeaderHotTracked.BackColor = HighlightColor;
        tabControl.AppearancePage.HeaderHotTracked.Options.UseBackColor = true;
    }

    // XtraTabbedMdiManager overload — same style, MDI tabs instead of a regular XtraTabControl.
    public static void ConfigureTabHeaders(XtraTabbedMdiManager mdiManager)
    {
        mdiManager.AppearancePage.Header.TextOptions.HAlignment = HorzAlignment.Center;
        mdiManager.AppearancePage.Header.Options.UseTextOptions = true;

        mdiManager.AppearancePage.HeaderActive.BackColor = SelectionColor;
        mdiManager.AppearancePage.HeaderActive.ForeColor = Color.Black;
        mdiManager.AppearancePage.HeaderActive.Options.UseBackColor = true;
        mdiManager.AppearancePage.HeaderActive.Options.UseForeColor = true;
        mdiManager.AppearancePage.HeaderActive.TextOptions.HAlignment = HorzAlignment.Center;
        mdiManager.AppearancePage.HeaderActive.Options.UseTextOptions = true;

        // Kept identical to the XtraTabControl overload so MDI tabs and ordinary tabs look the
        // same.
        mdiManager.AppearancePage.HeaderHotTracked.BackColor = HighlightColor;
        mdiManager.AppearancePage.HeaderHotTracked.Options.UseBackColor = true;
    }

    /// <summary>
    /// Recurses depth-first through the whole child tree, so LayoutControls nested at any depth
    /// lose end-user customization; other controls are only descended into.
    /// </summary>
    public static void DisableLayoutsCustomization(Control ctrl)
    {
        var layoutControl = ctrl as LayoutControl;
        if (layoutControl is not null)
        {
            layoutControl.AllowCustomization = false;
        }

        foreach (Control control in ctrl.Controls)
        {
            DisableLayoutsCustomization(control);
        }
    }

    public static void SetRowSelection(GridView gridView, bool isGridEditable = false)
    {
        // Read-only unless the caller passes true; the following settings give whole-row focus
        // with no separate focused-cell highlight.
        gridView.OptionsBehavior.Editable = isGridEditable;
        gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        SetSelectionColor(gridView);
        // Keeps selected rows painted while the grid does not have focus.
        gridView.OptionsSelection.EnableAppearanceHideSelection = false;
    }

    /// <summary>
    /// At least 1050 px of screen height gives the optimal size; otherwise the screen size minus
    /// 100 px width and 200 px height is used. Example: a 1366x768 screen gives 1266x568, whatever
    /// the optional arguments are.
    /// </summary>
    public static void SetFlyoutSize(Control control, int optimalWidth = 1200, int optimalHeight = 860)
    {
        var minHeightValue = 1050;

        // PrimaryScreen is nullable, so the first entry of AllScreens is the fallback.
        Rectangle screenBounds =
            Screen.PrimaryScreen?.Bounds
            ?? Screen.AllScreens[0].Bounds;

        if (screenBounds.Height >= minHeightValue)
        {
            control.Size = new Size(optimalWidth, optimalHeight);
            return;
        }
        control.Size = new Size(screenBounds.Width - 100, screenBounds.Height - 200);
    }

    // Wires a grid's column-filter changes to refresh two "distinct cases/patients"
    // labels. The generic parameter keeps this helper usable for different grids
    // without referring to their specific row types.
    public static void SetupGridColumnFilterLabels<TRow>(
        GridView gridView,
        LabelControl lblCases,
        LabelControl lblPatients,
        Func<int> getTotalCases,
        Func<int> getTotalPatients,
        Func<TRow, string> getCaseId,
        Func<TRow, string> getPatientId)
        where TRow : class
    {
        // Equal minimum and maximum width (80) keep the labels from changing size when the text
        // switches between "N" and "n / N"; a height of 0 leaves height unconstrained.
        lblCases.MaximumSize = new Size(80, 0);
        lblCases.MinimumSize = new Size(80, 0);
        lblPatients.MaximumSize = new Size(80, 0);
        lblPatients.MinimumSize = new Size(80, 0);

        // Only column filter changes refresh the labels, so they stay empty until the first filter
        // change unless RefreshGridFilterLabels is called directly.
        gridView.ColumnFilterChanged += (s, e) =>
            RefreshGridFilterLabels(gridView, lblCases, lblPatients, getTotalCases, getTotalPatients, getCaseId, getPatientId);
    }

    // Recomputes both labels from the grid's currently-visible (filtered) rows.
    public static void RefreshGridFilterLabels<TRow>(
        GridView gridView,
        LabelControl lblCases,
        LabelControl lblPatients,
        Func<int> getTotalCases,
        Func<int> getTotalPatients,
        Func<TRow, string> getCaseId,
        Func<TRow, string> getPatientId)
        where TRow : class
    {
        // With no active filter, the totals from the callbacks are shown as plain numbers and no
        // rows are scanned.
        if (string.IsNullOrEmpty(gridView.ActiveFilterString))
        {
            lblCases.Text = getTotalCases().ToString();
            lblPatients.Text = getTotalPatients().ToString();
            return;
        }

        // The sets count ids rather than rows, so several rows for one case count once; a null id
        // counts as one distinct value.
        var distinctCases = new HashSet<string>();
        var distinctPatients = new HashSet<string>();

        for (var i = 0; i < gridView.RowCount; i++)
        {
            // Visible indexes are mapped to row handles; group rows fail IsDataRow and rows of
            // another type fail the TRow check, and both are skipped.
            var rowHandle = gridView.GetVisibleRowHandle(i);
            if (!gridView.IsDataRow(rowHandle)) continue;
            if (gridView.GetRow(rowHandle) is not TRow row) continue;

            distinctCases.Add(getCaseId(row));
            distinctPatients.Add(getPatientId(row));
        }

        // Example: filtered rows holding 3 distinct case ids out of 10 total cases show "3 / 10".
        lblCases.Text = $"{distinctCases.Count} / {getTotalCases()}";
        lblPatients.Text = $"{distinctPatients.Count} / {getTotalPatients()}";
    }

    #endregion

    #region Advanced Grid Functions

    public static void AddAbiltyToShowRecordCountWhenGroupedByColumnGrid(GridView aGridview)
    {
        // Each call adds another subscription to the same static handler.
        aGridview.CustomDrawGroupRow += gridView_ShowRecordCountWhenGroupedByColumn;
    }

    private static void gridView_ShowRecordCountWhenGroupedByColumn(object sender, RowObjectCustomDrawEventArgs e)
    {
        var gridView = sender as GridView;
        if (gridView == null) return;

        var gridGroupRowInfo = e.Info as GridGroupRowInfo;
        if (gridGroupRowInfo == null) return;

        // A column with an empty caption falls back to its ToString text.
        var groupColumnName = gridGroupRowInfo.Column.Caption;
        if (gridGroupRowInfo.Column.Caption == string.Empty) groupColumnName = gridGroupRowInfo.Column.ToString();

        // Produces text such as "Status : Open (Anzahl: 4)"; GetChildRowCount counts the immediate
        // children of the group row, which are subgroups when grouping is nested.
        gridGroupRowInfo.GroupText = string.Format("{0} : {1} ({2}: {3})",
            groupColumnName,
            gridGroupRowInfo.GroupValueText,
            @"Anzahl", //Anzahl
            gridView.GetChildRowCount(e.RowHandle)
        );
    }

    public static void AddSearchFunctionalityToGrid(GridView aGridview)
    {
        // The find panel is allowed but stays hidden until Ctrl+F opens it.
        aGridview.OptionsFind.AllowFindPanel = true;
        aGridview.OptionsFind.AlwaysVisible = false;

        aGridview.KeyDown += gridView_KeyDown_for_Search;
    }

    private static void gridView_KeyDown_for_Search(object sender, KeyEventArgs e)
    {
        var gridView = sender as GridView;
        if (gridView == null) return;

        if (e.Control && e.KeyCode == Keys.F)
        {
            // Skipped while a cell editor is open, so the editor still receives Ctrl+F.
            if (!gridView.IsEditing)
            {
                gridView.ShowFindPanel();
                gridView.Focus();
                e.Handled = true;
            }
        }
    }

    public static void DisableColumnHeaderRightClick(GridView gridView)
    {
        // Only the column header menu is blocked; menus on cells and other areas are left to other
        // handlers.
        gridView.PopupMenuShowing += (s, e) =>
        {
            if (e.HitInfo.HitTest == GridHitTest.Column)
            {
                e.Allow = false;
            }
        };
    }

    // Allows to copy tabluar data from the grid to the windows clipboard. When the data is in clipboard you can paste it at once in an edit control.
    public static void AddCopyFunctionalityToGrid(GridView aGridview, bool useRowSelection = false)
    {
        // The selection mode chosen here later decides whether whole rows or single cells are
        // copied.
        if (useRowSelection)
        {
            SetGridViewMultiselectForRowCopy(aGridview);
        }
        else
        {

            SetGridViewMultiselectForCopy(aGridview);
        }
        aGridview.KeyDown += gridView_KeyDown_for_Copy;

        // The lambda captures the grid so the menu item can copy from it without a sender cast.
        aGridview.PopupMenuShowing += (s, e) => gridView_PopupMenuShowing_CopyOnly(s, e, aGridview);
    }

    private static void gridView_PopupMenuShowing_CopyOnly(object sender, PopupMenuShowingEventArgs e,
        GridView gridView)
    {
        // Over a data cell the copy item is added to the menu; over any other area, such as
        // headers, group rows or empty space, no menu is shown.
        if (e.HitInfo.HitTest == GridHitTest.RowCell)
        {
            AddCopyDXMenuItem(e, gridView);
            return;
        }

        e.Allow = false;
    }

    private static void AddCopyDXMenuItem(PopupMenuShowingEventArgs e, GridView gridView)
    {
        // Init group DXMenu item
        var gridCopyOption = new DXMenuItem();
        gridCopyOption.Caption = "Kopieren";

        // The icon comes from an embedded resource; if the stream is missing, the item is shown
        // without an image.
        var imageStream =
            Assembly.GetExecutingAssembly().GetManifestResourceStream("OncoBox2.Resources.copy_16x16.png");
        if (imageStream != null) gridCopyOption.Image = new Bitmap(imageStream);

        // The selection is read when the item is clicked, not when the menu opens.
        gridCopyOption.Click += (b, c) => { SaveSelectedDataToClipboard(gridView); };

        e.Menu.Items.Add(gridCopyOption);
    }

    private static void gridView_KeyDown_for_Copy(object sender, KeyEventArgs e)
    {
        var gridView = sender as GridView;
        if (gridView == null) return;

        if (e.Control)
        {
            // Ctrl+C and Ctrl+Insert copy only when no editor is open, so copying text inside an
            // active editor keeps working.
            if (e.KeyCode == Keys.C || e.KeyCode == Keys.Insert)
                if (!gridView.IsEditing)
                {
                    SaveSelectedDataToClipboard(gridView);
                    e.Handled = true;
                }

            return;
        }
    }

    private static void SaveSelectedDataToClipboard(GridView view)
    {
        // RowSelect mode copies every visible column of the selected rows; cell mode copies only
        // the selected cells.
        var selectedValues = view.OptionsSelection.MultiSelectMode == GridMultiSelectMode.RowSelect
            ? GetSelectedRows(view)
            : GetSelectedValues(view);
        // Wrapped as Unicode text so it pastes as plain tab-separated text.
        var dataObj = new DataObject(DataFormats.UnicodeText, selectedValues);

        Clipboard.Clear();
        // copy=false leaves the data on the clipboard only while the application runs; up to 5
        // attempts 250 ms apart cover the case where another process briefly holds the clipboard.
        Clipboard.SetDataObject(dataObj, false, 5, 250);
    }

    /// <summary>
    /// Uses display (formatted) text, puts tabs between columns and CRLF between rows, with no
    /// trailing separator. Example: two selected rows over three visible columns give
    /// "a\tb\tc\r\nd\te\tf".
    /// </summary>
    public static string GetSelectedRows(GridView view)
    {
        if (null == view) return string.Empty;
        if (view.SelectedRowsCount == 0) return "";

        var result = "";
        for (var index = 0; index <= view.SelectedRowsCount - 1; index++)
        {
            var rowHandle = view.GetSelectedRows()[index];
            for (var i = 0; i < view.VisibleColumns.Count; i++)
            {
                result += view.GetRowCellDisplayText(rowHandle, view.VisibleColumns[i]);

                if (i != view.VisibleColumns.Count - 1)
                {
                    result += "\t";
                }
            }

            if (index != view.SelectedRowsCount - 1)
            {
                result += "\r\n";
            }
        }

        return result;
    }


    /// <summary>
    /// Walks the selected cells row by row. When more than one cell is selected, every cell is
    /// followed by a tab and every row by CRLF, the last ones included, so a 2x2 block gives
    /// "a\tb\t\r\nc\td\t\r\n"; a single cell copies just its value.
    /// </summary>
    public static string GetSelectedValues(GridView view)
    {
        if (null == view) return string.Empty;
        if (view.SelectedRowsCount == 0) return string.Empty;

        string result = "";
        var selectedRows = view.GetSelectedRows();
        // The total cell count across the whole grid, not per row, decides whether separators are
        // written.
        var nrSelectedCells = view.GetSelectedCells().Count();
        foreach (var rowHandle in selectedRows)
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

    private static void SetGridViewMultiselectForCopy(GridView aGridview)
    {
        aGridview.OptionsSelection.MultiSelect = true;
        // Cell selection with the row indicator enabled, so clicking the indicator still selects a
        // whole row of cells.
        aGridview.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;

        aGridview.OptionsSelection.EnableAppearanceFocusedCell = true;
        aGridview.OptionsSelection.EnableAppearanceFocusedRow = false;
        aGridview.OptionsSelection.EnableAppearanceHideSelection = false;
        aGridview.OptionsSelection.UseIndicatorForSelection = true;

        SetSelectionColor(aGridview);
    }

    private static void SetGridViewMultiselectForRowCopy(GridView aGridview)
    {
        // Starts from the read-only row-focus setup, then enables multi-row selection on top of
        // it.
        SetRowSelection(aGridview);
        aGridview.OptionsSelection.MultiSelect = true;
        aGridview.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        aGridview.OptionsSelection.EnableAppearanceFocusedCell = false;
        aGridview.OptionsSelection.EnableAppearanceFocusedRow = true;
        aGridview.OptionsSelection.EnableAppearanceHideSelection = false;
        aGridview.OptionsSelection.UseIndicatorForSelection = false;
    }

    private static void SetSelectionColor(GridView aGridview)
    {
        // The same colour is used for the focused cell, the focused row and selected rows, so they
        // look alike.
        Color selectionColor = SelectionColor;

        aGridview.Appearance.FocusedCell.BackColor = selectionColor;
        aGridview.Appearance.FocusedRow.BackColor = selectionColor;
        aGridview.Appearance.SelectedRow.BackColor = selectionColor;
    }

    public static void SetCaretToStartPositionToAvoidFullTextSelection(MemoEdit edit)
    {
        // Focuses the editor, then moves the caret to the end of the text with an empty selection
        // and scrolls to it, so focusing does not leave all the text selected.
        edit.Focus();
        edit.Select(edit.Text.Length, 0);
        edit.ScrollToCaret();
    }

    #endregion


    #region Specialised Grid Functions

    public static void SetGridViewPropertiesForMatrixEQ(GridView aGridview)
    {
        aGridview.Appearance.Row.TextOptions.HAlignment = HorzAlignment.Center;
        aGridview.BorderStyle = BorderStyles.Style3D;
    }


    /// <summary>
    /// Fix for unreadable vertical lettering in custom drawn header cell.
    /// </summary>
    /// <param name="view"></param>
    public static void SetBestHeaderHeight(GridView view)
    {
        // BeginUpdate and EndUpdate batch the repaint; the panel height only grows, ending at the
        // larger of its current value and the tallest vertical caption.
        view.BeginUpdate();
        foreach (GridColumn column in view.Columns)
        {
            int height = GetVerticalTextHeight(view, column.Caption);
            view.ColumnPanelRowHeight = Math.Max(height, view.ColumnPanelRowHeight);
        }

        view.EndUpdate();
    }

    private static int GetVerticalTextHeight(GridView view, string text)
    {
        // Measures with the header panel font and a vertical direction flag, so the returned
        // Height is the length of the rotated caption; 1000 is the layout width passed to
        // MeasureString.
        AppearanceObject appearance = view.PaintAppearance.HeaderPanel;
        var sf = new StringFormat();
        sf.FormatFlags = StringFormatFlags.DirectionVertical;

        return view.GridControl.CreateGraphics()
            .MeasureString(text, appearance.GetFont(), 1000, sf)
            .ToSize()
            .Height;
    }

    public static Color GetHeaderBackgroundColorFromMetropolisSkin()
    {
        // Bacgroundcolor of header cell with headline.
        return Color.FromArgb(246, 246, 246);
    }

    /// <summary>
    /// Draws the header background through the painter, then the caption rotated 270 degrees in
    /// black Tahoma 8.25; Handled stops the default caption drawing. Pair it with
    /// SetBestHeaderHeight so the panel is tall enough for the text.
    /// </summary>
    public static void SetHeaderTextVerticallyCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e)
    {
        if (e.Column is null) return;

        // Forcing Normal state makes hovered and pressed headers draw like the others.
        e.Info.State = ObjectState.Normal;
        e.Appearance.ForeColor = GetHeaderBackgroundColorFromMetropolisSkin();
        e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        e.Appearance.TextOptions.VAlignment = VertAlignment.Center;
        e.Painter.DrawObject(e.Info);
        e.Handled = true;
        var f1 = new Font("Tahoma", 8.25f, FontStyle.Regular);
        e.Appearance.DrawVString(e.Cache, e.Column.Caption, f1, Brushes.Black, e.Info.CaptionRect, e.Appearance.GetStringFormat(), 270);
    }

    public static void SetBackgroundColorForCellsAtMatrix(object sender, RowCellStyleEventArgs e, int aEndYear)
    {
    }

    /// <summary>
    /// Meant as a RowCellStyle handler; it applies to every cell it is attached to.
    /// </summary>
    public static void SetWhiteBackgroundColorForCells(object sender, RowCellStyleEventArgs e)
    {
        e.Appearance.BackColor = Color.White;
        e.Appearance.ForeColor = Color.Black;
    }

    private static void SetGridViewPropertiesStandardWithHiddenGroup(GridView aGridview)
    {
        // Behavior
        aGridview.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
        aGridview.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
        aGridview.OptionsBehavior.Editable = false;
        aGridview.OptionsBehavior.ReadOnly = false;

        // Options for Customization
        aGridview.OptionsCustomization.AllowFilter = false;
        aGridview.OptionsCustomization.AllowQuickHideColumns = false;
        aGridview.OptionsCustomization.AllowGroup = false;
        aGridview.OptionsCustomization.AllowSort = false;
        aGridview.OptionsCustomization.AllowColumnMoving = false;

        // Options for Menus
        aGridview.OptionsMenu.EnableColumnMenu = false;
        aGridview.OptionsMenu.EnableFooterMenu = false;
        aGridview.OptionsMenu.EnableGroupPanelMenu = false;
        aGridview.OptionsMenu.ShowAutoFilterRowItem = false;
        aGridview.OptionsMenu.ShowDateTimeGroupIntervalItems = false;

        // Options for Views
        aGridview.OptionsView.RowAutoHeight = true;
        aGridview.OptionsView.ColumnAutoWidth = true;
        aGridview.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
        aGridview.OptionsView.ShowAutoFilterRow = false;
        aGridview.OptionsView.ShowGroupPanel = false;
        aGridview.OptionsView.ShowGroupExpandCollapseButtons = false;
        aGridview.OptionsView.AllowCellMerge = false;
    }

    // Gives the cell at targetRowHandle/targetFieldName a red background and a black
    // border when the values returned by getValueA / getValueB differ. The value-reading
    // lambdas keep this helper decoupled from any specific row type.
    public static void AddMismatchHighlight(
        GridView view,
        int targetRowHandle,
        string targetFieldName,
        Func<string> getValueA,
        Func<string> getValueB)
    {
        // Both handlers run on every paint of the target cell and call the two value callbacks
        // each time, so the highlight follows the current values.
        view.RowCellStyle += (sender, e) =>
        {
            if (e.RowHandle != targetRowHandle) return;
            if (e.Column.FieldName != targetFieldName) return;
            if (getValueA() != getValueB())
                e.Appearance.BackColor = Color.FromArgb(247, 128, 130);
        };

        view.CustomDrawCell += (sender, e) =>
        {
            if (e.RowHandle != targetRowHandle) return;
            if (e.Column.FieldName != targetFieldName) return;
            if (getValueA() != getValueB())
            {
                // Default drawing runs first and the border is drawn over it; inflating by -1
                // keeps the 2 px pen inside the cell bounds.
                e.DefaultDraw();
                using Pen pen = new Pen(Color.Black, 2);
                Rectangle r = Rectangle.Inflate(e.Bounds, -1, -1);
                e.Graphics.DrawRectangle(pen, r);
                e.Handled = true;
            }
        };
    }

    /// <summary>
    /// Meant as a CustomDrawCell handler: the cell is painted normally, a gray border is added, and
    /// Handled stops the grid from painting over it.
    /// </summary>
    public static void DrawBorderForCellsInGridview(object sender, RowCellCustomDrawEventArgs e)
    {
        var gridView = sender as GridView;
        if (gridView == null) return;

        CellDrawHelper.DoDefaultDrawCell(gridView, e);

        CellDrawHelper.DrawCellBorderGray(e);

        e.Handled = true;
    }

    #endregion

    #region Helper Functions

    /// <summary>
    /// Centers on the WorkingArea,
    /// not the raw screen bounds.
    /// Keeps the form inside the visible workspace on any monitor.
    /// </summary>
    /// <param name="form">Form</param>
    public static void KeepContentCentered(Form form)
    {
        // The form's client size at call time becomes the fixed content size.
        var designSize = form.ClientSize;

        var host = new Panel
        {
            Name = "pnlCenteredContentHost",
            Size = designSize
        };

        // Controls are copied to an array first because the collection is cleared before they are
        // reparented into the host panel.
        var existingControls = new Control[form.Controls.Count];
        form.Controls.CopyTo(existingControls, 0);
        form.Controls.Clear();

        host.Controls.AddRange(existingControls);
        form.Controls.Add(host);

        // The panel is re-centred on every client resize, as well as once right away.
        form.ClientSizeChanged += (_, _) => CenterHost();

        // First centering on open
        CenterHost();

        void CenterHost()
        {
            var clientSize = form.ClientSize;

            // Example: a design size of 800x600 in a 1000x500 client gives an 800x500 panel at
            // left 100, top 0; content beyond the smaller dimension is clipped.
            var targetWidth = Math.Min(designSize.Width, clientSize.Width);
            var targetHeight = Math.Min(designSize.Height, clientSize.Height);
            var left = Math.Max(0, (clientSize.Width - targetWidth) / 2);
            var top = Math.Max(0, (clientSize.Height - targetHeight) / 2);

          host.Bounds = new Rectangle(left, top, targetWidth, targetHeight);
        }
    }

    #endregion
}
