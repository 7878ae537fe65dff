/*
 * Floating popup that lists a GridView's captioned columns as checkboxes and sets each column's
 * Visible flag directly when its box changes. Columns in the fixed set come first and stay listed
 * but disabled, so they are never toggled; the rest are sorted by caption. _allColumns holds every
 * listed column and _columns only those matching the search, with list item i standing for
 * _columns[i]. Each visibility change calls the optional callback and refreshes the select-all
 * box. ToggleColumnChooser creates, places and shows the popup, which closes on Escape or when it
 * loses focus.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Images;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace OncoBox2.Features._Shared.UI;

/// <summary>
/// Generic, view-agnostic column-chooser popup for any DevExpress GridView.
/// Fixed columns (given by field name) are always shown and non-togglable.
/// All other columns are toggled via checkboxes in a filterable list.
/// </summary>
public sealed class FrmColumnChooserPopup : XtraForm
{
	private const string ColumnSelectorIconResourceName = "btnShowColumnSelector.ImageOptions.SvgImage";
	private const string ColumnSelectorIconResourceTypeName = "OncoBox2.Features.Lunge.AddOnDocu.Documentation.UI.FrmAddOnDocumentation, OncoBox2.Lunge";

	private readonly GridView _gridView;
	private readonly List<GridColumn> _allColumns = [];
	private readonly List<GridColumn> _columns = [];
	private readonly ISet<string> _fixedFieldNames;
	private readonly ISet<string> _defaultVisibleFieldNames;
	/// <summary>
	/// Optional callback run once after each batch of visibility changes: a single toggle, select
	/// all, or reset.
	/// </summary>
	private readonly Action? _afterVisibilityChanged;

	private readonly SearchControl _txtSearch = new();
	private readonly CheckEdit _cbSelectAll = new();
	private readonly CheckedListBoxControl _list = new();
	private readonly SimpleButton _btnReset = new();
	/// <summary>
	/// True while UpdateSelectAllState sets the select-all box, so OnSelectAllChanged ignores that
	/// change instead of applying it to every column.
	/// </summary>
	private bool _updating;

	public FrmColumnChooserPopup(GridView gridView, ISet<string> fixedFieldNames, ISet<string>? defaultVisibleFieldNames = null, Action? afterVisibilityChanged = null)
	{
		_gridView = gridView;
		_fixedFieldNames = fixedFieldNames;
		// Without explicit defaults, Reset hides every non-fixed column, since the defaults then
		// equal the fixed set, which Reset never touches.
		_defaultVisibleFieldNames = defaultVisibleFieldNames ?? fixedFieldNames;
		_afterVisibilityChanged = afterVisibilityChanged;
		// The controls must exist before LoadAllColumns sets Height and ApplyFilter fills the
		// list; events are hooked last.
		BuildForm();
		LoadAllColumns();
		ApplyFilter(string.Empty);
		SubscribeEvents();
	}

	public static SimpleButton CreateColumnSelectorButton(IStyleController styleController, EventHandler clickHandler)
	{
		var button = new SimpleButton
		{
			StyleController = styleController
		};
		ApplyColumnSelectorButtonStyle(button);
		button.Click += clickHandler;
		return button;
	}

	public static void ApplyColumnSelectorButtonStyle(SimpleButton button)
	{
		button.Text = "Spaltenauswahl";
		button.ImageOptions.SvgImage = LoadColumnSelectorSvgImage() ?? ImageResourceCache.Default.GetSvgImage("svgimages/spreadsheet/showgridlines.svg");
		button.ImageOptions.SvgImageSize = new Size(16, 16);
	}

	/// <summary>
	/// The caller owns the popup state: it passes in the current popup and its close time, and
	/// receives updates through setPopup and setPopupClosedAt.
	/// </summary>
	public static void ToggleColumnChooser(Form owner, SimpleButton button, GridView gridView, ISet<string> fixedFieldNames, FrmColumnChooserPopup? popup, long popupClosedAt, Action<FrmColumnChooserPopup?> setPopup, Action<long> setPopupClosedAt, ISet<string>? defaultVisibleFieldNames = null, Action? afterVisibilityChanged = null)
	{
		if (popup != null && !popup.IsDisposed)
		{
			popup.Close();
			return;
		}

		// Clicking the button deactivates an open popup, which closes it and stores the close time
		// before this runs; the 300 ms window stops that same click from reopening it.
		if (Environment.TickCount - popupClosedAt < 300)
		{
			return;
		}

		var screenPoint = button.PointToScreen(Point.Empty);
		popup = new FrmColumnChooserPopup(gridView, fixedFieldNames, defaultVisibleFieldNames, afterVisibilityChanged);
		var workingArea = Screen.FromControl(owner).WorkingArea;
		// Keeps the right edge inside the working area; the popup opens above the button and moves
		// below it if it would start above the top edge.
		var x = Math.Min(screenPoint.X, workingArea.Right - popup.Width);
		var y = screenPoint.Y - popup.Height;
		if (y < workingArea.Top)
		{
			y = screenPoint.Y + button.Height;
		}

		popup.Location = new Point(x, y);
		popup.FormClosed += (_, _) =>
		{
			setPopupClosedAt(Environment.TickCount);
			setPopup(null);
		};
		setPopup(popup);
		popup.Show(owner);
	}

	private static SvgImage? LoadColumnSelectorSvgImage()
	{
		// Takes the icon from another form's resources; returns null if that type cannot be
		// loaded, so the caller falls back to a built-in image.
		var resourceType = Type.GetType(ColumnSelectorIconResourceTypeName, false);
		if (resourceType == null)
		{
			return null;
		}

		var resources = new ComponentResourceManager(resourceType);
		return resources.GetObject(ColumnSelectorIconResourceName) as SvgImage;
	}

	private bool IsFixed(GridColumn col)
	{
		return _fixedFieldNames.Contains(col.FieldName);
	}

	private void BuildForm()
	{
		Text = "Spaltenauswahl";
		FormBorderStyle = FormBorderStyle.SizableToolWindow;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.Manual;
		Width = 260;
		MinimumSize = new Size(200, 150);

		_txtSearch.Dock = DockStyle.Fill;
		_cbSelectAll.Properties.Caption = "Alles auswählen";
		_cbSelectAll.Properties.AllowGrayed = false;
		_cbSelectAll.Dock = DockStyle.Fill;
		_list.CheckOnClick = true;
		_list.Dock = DockStyle.Fill;
		_btnReset.Text = "Zurücksetzen";
		_btnReset.Dock = DockStyle.Fill;
		_btnReset.ImageOptions.SvgImage = ImageResourceCache.Default.GetSvgImage("svgimages/outlook%20inspired/reset.svg");
		_btnReset.ImageOptions.SvgImageSize = new Size(16, 16);
		_btnReset.ImageOptions.Location = ImageLocation.TopCenter;

		var layout = new TableLayoutPanel
		{
			Dock = DockStyle.Fill,
			RowCount = 4,
			ColumnCount = 1,
			Padding = Padding.Empty
		};
		layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26));
		layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26));
		layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
		layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26));
		layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
		layout.Controls.Add(_txtSearch, 0, 0);
		layout.Controls.Add(_cbSelectAll, 0, 1);
		layout.Controls.Add(_list, 0, 2);
		layout.Controls.Add(_btnReset, 0, 3);

		Controls.Add(layout);
	}

	private void LoadAllColumns()
	{
		_allColumns.Clear();
		// Only captioned columns are listed, fixed ones first, each group ordered by caption.
		_allColumns.AddRange(_gridView.Columns.OfType<GridColumn>()
			.Where(c => c.Caption.Length > 0)
			.OrderBy(c => IsFixed(c) ? 0 : 1)
			.ThenBy(c => c.Caption));
		// Allows 22 px per column plus 108 px, clamped to 150..546: 10 columns give 328, 25 give
		// 658 cut to 546, and 1 gives 130 raised to 150.
		Height = Math.Clamp(_allColumns.Count * 22 + 108, 150, 546);
	}

	private void SubscribeEvents()
	{
		_txtSearch.EditValueChanged += (_, _) => ApplyFilter(_txtSearch.Text ?? string.Empty);
		_cbSelectAll.EditValueChanged += OnSelectAllChanged;
		_list.ItemCheck += OnItemCheck;
		_btnReset.Click += (_, _) => ResetColumns();
	}

	private void ApplyFilter(string search)
	{
		// ItemCheck is detached while the list is rebuilt, so setting the initial check states
		// does not write back to the grid.
		_list.ItemCheck -= OnItemCheck;
		_list.Items.BeginUpdate();
		try
		{
			_columns.Clear();
			_list.Items.Clear();
			foreach (var col in string.IsNullOrWhiteSpace(search)
				? _allColumns.AsEnumerable()
				: _allColumns.Where(c => c.Caption.Contains(search, StringComparison.OrdinalIgnoreCase)))
			{
				_columns.Add(col);
				_list.Items.Add(col.Caption, col.Visible ? CheckState.Checked : CheckState.Unchecked);
				// The item just added sits at the last index of _columns, which keeps list and
				// column indices aligned; fixed columns are shown but disabled.
				_list.Items[_columns.Count - 1].Enabled = !IsFixed(col);
			}
		}
		finally
		{
			_list.Items.EndUpdate();
			_list.ItemCheck += OnItemCheck;
		}
		UpdateSelectAllState();
	}

	private void OnItemCheck(object? sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
	{
		if (e.Index < 0 || e.Index >= _columns.Count)
		{
			return;
		}

		var col = _columns[e.Index];
		if (IsFixed(col))
		{
			return;
		}

		col.Visible = e.State == CheckState.Checked;
		if (col.Visible)
		{
			EnsureHeaderFits(col);
		}

		_afterVisibilityChanged?.Invoke();
		UpdateSelectAllState();
	}

	private void OnSelectAllChanged(object? sender, EventArgs e)
	{
		if (_updating)
		{
			return;
		}

		ApplySelectAll(_cbSelectAll.Checked);
	}

	/// <summary>
	/// Acts only on _columns, so while a search is active only the matching columns are switched.
	/// </summary>
	private void ApplySelectAll(bool makeVisible)
	{
		var formUnderCursor = ((Control?)_gridView.GridControl)?.FindForm();
		var originalFormCursor = Cursor;
		var originalFormUnderCursorCursor = formUnderCursor?.Cursor;
		var originalGridCursor = _gridView.GridControl?.Cursor;

		Cursor = Cursors.WaitCursor;
		if (formUnderCursor != null)
		{
			formUnderCursor.Cursor = Cursors.WaitCursor;
		}
		if (_gridView.GridControl != null)
		{
			_gridView.GridControl.Cursor = Cursors.WaitCursor;
		}
		Cursor.Current = Cursors.WaitCursor;
		// DoEvents lets the wait cursors paint before the loop blocks the UI thread.
		Application.DoEvents();

		_list.ItemCheck -= OnItemCheck;
		_list.Items.BeginUpdate();
		// Batching grid and list updates avoids a relayout per column; the finally block ends both
		// and restores every cursor even if a column setter throws.
		_gridView.BeginUpdate();
		try
		{
			for (var i = 0; i < _columns.Count; ++i)
			{
				if (IsFixed(_columns[i]))
				{
					continue;
				}
				_columns[i].Visible = makeVisible;
				_list.Items[i].CheckState = makeVisible ? CheckState.Checked : CheckState.Unchecked;
			}
			if (makeVisible)
			{
				EnsureHeadersFit(_columns.Where(c => !IsFixed(c)));
			}
		}
		finally
		{
			_gridView.EndUpdate();
			_list.Items.EndUpdate();
			_list.ItemCheck += OnItemCheck;
			Cursor = originalFormCursor;
			// The grid's form may be disposed by this point, so it is checked before its cursor is
			// restored.
			if (formUnderCursor != null && !formUnderCursor.IsDisposed)
			{
				formUnderCursor.Cursor = originalFormUnderCursorCursor ?? Cursors.Default;
			}
			if (_gridView.GridControl != null && !_gridView.GridControl.IsDisposed)
			{
				_gridView.GridControl.Cursor = originalGridCursor ?? Cursors.Default;
			}
			Cursor.Current = Cursors.Default;
		}

		_afterVisibilityChanged?.Invoke();
		UpdateSelectAllState();
	}

	private void ResetColumns()
	{
		_list.ItemCheck -= OnItemCheck;
		_list.Items.BeginUpdate();
		_gridView.BeginUpdate();
		try
		{
			// Reset applies to every listed column, not just those matching the search; only the
			// visible list items are re-checked afterwards.
			foreach (var col in _allColumns.Where(c => !IsFixed(c)))
			{
				col.Visible = _defaultVisibleFieldNames.Contains(col.FieldName);
			}
			for (var i = 0; i < _columns.Count; ++i)
			{
				if (IsFixed(_columns[i]))
				{
					continue;
				}
				_list.Items[i].CheckState = _columns[i].Visible ? CheckState.Checked : CheckState.Unchecked;
			}
		}
		finally
		{
			_gridView.EndUpdate();
			_list.Items.EndUpdate();
			_list.ItemCheck += OnItemCheck;
		}

		_afterVisibilityChanged?.Invoke();
		UpdateSelectAllState();
	}

	private void EnsureHeaderFits(GridColumn col)
	{
		if (col.Caption.Length == 0)
		{
			return;
		}

		using var g = CreateGraphics();
		// The needed width is the caption width rounded up plus 24 px, e.g. a caption measuring
		// 75.3 px needs 76 + 24 = 100; columns already wider are left alone.
		var needed = (int)Math.Ceiling(g.MeasureString(col.Caption, Font).Width) + 24;
		if (col.Width < needed)
		{
			col.Width = needed;
		}
	}

	private void EnsureHeadersFit(IEnumerable<GridColumn> cols)
	{
		using var g = CreateGraphics();
		foreach (var col in cols)
		{
			if (col.Caption.Length == 0)
			{
				continue;
			}
			var needed = (int)Math.Ceiling(g.MeasureString(col.Caption, Font).Width) + 24;
			if (col.Width < needed)
			{
				col.Width = needed;
			}
		}
	}

	private void UpdateSelectAllState()
	{
		// Select-all is checked only when the filtered list has at least one togglable column and
		// all of them are visible; an empty filter result leaves it unchecked.
		var toggle = _columns.Where(c => !IsFixed(c)).ToList();
		_updating = true;
		try
		{
			_cbSelectAll.Checked = toggle.Count > 0 && toggle.All(c => c.Visible);
		}
		finally
		{
			_updating = false;
		}
	}

	protected override void OnShown(EventArgs e)
	{
		base.OnShown(e);
		_txtSearch.Focus();
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		if (keyData == Keys.Escape)
		{
			Close();
			return true;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	protected override void OnDeactivate(EventArgs e)
	{
		base.OnDeactivate(e);
		Close(); // auto close when focus leaves
	}
}
