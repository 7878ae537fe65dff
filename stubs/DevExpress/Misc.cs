// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
// DevExpress.XtraSplashScreen (busy overlay), XtraTab, XtraTabbedMdi and XtraVerticalGrid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraSplashScreen
{
    public enum WaitAnimationType { Default, Ring, Line, Image }

    public interface IOverlaySplashScreenHandle : IDisposable
    {
    }

    public class OverlayWindowOptions
    {
        /// <summary>
        /// This stub reads AnimationType nowhere and draws either the given image or a fixed arc,
        /// whereas DevExpress shows a moving wait indicator of the chosen type.
        /// </summary>
        public WaitAnimationType AnimationType { get; set; }
        public Size ImageSize { get; set; } = new(48, 48);
        public Image? Image { get; set; }
        public double Opacity { get; set; } = 0.5;
        public Color BackColor { get; set; } = Color.White;
        /// <summary>
        /// This stub adds and removes the overlay at once and reads neither flag, unlike
        /// DevExpress, which fades the overlay in or out when these are set.
        /// </summary>
        public bool FadeIn { get; set; }
        public bool FadeOut { get; set; }
        public OverlayWindowPainterBase? CustomPainter { get; set; }
    }

    public class OverlayDrawArgs
    {
        internal OverlayDrawArgs(GraphicsCache cache, Rectangle bounds) { Cache = cache; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
    }

    public class OverlayWindowCustomDrawContext
    {
        private readonly Action _defaultDraw;
        private bool _drawn;

        internal OverlayWindowCustomDrawContext(OverlayDrawArgs args, Action defaultDraw) { DrawArgs = args; _defaultDraw = defaultDraw; }

        public OverlayDrawArgs DrawArgs { get; }
        public bool Handled { get; set; }

        public void DefaultDraw()
        {
            if (_drawn) return;
            _drawn = true;
            _defaultDraw();
        }
    }

    public class OverlayWindowPainterBase
    {
        protected virtual void Draw(OverlayWindowCustomDrawContext context) { }
        protected virtual void Dispose() { }
        internal void DrawCore(OverlayWindowCustomDrawContext context) => Draw(context);
        internal void DisposeCore() => Dispose();
    }

    /// <summary>A busy layer over the owner's client area; it takes the mouse until its handle is disposed.</summary>
    internal sealed class OverlayControl : Control, IOverlaySplashScreenHandle
    {
        private readonly OverlayWindowOptions _options;
        private bool _closed;

        public OverlayControl(Control owner, OverlayWindowOptions options)
        {
            _options = options;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Bounds = owner.ClientRectangle;
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Cursor = Cursors.WaitCursor;
            owner.Controls.Add(this);
            BringToFront();
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var bounds = ClientRectangle;
            var cache = new GraphicsCache(e.Graphics);
            void DefaultDraw()
            {
                var alpha = (int)(255 * Math.Max(0, Math.Min(1, _options.Opacity)));
                using (var back = new SolidBrush(Color.FromArgb(alpha, _options.BackColor)))
                    e.Graphics.FillRectangle(back, bounds);
                var size = _options.ImageSize.IsEmpty ? new Size(48, 48) : _options.ImageSize;
                var rect = new Rectangle(bounds.Left + (bounds.Width - size.Width) / 2, bounds.Top + (bounds.Height - size.Height) / 2, size.Width, size.Height);
                if (_options.Image != null) e.Graphics.DrawImage(_options.Image, rect);
                else
                {
                    using var pen = new Pen(Color.FromArgb(0, 103, 192), 5);
                    e.Graphics.DrawArc(pen, rect, 0, 270);
                }
            }
            var context = new OverlayWindowCustomDrawContext(new OverlayDrawArgs(cache, bounds), DefaultDraw);
            _options.CustomPainter?.DrawCore(context);
            if (!context.Handled) context.DefaultDraw();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_closed)
            {
                _closed = true;
                Parent?.Controls.Remove(this);
                _options.CustomPainter?.DisposeCore();
            }
            base.Dispose(disposing);
        }
    }

    public static class SplashScreenManager
    {
        public static IOverlaySplashScreenHandle ShowOverlayForm(Control owner, OverlayWindowOptions? options = null) =>
            new OverlayControl(owner, options ?? new OverlayWindowOptions());

    }
}

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InAllTabPagesAndTabControlHeader }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new();
        public AppearanceObject HeaderActive { get; } = new();
        public AppearanceObject HeaderHotTracked { get; } = new();
        public AppearanceObject HeaderDisabled { get; } = new();
        public AppearanceObject PageClient { get; } = new();
    }

    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true;

        public XtraTabPage() { UseVisualStyleBackColor = true; }
        public XtraTabPage(string text) : this() { Text = text; }

        internal XtraTabControl? Owner { get; set; }
        public AppearanceObject Appearance { get; } = new();
        public ImageOptions ImageOptions { get; } = new();

        /// <summary>A hidden page leaves the tab strip and comes back at its place.</summary>
        public bool PageVisible
        {
            get => _pageVisible;
            set
            {
                if (_pageVisible == value) return;
                _pageVisible = value;
                Owner?.UpdatePages();
            }
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly List<XtraTabPage> _all = [];
        private DefaultBoolean _showTabHeader;
        private bool _updating;

        public PageAppearance AppearancePage { get; } = new();
        /// <summary>
        /// This stub stores the mode but never reads it, so no close buttons appear on the headers,
        /// whereas DevExpress shows them as the mode sets.
        /// </summary>
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }

        public DefaultBoolean ShowTabHeader
        {
            get => _showTabHeader;
            set
            {
                _showTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    Appearance = TabAppearance.FlatButtons;
                    ItemSize = new Size(0, 1);
                    SizeMode = TabSizeMode.Fixed;
                }
                else
                {
                    Appearance = TabAppearance.Normal;
                    SizeMode = TabSizeMode.Normal;
                    ItemSize = new Size(58, 18);
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!_updating && e.Control is XtraTabPage page && !_all.Contains(page))
            {
                _all.Add(page);
                page.Owner = this;
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (!_updating && e.Control is XtraTabPage page) _all.Remove(page);
        }

        internal void UpdatePages()
        {
            var selected = SelectedTab;
            _updating = true;
            try
            {
                SuspendLayout();
                TabPages.Clear();
                foreach (var page in _all.Where(p => p.PageVisible)) TabPages.Add(page);
                if (selected != null && TabPages.Contains(selected)) SelectedTab = selected;
                ResumeLayout();
            }
            finally { _updating = false; }
        }

        /// <summary>The index among all pages, hidden ones included.</summary>
        public int SelectedTabPageIndex
        {
            get => SelectedTab is XtraTabPage page ? _all.IndexOf(page) : SelectedIndex;
            set
            {
                if (value >= 0 && value < _all.Count && _all[value].PageVisible) SelectedTab = _all[value];
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    using DevExpress.XtraTab;

    /// <summary>Shows the MDI children of its parent as tabs above the client area; picking a tab activates the child.</summary>
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        private Form? _mdiParent;
        private readonly TabControl _tabs = new() { Dock = DockStyle.Top, Height = 24 };
        private bool _syncing;

        public XtraTabbedMdiManager() { _tabs.SelectedIndexChanged += (_, _) => Activate(); }
        public XtraTabbedMdiManager(IContainer container) : this() { container?.Add(this); }

        public PageAppearance AppearancePage { get; } = new();
        /// <summary>
        /// This stub stores ClosePageButtonShowMode and FloatOnDrag without reading them, so its
        /// tabs have no close buttons and cannot be dragged off to float, unlike DevExpress.
        /// </summary>
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public DefaultBoolean FloatOnDrag { get; set; }

        public Form? MdiParent
        {
            get => _mdiParent;
            set
            {
                if (_mdiParent != null)
                {
                    _mdiParent.MdiChildActivate -= OnChildActivate;
                    _mdiParent.Controls.Remove(_tabs);
                }
                _mdiParent = value;
                if (value == null) return;
                value.MdiChildActivate += OnChildActivate;
                value.Controls.Add(_tabs);
                _tabs.Visible = false;
            }
        }

        private void OnChildActivate(object? sender, EventArgs e) => Sync();

        private void Sync()
        {
            if (_mdiParent == null || _syncing) return;
            _syncing = true;
            try
            {
                var children = _mdiParent.MdiChildren.Where(c => !c.IsDisposed).ToList();
                foreach (var tab in _tabs.TabPages.Cast<TabPage>().Where(t => !children.Contains((Form)t.Tag)).ToList())
                {
                    _tabs.TabPages.Remove(tab);
                    tab.Dispose();
                }
                foreach (var child in children.Where(c => _tabs.TabPages.Cast<TabPage>().All(t => t.Tag != c)))
                {
                    _tabs.TabPages.Add(new TabPage(child.Text) { Tag = child });
                    child.FormClosed += (_, _) => _mdiParent?.BeginInvoke(new Action(Sync));
                    child.TextChanged += (_, _) => Sync();
                }
                foreach (TabPage tab in _tabs.TabPages) tab.Text = ((Form)tab.Tag).Text;
                var active = _mdiParent.ActiveMdiChild;
                var activeTab = _tabs.TabPages.Cast<TabPage>().FirstOrDefault(t => t.Tag == active);
                if (activeTab != null) _tabs.SelectedTab = activeTab;
                _tabs.Visible = _tabs.TabPages.Count > 0;
            }
            finally { _syncing = false; }
        }

        private void Activate()
        {
            if (_syncing || _tabs.SelectedTab?.Tag is not Form child || child.IsDisposed) return;
            child.Activate();
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) MdiParent = null;
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    using DevExpress.XtraVerticalGrid.Rows;

    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }

    public class VGridOptionsBehavior { public bool Editable { get; set; } = true; }
    public class VGridOptionsFilter { public bool AllowFilter { get; set; } = true; }
    public class VGridOptionsMenu { public bool EnableContextMenu { get; set; } = true; }

    public class VGridOptionsSelectionAndFocus
    {
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceSelectedRowHeader { get; set; } = true;
    }

    public class VGridRows : IEnumerable<BaseRow>
    {
        private readonly List<BaseRow> _rows = [];
        private readonly VGridControl _grid;
        internal VGridRows(VGridControl grid) { _grid = grid; }

        public int Count => _rows.Count;
        public BaseRow this[int index] => _rows[index];

        public BaseRow Add(BaseRow row)
        {
            _rows.Add(row);
            _grid.RefreshRows();
            return row;
        }

        public void AddRange(BaseRow[] rows) { foreach (var row in rows) Add(row); }

        public void Clear()
        {
            _rows.Clear();
            _grid.RefreshRows();
        }

        public IEnumerator<BaseRow> GetEnumerator() => _rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Shows one record of its DataSource: a caption and a value per row, category rows as headings.</summary>
    public class VGridControl : Control, ISupportInitialize
    {
        private readonly DataGridView _view = new()
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            RowHeadersVisible = false,
            ColumnHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells,
            BackgroundColor = SystemColors.Window,
            BorderStyle = System.Windows.Forms.BorderStyle.None,
        };
        private object? _dataSource;
        private IBindingList? _bindingList;
        private int _initCount;

        public VGridControl()
        {
            Rows = new VGridRows(this);
            _view.Columns.Add(new DataGridViewTextBoxColumn { Name = "Caption", AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells });
            _view.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DefaultCellStyle = { WrapMode = DataGridViewTriState.True } });
            Controls.Add(_view);
            _view.RowPostPaint += PaintCategory;
        }

        private void PaintCategory(object? sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (_view.Rows[e.RowIndex].Tag is CategoryRow category)
                TextRenderer.DrawText(e.Graphics, Markup.Strip(category.Properties.Caption), category.AppearanceHeader.Font, e.RowBounds,
                    SystemColors.ControlText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        public VGridRows Rows { get; }
        /// <summary>
        /// This stub ignores the style and always shows one record as caption and value rows,
        /// whereas DevExpress uses it to choose a bands, single-record or multi-record layout.
        /// </summary>
        public LayoutViewStyle LayoutStyle { get; set; }
        /// <summary>
        /// This stub never reads Editable and keeps the inner grid read-only, whereas DevExpress
        /// lets the user edit cells while Editable is true.
        /// </summary>
        public VGridOptionsBehavior OptionsBehavior { get; } = new();
        public VGridOptionsFilter OptionsFilter { get; } = new();
        public VGridOptionsMenu OptionsMenu { get; } = new();
        public VGridOptionsSelectionAndFocus OptionsSelectionAndFocus { get; } = new();
        /// <summary>
        /// This stub fixes the record at index 0, whereas DevExpress exposes FocusedRecord as a
        /// public, settable property that changes which record is shown.
        /// </summary>
        private int FocusedRecord => 0;

        public object? DataSource
        {
            get => _dataSource;
            set
            {
                if (_bindingList != null) _bindingList.ListChanged -= OnListChanged;
                _dataSource = value;
                _bindingList = value == null ? null : ListBindingHelper.GetList(value) as IBindingList;
                if (_bindingList != null) _bindingList.ListChanged += OnListChanged;
                RefreshRows();
            }
        }

        private void OnListChanged(object? sender, ListChangedEventArgs e) => RefreshRows();

        public void RefreshDataSource() => RefreshRows();

        internal void RefreshRows()
        {
            if (_initCount > 0) return;
            _view.Rows.Clear();
            var list = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource) as IList;
            var record = list != null && FocusedRecord >= 0 && FocusedRecord < list.Count ? list[FocusedRecord] : null;
            var props = list == null ? null : ListBindingHelper.GetListItemProperties(list);
            foreach (var row in Rows)
            {
                var index = _view.Rows.Add();
                var gridRow = _view.Rows[index];
                if (row is CategoryRow category)
                {
                    // A heading spans its row (PaintCategory), so only the field captions size the caption column.
                    gridRow.Tag = category;
                    gridRow.MinimumHeight = category.AppearanceHeader.Font.Height + 6;
                    gridRow.DefaultCellStyle.BackColor = SystemColors.Control;
                    continue;
                }
                gridRow.Cells[0].Value = Markup.Strip(row.Properties.Caption);
                var prop = props?.Find(row.Properties.FieldName, false);
                var value = record == null || prop == null ? null : prop.GetValue(record);
                gridRow.Cells[1].Value = value is null or DBNull ? string.Empty : Convert.ToString(value);
            }
        }

        public void BeginInit() => _initCount++;

        public void EndInit()
        {
            if (_initCount > 0) _initCount--;
            RefreshRows();
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public RepositoryItem? RowEdit { get; set; }
        public bool ReadOnly { get; set; }
    }

    public abstract class BaseRow
    {
        public string Name { get; set; } = string.Empty;
        public RowProperties Properties { get; } = new();
        public AppearanceObject AppearanceHeader { get; } = new();
        public AppearanceObject AppearanceCell { get; } = new();
        /// <summary>
        /// RefreshRows in this stub reads neither Visible nor Height, so a row with Visible false
        /// is still shown, whereas DevExpress hides it.
        /// </summary>
        public bool Visible { get; set; } = true;
        public int Height { get; set; } = -1;
    }

    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName) { Properties.FieldName = fieldName; }
    }

    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; }
    }
}
