// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
// DevExpress.XtraGrid.Views: the column view that binds, sorts, focuses, selects and raises the
// grid events, the grid and banded views, their options and event arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl? _grid;

        protected BaseView() { }
        protected BaseView(GridControl ownerGrid) { _grid = ownerGrid; }

        public string Name { get; set; } = string.Empty;
        public int DetailHeight { get; set; }
        public BorderStyles BorderStyle { get; set; }
        protected virtual string ViewName => "BaseView";
        internal string ViewNameCore => ViewName;

        public GridControl GridControl
        {
            get => _grid!;
            set
            {
                _grid = value;
                OnGridControlChanged();
            }
        }

        internal GridControl? Grid => _grid;
        internal virtual void OnGridControlChanged() { }

        public event EventHandler? DoubleClick;
        public event KeyEventHandler? KeyDown;

        internal void RaiseDoubleClick(DXMouseEventArgs e) => DoubleClick?.Invoke(this, e);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        protected virtual void OnPropertiesChanged() { }
        public void Focus() => _grid?.Surface.Focus();
        /// <summary>
        /// Both loading-panel calls do nothing in this stub, whereas in DevExpress ShowLoadingPanel
        /// lays a loading indicator over the view until HideLoadingPanel removes it.
        /// </summary>
        public void ShowLoadingPanel() { }
        public void HideLoadingPanel() { }
    }

    /// <summary>
    /// Binds the grid's DataSource by FieldName and keeps the rows in display order: a row handle is
    /// the row's index on screen, which is the list index while the view is unsorted.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        private IList? _list;
        private PropertyDescriptorCollection? _props;
        private IBindingList? _bindingList;
        private List<int> _order = [];
        private readonly List<GridColumn> _visible = [];
        private GridColumn? _sortColumn;
        private bool _sortDescending;
        private int _updateCount;
        private bool _columnsDirty, _rowsDirty, _visibleDirty;
        private bool _pushing, _filling;
        private int _focusedHandle = GridControl.InvalidRowHandle;
        private GridColumn? _focusedColumn;
        private Views.Base.ViewInfo.BaseViewInfo? _viewInfo;

        protected ColumnView() { Columns = CreateColumnCollection(); }
        protected ColumnView(GridControl ownerGrid) : base(ownerGrid) { Columns = CreateColumnCollection(); }

        internal virtual GridColumnCollection CreateColumnCollection() => new(this);

        public GridColumnCollection Columns { get; }
        public GridColumnReadOnlyCollection VisibleColumns => new(DisplayColumns());
        public GridViewAppearances Appearance { get; } = new();
        /// <summary>
        /// This returns the same object as Appearance in this stub; in DevExpress, PaintAppearance
        /// holds the appearances the view actually paints with, which are separate from the ones
        /// set in Appearance.
        /// </summary>
        public GridViewAppearances PaintAppearance => Appearance;
        public GridOptionsBehavior OptionsBehavior { get; } = new();
        public GridOptionsSelection OptionsSelection { get; } = new();
        public GridOptionsCustomization OptionsCustomization { get; } = new();
        public GridOptionsView OptionsView { get; } = new();
        public GridOptionsFind OptionsFind { get; } = new();
        public GridOptionsMenu OptionsMenu { get; } = new();
        public GridOptionsDetail OptionsDetail { get; } = new();
        public GridOptionsEditForm OptionsEditForm { get; } = new();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        /// <summary>
        /// In this stub this is the find box text while the box is visible, and an empty string
        /// otherwise. In DevExpress, ActiveFilterString is the view's filter criteria expression
        /// and does not contain the find panel text.
        /// </summary>
        public string ActiveFilterString => Grid?.FindBox.Visible == true ? Grid.FindBox.Text : string.Empty;
        public int RowHeight { get; set; } = -1;
        public int ColumnPanelRowHeight { get; set; } = -1;

        public event EventHandler<CustomColumnSortEventArgs>? CustomColumnSort;
        public event EventHandler<RowCellCustomDrawEventArgs>? CustomDrawCell;
        public event EventHandler<ColumnHeaderCustomDrawEventArgs>? CustomDrawColumnHeader;
        public event EventHandler<RowObjectCustomDrawEventArgs>? CustomDrawGroupRow;
        public event RowCellStyleEventHandler? RowCellStyle;
        public event EventHandler<RowCellClickEventArgs>? RowCellClick;
        public event EventHandler<CellValueChangedEventArgs>? CellValueChanged;
        public event EventHandler<PopupMenuShowingEventArgs>? PopupMenuShowing;
        public event EventHandler? ColumnFilterChanged;

        internal override void OnGridControlChanged()
        {
            _viewInfo = null;
            if (Grid != null && Grid.MainViewCore == this) Rebind();
        }

        protected override void OnPropertiesChanged()
        {
            _viewInfo = null;
            RefreshData();
        }

        public void BeginUpdate() => _updateCount++;

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount > 0) return;
            if (_visibleDirty)
            {
                _visibleDirty = false;
                var order = Columns.Where(c => c.VisibleIndex >= 0)
                    .Select((c, i) => (c, i, was: _visible.IndexOf(c)))
                    .OrderBy(x => x.c.VisibleIndex).ThenBy(x => x.was < 0 ? int.MaxValue : x.was).ThenBy(x => x.i)
                    .Select(x => x.c).ToList();
                _visible.Clear();
                _visible.AddRange(order);
                for (var i = 0; i < _visible.Count; i++) _visible[i].SetVisibleState(i);
            }
            if (_columnsDirty) SyncColumns();
            else if (_rowsDirty) RefreshData();
        }

        public override void BeginInit() => BeginUpdate();
        public override void EndInit() => EndUpdate();
        /// <summary>
        /// BeginSelection and EndSelection do nothing in this stub; in DevExpress they hold back
        /// selection updates until EndSelection is called.
        /// </summary>
        public void BeginSelection() { }
        public void EndSelection() { }

        #region Data

        internal void Rebind()
        {
            if (_bindingList != null) _bindingList.ListChanged -= OnListChanged;
            _bindingList = null;
            _list = null;
            _props = null;
            var source = Grid?.DataSource;
            if (source != null)
            {
                var list = ListBindingHelper.GetList(source);
                _list = list as IList ?? (list as IEnumerable)?.Cast<object>().ToList();
                if (_list != null)
                {
                    _props = ListBindingHelper.GetListItemProperties(_list);
                    _bindingList = _list as IBindingList;
                    if (_bindingList != null) _bindingList.ListChanged += OnListChanged;
                }
            }
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && _props != null)
            {
                PopulateColumns();
                return;
            }
            SyncColumns();
        }

        public void PopulateColumns()
        {
            if (_props == null) return;
            BeginUpdate();
            try
            {
                foreach (PropertyDescriptor prop in _props)
                    Columns.Add(new GridColumn { FieldName = prop.Name, Caption = prop.DisplayName, Visible = true });
            }
            finally { EndUpdate(); }
            SyncColumns();
        }

        private void OnListChanged(object? sender, ListChangedEventArgs e)
        {
            if (_pushing) return;
            if (e.ListChangedType == ListChangedType.ItemChanged && !_rowsDirty && _updateCount == 0)
            {
                var handle = GetRowHandle(e.NewIndex);
                if (IsValidRowHandle(handle) && Grid != null)
                {
                    FillRow(Grid.Surface.Rows[handle], handle);
                    return;
                }
            }
            if (e.ListChangedType is ListChangedType.PropertyDescriptorAdded or ListChangedType.PropertyDescriptorDeleted or ListChangedType.PropertyDescriptorChanged)
                _props = ListBindingHelper.GetListItemProperties(_list);
            RefreshData();
        }

        public int RowCount => _order.Count;

        public object? GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? _list![_order[rowHandle]] : null;

        /// <summary>The handle of the row showing the item at listSourceRowIndex.</summary>
        public int GetRowHandle(int listSourceRowIndex)
        {
            var handle = _order.IndexOf(listSourceRowIndex);
            return handle >= 0 ? handle : GridControl.InvalidRowHandle;
        }

        public int GetVisibleRowHandle(int visibleIndex) => IsValidRowHandle(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle;
        public int GetVisibleIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? rowHandle : -1;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < _order.Count;
        public bool IsDataRow(int rowHandle) => IsValidRowHandle(rowHandle);
        /// <summary>
        /// This is always 0 because this stub has no group rows; in DevExpress it returns the
        /// number of child rows of a group row.
        /// </summary>
        public int GetChildRowCount(int rowHandle) => 0;

        private PropertyDescriptor? Property(GridColumn? column) =>
            column == null || _props == null ? null : _props.Find(column.FieldName, false);

        private object? ValueAt(int listIndex, GridColumn column) => Property(column)?.GetValue(_list![listIndex]);

        internal object? GetRowCellValue(int rowHandle, GridColumn column) =>
            IsValidRowHandle(rowHandle) ? ValueAt(_order[rowHandle], column) : null;

        public string GetRowCellDisplayText(int rowHandle, GridColumn? column) =>
            column == null ? string.Empty : DisplayText(GetRowCellValue(rowHandle, column));

        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellDisplayText(rowHandle, Columns[fieldName]);

        internal static string DisplayText(object? value) => value is null or DBNull ? string.Empty : Convert.ToString(value) ?? string.Empty;

        public void RefreshData()
        {
            if (_updateCount > 0 || Grid == null)
            {
                _rowsDirty = true;
                return;
            }
            _rowsDirty = false;
            var focused = _focusedHandle;
            BuildOrder();
            FillRows();
            if (IsValidRowHandle(focused)) FocusedRowHandle = focused;
            else if (RowCount > 0) FocusedRowHandle = Math.Min(Math.Max(focused, 0), RowCount - 1);
        }

        private void BuildOrder()
        {
            var count = _list?.Count ?? 0;
            var order = Enumerable.Range(0, count);
            var find = ActiveFilterString.Trim();
            if (find.Length > 0)
            {
                var columns = DisplayColumns();
                order = order.Where(i => columns.Any(c =>
                    DisplayText(ValueAt(i, c)).IndexOf(find, StringComparison.OrdinalIgnoreCase) >= 0));
            }
            _order = order.ToList();
            if (_sortColumn != null && _sortColumn.View == this)
            {
                var column = _sortColumn;
                var sorted = _order.Select((listIndex, pos) => (listIndex, pos)).ToList();
                sorted.Sort((a, b) =>
                {
                    var result = Compare(column, a.listIndex, b.listIndex);
                    if (_sortDescending) result = -result;
                    return result != 0 ? result : a.pos.CompareTo(b.pos);
                });
                _order = sorted.Select(x => x.listIndex).ToList();
            }
        }

        private int Compare(GridColumn column, int listIndex1, int listIndex2)
        {
            if (column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                var args = new CustomColumnSortEventArgs(column, listIndex1, listIndex2, ValueAt(listIndex1, column), ValueAt(listIndex2, column));
                CustomColumnSort(this, args);
                if (args.Handled) return args.Result;
            }
            var v1 = ValueAt(listIndex1, column);
            var v2 = ValueAt(listIndex2, column);
            if (column.SortMode == ColumnSortMode.DisplayText) return string.Compare(DisplayText(v1), DisplayText(v2), StringComparison.CurrentCulture);
            if (v1 is null or DBNull) return v2 is null or DBNull ? 0 : -1;
            if (v2 is null or DBNull) return 1;
            if (v1 is IComparable c1 && v1.GetType() == v2.GetType()) return c1.CompareTo(v2);
            return string.Compare(DisplayText(v1), DisplayText(v2), StringComparison.CurrentCulture);
        }

        internal void SortBy(GridColumn column)
        {
            if (!OptionsCustomization.AllowSort || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            _sortDescending = _sortColumn == column && !_sortDescending;
            _sortColumn = column;
            RefreshData();
            if (Grid == null) return;
            foreach (DataGridViewColumn c in Grid.Surface.Columns)
                c.HeaderCell.SortGlyphDirection = c.Tag == column ? (_sortDescending ? SortOrder.Descending : SortOrder.Ascending) : SortOrder.None;
        }

        private void WriteValue(int rowHandle, GridColumn column, object? value)
        {
            var prop = Property(column);
            if (prop == null || prop.IsReadOnly) return;
            var type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
            object? converted = value;
            if (value is null or DBNull || value is string { Length: 0 } && type != typeof(string))
                converted = prop.PropertyType.IsValueType && Nullable.GetUnderlyingType(prop.PropertyType) == null ? Activator.CreateInstance(type) : (_list is System.Data.DataView ? DBNull.Value : null);
            else if (!type.IsInstanceOfType(value))
                converted = TypeDescriptor.GetConverter(type).ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, value);
            _pushing = true;
            try { prop.SetValue(_list![_order[rowHandle]], converted); }
            finally { _pushing = false; }
        }

        #endregion

        #region Columns

        internal virtual List<GridColumn> DisplayColumns() => _visible.Where(c => c.View == this).ToList();

        /// <summary>
        /// Moves a column among the visible ones. Inside Begin/EndUpdate (the designer's init) the
        /// wanted indexes are only noted and sorted out at EndUpdate, whatever order they came in.
        /// </summary>
        internal void MoveVisible(GridColumn column, int index)
        {
            if (_updateCount > 0)
            {
                column.SetVisibleState(index >= 0 && Columns.IndexOf(column) >= 0 ? index : -1);
                _visibleDirty = _columnsDirty = true;
                return;
            }
            _visible.Remove(column);
            if (index >= 0 && Columns.IndexOf(column) >= 0) _visible.Insert(Math.Min(index, _visible.Count), column);
            else column.SetVisibleState(-1);
            for (var i = 0; i < _visible.Count; i++) _visible[i].SetVisibleState(i);
            OnColumnsChanged();
        }

        internal void OnColumnsChanged()
        {
            _visible.RemoveAll(c => c.View != this);
            if (_updateCount > 0 || Grid == null)
            {
                _columnsDirty = true;
                return;
            }
            SyncColumns();
        }

        private void SyncColumns()
        {
            if (_updateCount > 0 || Grid == null)
            {
                _columnsDirty = true;
                return;
            }
            _columnsDirty = false;
            var surface = Grid.Surface;
            var current = surface.CurrentCell?.ColumnIndex;
            _filling = true;
            try
            {
                surface.Rows.Clear();
                surface.Columns.Clear();
                ApplyOptions();
                foreach (var column in DisplayColumns())
                    surface.Columns.Add(CreateSurfaceColumn(column));
                surface.UpdateHeaderHeight(ColumnPanelRowHeight);
            }
            finally { _filling = false; }
            _rowsDirty = true;
            RefreshData();
        }

        private DataGridViewColumn CreateSurfaceColumn(GridColumn column)
        {
            DataGridViewColumn result;
            // A button edit shows only its button when it hides its text, or when its text is disabled and bound to nothing.
            if (column.ColumnEdit is XtraEditors.Repository.RepositoryItemButtonEdit button
                && (button.HidesText || button.TextEditStyle == XtraEditors.Controls.TextEditStyles.DisableTextEditor && Property(column) == null))
                result = new DataGridViewButtonColumn { Text = button.ButtonText, UseColumnTextForButtonValue = true, FlatStyle = FlatStyle.Flat };
            else if (column.ColumnEdit is XtraEditors.Repository.RepositoryItemCheckEdit)
                result = new DataGridViewCheckBoxColumn();
            else
                result = new DataGridViewTextBoxColumn();
            var editable = OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly
                && column.ColumnEdit?.ReadOnly != true;
            result.Name = column.Name.Length > 0 ? column.Name : column.FieldName;
            result.HeaderText = Markup.Strip(column.GetCaption());
            result.MinimumWidth = Math.Max(2, column.MinWidth);
            result.Width = Math.Max(result.MinimumWidth, column.Width);
            result.FillWeight = Math.Max(1, column.Width);
            result.ReadOnly = !editable;
            result.Tag = column;
            result.SortMode = OptionsCustomization.AllowSort && column.OptionsColumn.AllowSort != DefaultBoolean.False
                ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
            result.Resizable = OptionsCustomization.AllowColumnResizing && column.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
            result.HeaderCell.Style.Alignment = Alignment(column.AppearanceHeader, DataGridViewContentAlignment.MiddleLeft);
            result.HeaderCell.Style.WrapMode = DataGridViewTriState.True;
            result.DefaultCellStyle.Alignment = Alignment(column.AppearanceCell.Options.UseTextOptions ? column.AppearanceCell : Appearance.Row, DataGridViewContentAlignment.MiddleLeft);
            var wrap = OptionsView.RowAutoHeight || column.ColumnEdit is XtraEditors.Repository.RepositoryItemMemoEdit { WordWrap: true };
            result.DefaultCellStyle.WrapMode = wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
            return result;
        }

        internal static DataGridViewContentAlignment Alignment(AppearanceObject appearance, DataGridViewContentAlignment dflt) =>
            appearance.TextOptions.HAlignment switch
            {
                HorzAlignment.Near => DataGridViewContentAlignment.MiddleLeft,
                HorzAlignment.Center => DataGridViewContentAlignment.MiddleCenter,
                HorzAlignment.Far => DataGridViewContentAlignment.MiddleRight,
                _ => dflt,
            };

        internal void ApplyOptions()
        {
            if (Grid == null) return;
            var surface = Grid.Surface;
            if (OptionsFind.AllowFindPanel && OptionsFind.AlwaysVisible) Grid.FindBox.Visible = true;
            // Bands show in the header area also when the column headers are hidden.
            surface.ColumnHeadersVisible = OptionsView.ShowColumnHeaders || surface.BandPanelHeight > 0;
            surface.RowHeadersVisible = OptionsView.ShowIndicator;
            surface.MultiSelect = OptionsSelection.MultiSelect;
            surface.SelectionMode = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect && OptionsSelection.MultiSelect
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            surface.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            // Columns that fill the width need no horizontal scrollbar; under Mono one showing up with the vertical
            // one made both toggle forever at some grid heights, and the grid's repaints starved its neighbours.
            surface.ScrollBars = OptionsView.ColumnAutoWidth ? ScrollBars.Vertical : ScrollBars.Both;
            surface.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            surface.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            surface.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            surface.UpdateHeaderHeight(ColumnPanelRowHeight);
            if (RowHeight > 0) surface.RowTemplate.Height = RowHeight;
            var selected = Appearance.SelectedRow.Options.UseBackColor ? Appearance.SelectedRow.BackColor
                : Appearance.FocusedRow.Options.UseBackColor ? Appearance.FocusedRow.BackColor : SystemColors.Highlight;
            surface.DefaultCellStyle.SelectionBackColor = selected;
            surface.DefaultCellStyle.SelectionForeColor = selected.GetBrightness() > 0.6f ? Color.Black : Color.White;
            if (Appearance.Row.Options.UseFont) surface.DefaultCellStyle.Font = Appearance.Row.Font;
            if (Appearance.HeaderPanel.Options.UseFont) surface.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
        }

        public void BestFitColumns()
        {
            if (Grid == null) return;
            var surface = Grid.Surface;
            foreach (DataGridViewColumn c in surface.Columns)
            {
                // Mono's GetPreferredWidth returns a few pixels whatever the cells hold; AutoResizeColumn measures them.
                surface.AutoResizeColumn(c.Index, DataGridViewAutoSizeColumnMode.AllCells);
                var width = c.Width;
                var column = (GridColumn)c.Tag;
                if (column.MaxWidth > 0) width = Math.Min(width, column.MaxWidth);
                c.Width = Math.Max(c.MinimumWidth, width);
                c.FillWeight = Math.Max(1, c.Width);
            }
        }


        #endregion

        #region Rows on screen

        private Views.Grid.ViewInfo.GridViewInfo? ViewInfo =>
            (_viewInfo ??= Grid?.CreateViewInfo(this)) as Views.Grid.ViewInfo.GridViewInfo;

        private void FillRows()
        {
            if (Grid == null) return;
            var surface = Grid.Surface;
            _filling = true;
            try
            {
                surface.Rows.Clear();
                if (surface.Columns.Count == 0) return;
                var rows = new DataGridViewRow[_order.Count];
                for (var handle = 0; handle < rows.Length; handle++)
                {
                    var row = new DataGridViewRow();
                    row.CreateCells(surface);
                    if (RowHeight > 0) row.Height = RowHeight;
                    FillRow(row, handle);
                    var separator = ViewInfo?.RowSeparatorHeight(handle) ?? 0;
                    // A separator is drawn below the row: the row keeps its height and the separator's is added to it.
                    if (separator > 0) { row.Height += separator; row.DividerHeight = separator; }
                    rows[handle] = row;
                }
                surface.Rows.AddRange(rows);
                // Mono measures too few lines for cells of several lines; each row takes the height of its texts' lines.
                if (OptionsView.RowAutoHeight)
                    foreach (DataGridViewRow row in surface.Rows)
                    {
                        var height = row.Height;
                        foreach (DataGridViewCell cell in row.Cells)
                            if (cell.Value is string text && text.Contains('\n'))
                                height = Math.Max(height, TextRenderer.MeasureText(text, cell.InheritedStyle.Font ?? surface.Font).Height + 8);
                        row.Height = height;
                    }
            }
            finally { _filling = false; }
        }

        private void FillRow(DataGridViewRow row, int handle)
        {
            var surface = Grid!.Surface;
            var wasFilling = _filling;
            _filling = true;
            try
            {
                for (var i = 0; i < surface.Columns.Count; i++)
                {
                    var column = (GridColumn)surface.Columns[i].Tag;
                    if (surface.Columns[i] is DataGridViewButtonColumn) continue;
                    if (surface.IsCurrentCellInEditMode && surface.CurrentCell == row.Cells[i]) continue;
                    var value = ValueAt(_order[handle], column);
                    value = surface.Columns[i] is DataGridViewCheckBoxColumn ? value : value is DBNull ? null
                        : value is string text && column.ColumnEdit?.AllowHtmlDraw == DefaultBoolean.True ? Markup.Strip(text).Trim('\n') : value;
                    if (!Equals(row.Cells[i].Value, value)) row.Cells[i].Value = value;
                }
            }
            finally { _filling = wasFilling; }
        }

        internal GridColumn? ColumnAt(int surfaceColumn) =>
            Grid != null && surfaceColumn >= 0 && surfaceColumn < Grid.Surface.Columns.Count ? Grid.Surface.Columns[surfaceColumn].Tag as GridColumn : null;

        private int SurfaceIndex(GridColumn? column)
        {
            if (Grid == null || column == null) return -1;
            foreach (DataGridViewColumn c in Grid.Surface.Columns)
                if (c.Tag == column) return c.Index;
            return -1;
        }

        #endregion

        #region Focus and selection

        public int FocusedRowHandle
        {
            get => IsValidRowHandle(_focusedHandle) ? _focusedHandle : RowCount > 0 ? 0 : GridControl.InvalidRowHandle;
            set
            {
                if (!IsValidRowHandle(value) || Grid == null) return;
                var surface = Grid.Surface;
                var columnIndex = SurfaceIndex(_focusedColumn);
                if (columnIndex < 0) columnIndex = surface.CurrentCell?.ColumnIndex ?? 0;
                if (columnIndex < 0 || columnIndex >= surface.Columns.Count) columnIndex = 0;
                if (surface.Columns.Count > 0)
                {
                    try { surface.CurrentCell = surface.Rows[value].Cells[columnIndex]; }
                    catch (InvalidOperationException) { }
                }
                SetFocused(value);
            }
        }

        internal void SetFocused(int handle)
        {
            _focusedHandle = handle;
        }

        public GridColumn? FocusedColumn
        {
            get => ColumnAt(Grid?.Surface.CurrentCell?.ColumnIndex ?? -1) ?? _focusedColumn;
            set
            {
                _focusedColumn = value;
                var index = SurfaceIndex(value);
                if (index >= 0 && IsValidRowHandle(FocusedRowHandle))
                {
                    try { Grid!.Surface.CurrentCell = Grid.Surface.Rows[FocusedRowHandle].Cells[index]; }
                    catch (InvalidOperationException) { }
                }
            }
        }

        internal void OnSurfaceCurrentCellChanged()
        {
            var cell = Grid?.Surface.CurrentCell;
            if (cell == null || _filling) return;
            _focusedColumn = ColumnAt(cell.ColumnIndex);
            SetFocused(cell.RowIndex);
        }

        public void MakeRowVisible(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || Grid == null) return;
            // This always scrolls the row to the top, even when it is already on screen;
            // DevExpress MakeRowVisible scrolls only as far as needed to bring the row into view.
            try { Grid.Surface.FirstDisplayedScrollingRowIndex = rowHandle; }
            catch (InvalidOperationException) { }
        }

        public void SelectRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle) && Grid != null)
            {
                if (Grid.Surface.SelectionMode == DataGridViewSelectionMode.FullRowSelect) Grid.Surface.Rows[rowHandle].Selected = true;
                else foreach (DataGridViewCell cell in Grid.Surface.Rows[rowHandle].Cells) cell.Selected = true;
            }
        }

        public void ClearSelection() => Grid?.Surface.ClearSelection();

        public int[] GetSelectedRows()
        {
            if (Grid == null) return [];
            var surface = Grid.Surface;
            IEnumerable<int> rows = surface.SelectionMode == DataGridViewSelectionMode.FullRowSelect
                ? surface.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)
                : surface.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex);
            var result = rows.Where(IsValidRowHandle).Distinct().OrderBy(h => h).ToArray();
            return result.Length == 0 && !OptionsSelection.MultiSelect && IsValidRowHandle(_focusedHandle) ? [_focusedHandle] : result;
        }

        public int SelectedRowsCount => GetSelectedRows().Length;

        public GridCell[] GetSelectedCells()
        {
            if (Grid == null) return [];
            var surface = Grid.Surface;
            IEnumerable<DataGridViewCell> cells = surface.SelectionMode == DataGridViewSelectionMode.FullRowSelect
                ? surface.SelectedRows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                : surface.SelectedCells.Cast<DataGridViewCell>();
            return cells.Where(c => IsValidRowHandle(c.RowIndex) && ColumnAt(c.ColumnIndex) != null)
                .OrderBy(c => c.RowIndex).ThenBy(c => surface.Columns[c.ColumnIndex].DisplayIndex)
                .Select(c => new GridCell(c.RowIndex, ColumnAt(c.ColumnIndex)!)).ToArray();
        }

        public GridColumn[] GetSelectedCells(int rowHandle) =>
            GetSelectedCells().Where(c => c.RowHandle == rowHandle).Select(c => c.Column).ToArray();

        #endregion

        #region Editing

        public bool IsEditing => Grid?.Surface.IsCurrentCellInEditMode == true;
        public bool ShowEditor() => Grid?.Surface.BeginEdit(true) == true;
        public bool PostEditor() => Grid?.Surface.EndEdit() != false;
        public void CloseEditor() => Grid?.Surface.EndEdit();

        internal void OnSurfaceValueChanged(int rowIndex, int columnIndex)
        {
            if (_filling || Grid == null || !IsValidRowHandle(rowIndex)) return;
            var column = ColumnAt(columnIndex);
            if (column == null) return;
            var value = Grid.Surface.Rows[rowIndex].Cells[columnIndex].Value;
            try { WriteValue(rowIndex, column, value); }
            catch (Exception ex) when (ex is FormatException or NotSupportedException or ArgumentException or InvalidCastException)
            {
                FillRow(Grid.Surface.Rows[rowIndex], rowIndex);
                return;
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowIndex, column, value));
            // The handlers may have changed other values of the rows; the grid shows them as they are now.
            for (var handle = 0; !_rowsDirty && handle < _order.Count && handle < Grid.Surface.Rows.Count; handle++)
                FillRow(Grid.Surface.Rows[handle], handle);
        }

        #endregion

        #region Hit testing and events from the surface

        public GridHitInfo CalcHitInfo(Point point) => CalcHitInfoCore(point, new GridHitInfo());

        internal T CalcHitInfoCore<T>(Point point, T info) where T : GridHitInfo
        {
            if (Grid == null) return info;
            var surface = Grid.Surface;
            var hit = surface.HitTest(point.X, point.Y);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell when IsValidRowHandle(hit.RowIndex):
                    info.HitTest = GridHitTest.RowCell;
                    info.RowHandle = hit.RowIndex;
                    info.Column = ColumnAt(hit.ColumnIndex);
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    info.Column = ColumnAt(hit.ColumnIndex);
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = GridHitTest.RowIndicator;
                    info.RowHandle = hit.RowIndex;
                    break;
                case DataGridViewHitTestType.None:
                    info.HitTest = GridHitTest.EmptyRow;
                    break;
            }
            return info;
        }

        internal void RaiseRowCellClick(DataGridViewCellMouseEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null || !IsValidRowHandle(e.RowIndex)) return;
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(e.Button, e.Clicks, e.X, e.Y, e.RowIndex, column));
        }

        /// <summary>A click on a button-edit cell focuses its row first, then raises the item's Click.</summary>
        internal void RaiseButtonClick(int rowIndex, int columnIndex)
        {
            var column = ColumnAt(columnIndex);
            if (column?.ColumnEdit is not XtraEditors.Repository.RepositoryItemButtonEdit button || !IsValidRowHandle(rowIndex)) return;
            FocusedRowHandle = rowIndex;
            button.RaiseClick(this);
        }

        internal bool RaiseStyle(int rowIndex, int columnIndex, DataGridViewCellStyle style)
        {
            var column = ColumnAt(columnIndex);
            if (column == null || !IsValidRowHandle(rowIndex)) return false;
            var appearance = new AppearanceObject();
            Appearance.Row.ApplyTo(appearance);
            if (OptionsView.EnableAppearanceOddRow && rowIndex % 2 == 1) Appearance.OddRow.ApplyTo(appearance);
            column.AppearanceCell.ApplyTo(appearance);
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowIndex, column, GetRowCellValue(rowIndex, column), appearance));
            if (appearance.Options.UseBackColor) style.BackColor = appearance.BackColor;
            if (appearance.Options.UseForeColor) style.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont || appearance.FontStyleDelta != FontStyle.Regular) style.Font = appearance.GetFont();
            if (appearance.Options.UseTextOptions) style.Alignment = Alignment(appearance, style.Alignment);
            return true;
        }

        internal bool HasCustomDrawCell => CustomDrawCell != null;
        internal bool HasCustomDrawHeader => CustomDrawColumnHeader != null;

        internal void RaiseCustomDrawCell(DataGridViewCellPaintingEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null || !IsValidRowHandle(e.RowIndex)) return;
            var appearance = new AppearanceObject();
            appearance.BackColor = e.CellStyle.BackColor;
            appearance.ForeColor = e.CellStyle.ForeColor;
            appearance.Font = e.CellStyle.Font;
            var args = new RowCellCustomDrawEventArgs(e, e.RowIndex, column, Convert.ToString(e.FormattedValue) ?? string.Empty, appearance, GetRowCellValue(e.RowIndex, column));
            CustomDrawCell!(this, args);
            if (args.Handled) e.Handled = true;
        }

        internal void RaiseCustomDrawHeader(DataGridViewCellPaintingEventArgs e, Rectangle bounds)
        {
            var column = ColumnAt(e.ColumnIndex);
            var appearance = new AppearanceObject { Font = e.CellStyle.Font, ForeColor = e.CellStyle.ForeColor };
            Appearance.HeaderPanel.ApplyTo(appearance);
            if (column != null) column.AppearanceHeader.ApplyTo(appearance);
            var args = new ColumnHeaderCustomDrawEventArgs(e, bounds, column, appearance);
            CustomDrawColumnHeader!(this, args);
            if (args.Handled) e.Handled = true;
        }

        internal void ShowPopupMenu(MouseEventArgs e)
        {
            var args = new PopupMenuShowingEventArgs(CalcHitInfo(e.Location));
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && Grid != null) args.Menu.Show(Grid.Surface, e.Location);
        }

        public void ShowFindPanel()
        {
            if (Grid == null || !OptionsFind.AllowFindPanel) return;
            Grid.FindBox.Visible = true;
            Grid.FindBox.Focus();
        }

        internal void HideFindPanel()
        {
            if (Grid == null) return;
            Grid.FindBox.Text = string.Empty;
            Grid.FindBox.Visible = false;
        }

        internal void OnFindTextChanged()
        {
            RefreshData();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, int listSourceRowIndex1, int listSourceRowIndex2, object? value1, object? value2)
        {
            Column = column;
            ListSourceRowIndex1 = listSourceRowIndex1;
            ListSourceRowIndex2 = listSourceRowIndex2;
            Value1 = value1;
            Value2 = value2;
        }

        public GridColumn Column { get; }
        public int ListSourceRowIndex1 { get; }
        public int ListSourceRowIndex2 { get; }
        public object? Value1 { get; }
        public object? Value2 { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object? value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object? Value { get; }
    }

    /// <summary>Painting a cell: Handled suppresses the default painting, DefaultDraw paints it now.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        private readonly DataGridViewCellPaintingEventArgs _paint;
        private bool _defaultDrawn;

        internal RowCellCustomDrawEventArgs(DataGridViewCellPaintingEventArgs paint, int rowHandle, GridColumn column, string displayText, AppearanceObject appearance, object? cellValue)
        {
            _paint = paint;
            RowHandle = rowHandle;
            Column = column;
            DisplayText = displayText;
            Appearance = appearance;
            CellValue = cellValue;
            Cache = new GraphicsCache(paint.Graphics);
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object? CellValue { get; }
        public Rectangle Bounds => _paint.CellBounds;
        public Graphics Graphics => _paint.Graphics;
        public GraphicsCache Cache { get; }
        public AppearanceObject Appearance { get; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }

        /// <summary>
        /// Only the appearance's back and fore colours are applied here, and the cell is painted
        /// with its own formatted value. A changed DisplayText or Appearance.Font is therefore not
        /// painted, unlike DevExpress, whose default drawing uses both.
        /// </summary>
        public void DefaultDraw()
        {
            if (_defaultDrawn) return;
            _defaultDrawn = true;
            if (Appearance.Options.UseBackColor) _paint.CellStyle.BackColor = Appearance.BackColor;
            if (Appearance.Options.UseForeColor) _paint.CellStyle.ForeColor = Appearance.ForeColor;
            _paint.Paint(_paint.ClipBounds, DataGridViewPaintParts.All);
        }
    }

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(int rowHandle, ObjectInfoArgs info) { RowHandle = rowHandle; Info = info; }
        public int RowHandle { get; }
        public ObjectInfoArgs Info { get; }
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum GridMultiSelectMode { RowSelect, CellSelect }
    public enum GridBestFitMode { Default, Fast, Full, Smart }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridFindPanelLocation { Default, Panel, GroupPanel }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class GridViewAppearances
    {
        public AppearanceObject FocusedCell { get; } = new();
        public AppearanceObject FocusedRow { get; } = new();
        public AppearanceObject SelectedRow { get; } = new();
        public AppearanceObject OddRow { get; } = new();
        public AppearanceObject Row { get; } = new();
        public AppearanceObject HeaderPanel { get; } = new();
        public AppearanceObject BandPanel { get; } = new();
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public DefaultBoolean AllowMergedGrouping { get; set; }
        public DefaultBoolean UseAdvancedCustomizationForm { get; set; }
    }

    public class GridOptionsView
    {
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool AllowHtmlDrawHeaders { get; set; }
        public bool AllowCellMerge { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowHorizontalLines { get; set; } = true;
        public bool ShowVerticalLines { get; set; } = true;
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        public GridBestFitMode BestFitMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public WaitAnimationOptions WaitAnimationOptions { get; set; }
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
        public bool AlwaysVisible { get; set; }
        public GridFindPanelLocation FindPanelLocation { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
    }

    public class GridOptionsEditForm
    {
        public int PopupEditFormWidth { get; set; }
    }

    /// <summary>The plain grid view: rows of the DataSource under the visible columns.</summary>
    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl ownerGrid) : base(ownerGrid) { }
        protected override string ViewName => "GridView";
        /// <summary>The column that takes the width left over by the others.</summary>
        public GridColumn? AutoFillColumn { get; set; }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object? cellValue, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object? CellValue { get; }
        public AppearanceObject Appearance { get; }
    }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseButtons button, int clicks, int x, int y, int rowHandle, GridColumn column)
            : base(button, clicks, x, y, 0)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public bool Handled { get; set; }
    }

    public class HeaderObjectInfoArgs : ObjectInfoArgs
    {
        public Rectangle CaptionRect { get; set; }
        public string Caption { get; set; } = string.Empty;
    }

    /// <summary>Painting a column header: Painter.DrawObject paints the default header, Handled keeps the grid from painting it.</summary>
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        internal ColumnHeaderCustomDrawEventArgs(DataGridViewCellPaintingEventArgs paint, Rectangle bounds, GridColumn? column, AppearanceObject appearance)
        {
            Column = column;
            Appearance = appearance;
            Graphics = paint.Graphics;
            Cache = new GraphicsCache(paint.Graphics);
            Bounds = bounds;
            Info = new HeaderObjectInfoArgs
            {
                Bounds = bounds,
                CaptionRect = Rectangle.Inflate(bounds, -3, -2),
                Caption = column == null ? string.Empty : Markup.Strip(column.GetCaption()),
                Cache = Cache,
            };
            Painter = new ObjectPainter(info =>
            {
                paint.Paint(paint.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                Appearance.DrawString(Cache, Info.Caption, Info.CaptionRect);
            });
        }

        public GridColumn? Column { get; }
        public HeaderObjectInfoArgs Info { get; }
        public AppearanceObject Appearance { get; }
        public ObjectPainter Painter { get; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridHitInfo hitInfo) { HitInfo = hitInfo; }
        public GridHitInfo HitInfo { get; }
        public DXPopupMenu Menu { get; } = new();
        public bool Allow { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, EmptyRow, RowCell, Column, ColumnButton, RowIndicator, Row, GroupPanel, Band }

    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn? Column { get; internal set; }
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InColumn => HitTest == GridHitTest.Column;
    }

    public class GridGroupRowInfo : ObjectInfoArgs
    {
        public GridColumn? Column { get; set; }
        public string GroupText { get; set; } = string.Empty;
        public string GroupValueText { get; set; } = string.Empty;
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>A grid view whose columns sit in bands; the band captions head groups of column headers.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView() { Bands = new GridBandCollection(this, null); }
        public BandedGridView(GridControl ownerGrid) : base(ownerGrid) { Bands = new GridBandCollection(this, null); }

        protected override string ViewName => "BandedGridView";
        internal override GridColumnCollection CreateColumnCollection() => new BandedGridColumnCollection(this);
        public new BandedGridColumnCollection Columns => (BandedGridColumnCollection)base.Columns;
        public GridBandCollection Bands { get; }
        public event EventHandler<BandHeaderCustomDrawEventArgs>? CustomDrawBandHeader;

        /// <summary>Visible columns in band order, each band's own in their visible order.</summary>
        internal override List<GridColumn> DisplayColumns()
        {
            if (Bands.Count == 0) return base.DisplayColumns();
            var rank = base.DisplayColumns().Select((c, i) => (c, i)).ToDictionary(x => x.c, x => x.i);
            return Bands.Where(b => b.Visible)
                .SelectMany(b => b.AllColumns().Where(rank.ContainsKey).OrderBy(c => rank[c]).Cast<GridColumn>())
                .Distinct().ToList();
        }

        /// <summary>Bands from the top level down to the one holding the column.</summary>
        internal List<GridBand> BandPath(GridColumn column)
        {
            var path = new List<GridBand>();
            for (var band = (column as BandedGridColumn)?.OwnerBand; band != null; band = band.ParentBand) path.Insert(0, band);
            return path;
        }

        internal int BandDepth => Bands.Count == 0 ? 0 : Bands.Max(Depth);
        private static int Depth(GridBand band) => 1 + (band.Children.Count == 0 ? 0 : band.Children.Max(Depth));

        internal void RaiseCustomDrawBandHeader(BandHeaderCustomDrawEventArgs e) => CustomDrawBandHeader?.Invoke(this, e);

        public new BandedGridHitInfo CalcHitInfo(Point point)
        {
            var info = CalcHitInfoCore(point, new BandedGridHitInfo());
            var band = Grid?.Surface.BandAt(point);
            if (band != null)
            {
                info.HitTest = DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.Band;
                info.InBandPanel = true;
                info.Band = band;
                info.Column = null;
            }
            return info;
        }
    }

    public class BandHeaderCustomDrawEventArgs : EventArgs
    {
        internal BandHeaderCustomDrawEventArgs(GridBand band, Graphics graphics, Rectangle bounds, AppearanceObject appearance)
        {
            Band = band;
            Graphics = graphics;
            Cache = new GraphicsCache(graphics);
            Bounds = bounds;
            Appearance = appearance;
            Info = new HeaderObjectInfoArgs { Bounds = bounds, CaptionRect = Rectangle.Inflate(bounds, -3, -2), Caption = Markup.Strip(band.Caption), Cache = Cache };
        }

        public GridBand Band { get; }
        public HeaderObjectInfoArgs Info { get; }
        public Graphics Graphics { get; }
        public GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }
}
