// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
// DevExpress.XtraBars: ribbon, pages, groups, bar items, status bar and the flyout dialog.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarStaticItemSize { None, Content, Spring }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, object? link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public object? Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new();
        public AppearanceObject Hovered { get; } = new();
        public AppearanceObject Pressed { get; } = new();
        public AppearanceObject Disabled { get; } = new();
    }

    public class BarItemImageOptions : ImageOptions { }

    /// <summary>A command shown as a button or text wherever it is linked; clicking it raises ItemClick.</summary>
    public abstract class BarItem : Component
    {
        private string _caption = string.Empty;
        private bool _enabled = true;
        private BarItemVisibility _visibility;
        private SuperToolTip? _superTip;
        internal readonly List<Control> Views = [];
        private readonly ToolTip _toolTip = new();

        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Hint { get; set; } = string.Empty;
        public DefaultBoolean AllowHtmlText { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new();
        public BarItemAppearances ItemAppearance { get; } = new();
        public event ItemClickEventHandler? ItemClick;

        public string Caption { get => _caption; set { _caption = value ?? string.Empty; Update(); } }
        public bool Enabled { get => _enabled; set { _enabled = value; Update(); } }
        public BarItemVisibility Visibility { get => _visibility; set { _visibility = value; Update(); } }
        public SuperToolTip? SuperTip { get => _superTip; set { _superTip = value; Update(); } }

        public void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this, null));

        internal abstract Control CreateView();

        internal Control View()
        {
            var view = CreateView();
            Views.Add(view);
            view.Disposed += (_, _) => Views.Remove(view);
            UpdateView(view);
            return view;
        }

        internal void Update()
        {
            foreach (var view in Views) UpdateView(view);
        }

        protected virtual void UpdateView(Control view)
        {
            view.Text = Markup.Strip(_caption);
            view.Enabled = _enabled;
            view.Visible = _visibility != BarItemVisibility.Never && _visibility != BarItemVisibility.OnlyInCustomizing;
            Looks.Apply(view, ItemAppearance.Normal);
            var tip = _superTip?.ToString() ?? Hint;
            _toolTip.SetToolTip(view, tip);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BarButtonItem : BarItem
    {
        public bool DropDownEnabled { get; set; } = true;
        public int LargeWidth { get; set; }

        internal override Control CreateView()
        {
            var button = new Button { AutoSize = false, TextAlign = ContentAlignment.BottomCenter, FlatStyle = FlatStyle.Flat, Margin = new System.Windows.Forms.Padding(2) };
            button.FlatAppearance.BorderSize = 0;
            button.Click += (_, _) => PerformClick();
            return button;
        }

        protected override void UpdateView(Control view)
        {
            base.UpdateView(view);
            var lines = Math.Max(1, view.Text.Split('\n').Length);
            var width = TextRenderer.MeasureText(view.Text, view.Font).Width + 16;
            view.Size = new Size(LargeWidth > 0 ? LargeWidth : Math.Max(70, width), view.Parent is RibbonStatusBarPanel ? 22 : 30 + lines * view.Font.Height);
            if (view is Button b && ImageOptions.Image != null)
            {
                b.Image = ImageOptions.LargeImage ?? ImageOptions.Image;
                b.TextImageRelation = TextImageRelation.ImageAboveText;
            }
        }
    }

    public class BarStaticItem : BarItem
    {
        public BarItemLinkAlignment Alignment { get; set; }
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        /// <summary>
        /// TextAlignment is only stored and never reaches the Label, which always aligns its text
        /// MiddleLeft. In DevExpress, a static item aligns its caption by this value.
        /// </summary>
        public StringAlignment TextAlignment { get; set; }
        public int Width { get; set; }

        internal override Control CreateView() => new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, Margin = new System.Windows.Forms.Padding(4, 6, 4, 2) };

        protected override void UpdateView(Control view)
        {
            base.UpdateView(view);
            if (view is Label label)
            {
                label.AutoSize = AutoSize != BarStaticItemSize.None || Width <= 0;
                if (!label.AutoSize) label.Width = Width;
            }
        }
    }

    public class BarItemLinkCollection : IEnumerable<BarItem>
    {
        private readonly List<BarItem> _items = [];
        private readonly Action _changed;

        internal BarItemLinkCollection(Action changed) { _changed = changed; }

        public int Count => _items.Count;
        public BarItem this[int index] => _items[index];

        public BarItem Add(BarItem item) => Add(item, false);

        /// <summary>
        /// The beginGroup argument is ignored, so no separator comes before the item, unlike
        /// DevExpress, where it starts a new group with a separator. This stub also returns the
        /// item itself, whereas DevExpress returns the new BarItemLink.
        /// </summary>
        public BarItem Add(BarItem item, bool beginGroup)
        {
            _items.Add(item);
            _changed();
            return item;
        }

        public void Remove(BarItem item)
        {
            _items.Remove(item);
            _changed();
        }

        public void Clear()
        {
            _items.Clear();
            _changed();
        }

        public IEnumerator<BarItem> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, OfficeUniversal }
    public enum RibbonItemPanelStyle { Default, Classic, Compact }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonForm : XtraForm
    {
        public RibbonControl? Ribbon { get; set; }
        public RibbonStatusBar? StatusBar { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        private string _text = string.Empty;
        private bool _enabled = true;
        private bool _visible = true;

        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(Changed); }
        public RibbonPageGroup(string text) : this() { _text = text; }

        internal RibbonPage? Page { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// CaptionButtonVisible is only stored, and the GroupBox shows no caption button, unlike a
        /// DevExpress page group, which shows or hides its caption button by this value.
        /// </summary>
        public DefaultBoolean CaptionButtonVisible { get; set; }
        public string Text { get => _text; set { _text = value ?? string.Empty; Changed(); } }
        public bool Enabled { get => _enabled; set { _enabled = value; Changed(); } }
        public bool Visible { get => _visible; set { _visible = value; Changed(); } }

        private void Changed() => Page?.Changed();
    }

    public class RibbonPageGroupCollection : IEnumerable<RibbonPageGroup>
    {
        private readonly RibbonPage _page;
        private readonly List<RibbonPageGroup> _groups = [];
        internal RibbonPageGroupCollection(RibbonPage page) { _page = page; }

        public int Count => _groups.Count;
        public RibbonPageGroup this[int index] => _groups[index];

        public void Add(RibbonPageGroup group)
        {
            _groups.Add(group);
            group.Page = _page;
            _page.Changed();
        }

        public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) Add(g); }

        public void Remove(RibbonPageGroup group)
        {
            _groups.Remove(group);
            _page.Changed();
        }

        public IEnumerator<RibbonPageGroup> GetEnumerator() => _groups.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RibbonPage : Component
    {
        private string _text = string.Empty;
        private bool _visible = true;

        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public RibbonPage(string text) : this() { _text = text; }

        internal RibbonControl? Ribbon { get; set; }
        public RibbonPageGroupCollection Groups { get; }
        public string Name { get; set; } = string.Empty;
        public ImageOptions ImageOptions { get; } = new();
        public string Text { get => _text; set { _text = value ?? string.Empty; Changed(); } }
        public bool Visible { get => _visible; set { _visible = value; Changed(); } }

        internal void Changed() => Ribbon?.Rebuild();
    }

    public class RibbonPageCollection : IEnumerable<RibbonPage>
    {
        private readonly RibbonControl _ribbon;
        private readonly List<RibbonPage> _pages = [];
        internal RibbonPageCollection(RibbonControl ribbon) { _ribbon = ribbon; }

        public int Count => _pages.Count;
        public RibbonPage this[int index] => _pages[index];

        public void Add(RibbonPage page)
        {
            _pages.Add(page);
            page.Ribbon = _ribbon;
            _ribbon.Rebuild();
        }

        public void AddRange(RibbonPage[] pages) { foreach (var p in pages) Add(p); }
        public IEnumerator<RibbonPage> GetEnumerator() => _pages.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RibbonItemCollection : List<BarItem>
    {
        public void AddRange(BarItem[] items) => base.AddRange(items);
    }

    public class RibbonToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonPageCategoryOptions
    {
        public bool ShowCaptions { get; set; }
    }

    public class RibbonExpandCollapseItem : BarButtonItem { }

    /// <summary>The ribbon as a tab strip: a tab per visible page, holding its groups of item buttons.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly TabControl _tabs = new() { Dock = DockStyle.Fill };
        private readonly Dictionary<RibbonPage, TabPage> _tabPages = [];
        private int _initCount;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Dock = DockStyle.Top;
            Height = 130;
            Controls.Add(_tabs);
        }

        public RibbonItemCollection Items { get; } = new();
        public RibbonPageCollection Pages { get; }
        public RibbonStatusBar? StatusBar { get; set; }
        public RibbonExpandCollapseItem ExpandCollapseItem { get; } = new();
        public int MaxItemId { get; set; }
        /// <summary>
        /// ItemPanelStyle, ItemsVertAlign and RibbonStyle are only stored, and so are the Show...
        /// options and the toolbar settings below. The tab strip ignores all of them, whereas the
        /// DevExpress ribbon lays itself out and shows or hides its application, display-options,
        /// expand/collapse and more-commands buttons and its quick access toolbar according to
        /// these values.
        /// </summary>
        public RibbonItemPanelStyle ItemPanelStyle { get; set; }
        public VertAlignment ItemsVertAlign { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowMoreCommandsButton { get; set; }
        public DefaultBoolean ShowPageHeadersInFormCaption { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonToolbar Toolbar { get; } = new();
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonPageCategoryOptions OptionsPageCategories { get; } = new();
        public ImageOptions EmptyAreaImageOptions { get; } = new();

        private RibbonPage? SelectedPage
        {
            get => _tabs.SelectedTab?.Tag as RibbonPage;
            set { if (value != null && _tabPages.TryGetValue(value, out var tab)) _tabs.SelectedTab = tab; }
        }

        public void BeginInit() => _initCount++;

        public void EndInit()
        {
            if (_initCount > 0) _initCount--;
            Rebuild();
        }

        internal void Rebuild()
        {
            if (_initCount > 0) return;
            var selected = SelectedPage;
            _tabs.SuspendLayout();
            foreach (var tab in _tabPages.Values)
            {
                foreach (Control c in tab.Controls) DisposeViews(c);
                tab.Dispose();
            }
            _tabPages.Clear();
            _tabs.TabPages.Clear();
            foreach (var page in Pages.Where(p => p.Visible))
            {
                var tab = new TabPage(page.Text.Replace(Environment.NewLine, " ").Replace('\n', ' ')) { Tag = page };
                var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (var group in page.Groups.Where(g => g.Visible))
                {
                    var box = new GroupBox { Text = group.Text, Enabled = group.Enabled, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new System.Windows.Forms.Padding(3, 3, 3, 0) };
                    var items = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
                    foreach (var item in group.ItemLinks) items.Controls.Add(item.View());
                    box.Controls.Add(items);
                    // Mono's GroupBox does not grow to its content, so it is sized from the items.
                    var content = items.GetPreferredSize(Size.Empty);
                    box.MinimumSize = new Size(content.Width + box.Padding.Horizontal + 6, content.Height + box.Padding.Vertical + 20);
                    flow.Controls.Add(box);
                }
                tab.Controls.Add(flow);
                _tabPages[page] = tab;
                _tabs.TabPages.Add(tab);
            }
            if (selected != null) SelectedPage = selected;
            _tabs.ResumeLayout();
        }

        private static void DisposeViews(Control control)
        {
            foreach (Control child in control.Controls.Cast<Control>().ToList()) DisposeViews(child);
            control.Dispose();
        }
    }

    internal sealed class RibbonStatusBarPanel : FlowLayoutPanel { }

    public class RibbonStatusBar : Control
    {
        private readonly RibbonStatusBarPanel _left = new() { Dock = DockStyle.Fill, WrapContents = false };
        private readonly RibbonStatusBarPanel _right = new() { Dock = DockStyle.Right, WrapContents = false, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(Rebuild);
            Dock = DockStyle.Bottom;
            Height = 28;
            Controls.Add(_left);
            Controls.Add(_right);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public RibbonControl? Ribbon { get; set; }

        private void Rebuild()
        {
            foreach (var c in _left.Controls.Cast<Control>().Concat(_right.Controls.Cast<Control>()).ToList()) c.Dispose();
            foreach (var item in ItemLinks)
            {
                var right = item is BarStaticItem { Alignment: BarItemLinkAlignment.Right };
                (right ? _right : (FlowLayoutPanel)_left).Controls.Add(item.View());
                // The view is sized for the status bar once it stands in it.
                item.Update();
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public class DocumentManagerStandIn { }
}

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
    public enum FlyoutStyle { Default, Popup, MessageBox }

    public class FlyoutCommand
    {
        public FlyoutCommand() { }

        public FlyoutCommand(Func<bool> canExecute, Action execute)
        {
            CanExecuteFunc = canExecute;
            ExecuteAction = execute;
        }

        internal Func<bool>? CanExecuteFunc { get; }
        internal Action? ExecuteAction { get; }
        public string Text { get; set; } = string.Empty;
        public DialogResult Result { get; set; }
        public object? Image { get; set; }
        public bool CanExecute() => CanExecuteFunc?.Invoke() ?? true;
        public void Execute() => ExecuteAction?.Invoke();
    }

    public class FlyoutAction
    {
        public string Caption { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public Image? Image { get; set; }
        public List<FlyoutCommand> Commands { get; } = [];
    }

    /// <summary>
    /// Style and CanResize only choose between a sizable and a fixed border. The Appearance objects
    /// and ButtonSize are stored but never applied, so command buttons keep a fixed 90 by 28
    /// minimum. In DevExpress, the flyout's caption, description and buttons take these
    /// appearances, and its buttons take this size.
    /// </summary>
    public class FlyoutProperties
    {
        public FlyoutStyle Style { get; set; }
        public AppearanceObject Appearance { get; } = new();
        public AppearanceObject AppearanceCaption { get; } = new();
        public AppearanceObject AppearanceDescription { get; } = new();
        public AppearanceObject AppearanceButtons { get; } = new();
        public ButtonSize ButtonSize { get; set; }
        public bool CanResize { get; set; }
    }

    public struct ButtonSize
    {
        public ButtonSize(int width, int height) { Width = width; Height = height; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking2010.Customization
{
    using DevExpress.XtraBars.Docking2010.Views.WindowsUI;

    /// <summary>
    /// A modal dialog hosting a control, with the action's commands as buttons. A command runs its
    /// action, then closes the dialog with its Result unless a FormClosing handler cancels.
    /// </summary>
    public class FlyoutDialog : Form
    {
        private readonly Control? _content;

        public FlyoutDialog(Form owner, FlyoutAction action) : this(owner, action, null, null) { }

        public FlyoutDialog(Form? owner, FlyoutAction? action, Control? content, FlyoutProperties? properties)
        {
            _content = content;
            Owner = owner;
            Text = action?.Caption ?? string.Empty;
            StartPosition = owner != null ? FormStartPosition.Manual : FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = properties?.Style == FlyoutStyle.Popup || properties?.CanResize == true ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
            Action = action;
            Properties = properties ?? new FlyoutProperties();

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new System.Windows.Forms.Padding(8) };
            foreach (var command in (action?.Commands ?? []).AsEnumerable().Reverse())
            {
                var button = new Button { Text = command.Text, AutoSize = true, MinimumSize = new Size(90, 28), Enabled = command.CanExecute() };
                button.Click += (_, _) =>
                {
                    if (!command.CanExecute()) return;
                    command.Execute();
                    DialogResult = command.Result == DialogResult.None ? DialogResult.OK : command.Result;
                };
                buttons.Controls.Add(button);
                if (command.Result == DialogResult.Cancel) CancelButton = button;
            }
            Controls.Add(buttons);

            if (!string.IsNullOrEmpty(action?.Description))
            {
                Controls.Add(new Label { Text = action!.Description, Dock = DockStyle.Top, AutoSize = false, Height = 40, Padding = new System.Windows.Forms.Padding(8) });
            }

            var contentSize = content?.Size ?? new Size(360, 80);
            if (content != null)
            {
                content.Dock = DockStyle.Fill;
                Controls.Add(content);
                content.BringToFront();
            }
            ClientSize = new Size(Math.Max(contentSize.Width, 300), contentSize.Height + buttons.PreferredSize.Height + (string.IsNullOrEmpty(action?.Description) ? 0 : 40));
            if (owner == null) return;
            // Centred on the owner within the screen (Mono centres on an MDI child's position inside its parent,
            // which put tall flyouts above the screen).
            var area = owner.RectangleToScreen(owner.ClientRectangle);
            var screen = Screen.FromRectangle(area).WorkingArea;
            Location = new Point(Math.Max(screen.Left, Math.Min(area.X + (area.Width - Width) / 2, screen.Right - Width)),
                Math.Max(screen.Top, Math.Min(area.Y + (area.Height - Height) / 2, screen.Bottom - Height)));
        }

        public FlyoutAction? Action { get; }
        public FlyoutProperties Properties { get; }

        /// <summary>The hosted control belongs to the caller: it is taken out before the dialog is disposed.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (_content != null && _content.Parent == this) Controls.Remove(_content);
        }

        public static DialogResult Show(Form? owner, Control content, FlyoutAction action, FlyoutProperties properties)
        {
            using var dialog = new FlyoutDialog(owner, action, content, properties);
            return dialog.ShowDialog(owner);
        }

        public static DialogResult Show(Form? owner, FlyoutAction action) => Show(owner, null!, action, new FlyoutProperties());
    }
}
