// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
// DevExpress.XtraLayout: a layout control whose items host controls at their designed places.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum LayoutMode { Regular, Flow, Table }

    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int Width => Left + Right;
        public int Height => Top + Bottom;
        public static Padding Empty => new(0);
    }
}

namespace DevExpress.XtraLayout
{
    using Padding = DevExpress.XtraLayout.Utils.Padding;

    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class ColumnDefinition
    {
        public SizeType SizeType { get; set; } = SizeType.Percent;
        public double Width { get; set; } = 100;
    }

    public class RowDefinition
    {
        public SizeType SizeType { get; set; } = SizeType.Percent;
        public double Height { get; set; } = 100;
    }

    public class DefinitionCollection<T> : List<T>
    {
        public new void AddRange(IEnumerable<T> items) => base.AddRange(items);
    }

    public class OptionsTableLayoutGroup
    {
        public DefinitionCollection<ColumnDefinition> ColumnDefinitions { get; } = new();
        public DefinitionCollection<RowDefinition> RowDefinitions { get; } = new();
    }

    public class OptionsTableLayoutItem
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int RowSpan { get; set; } = 1;
        public int ColumnSpan { get; set; } = 1;
    }

    public class BaseLayoutItemOptionsToolTip
    {
        public string ToolTip { get; set; } = string.Empty;
        /// <summary>
        /// Never shown by this stub: only ToolTip reaches the WinForms tooltips set in Place, while
        /// DevExpress shows this title above the tooltip text.
        /// </summary>
        public string ToolTipTitle { get; set; } = string.Empty;
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>An item of a layout: a place of a designed Location and Size inside its group.</summary>
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility _visibility;
        private string _text = string.Empty;
        private bool _textVisible = true;
        private Size _size;
        private Point _location;
        private Padding? _padding;

        public string Name { get; set; } = string.Empty;
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size TextSize { get; set; }
        /// <summary>
        /// Only stored: nothing in this stub highlights an item under the mouse, as DevExpress does
        /// when this is true.
        /// </summary>
        public bool AllowHotTrack { get; set; }
        public bool AllowHtmlStringInCaption { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new();
        public BaseLayoutItemOptionsToolTip OptionsToolTip { get; } = new();
        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new();
        public LayoutControlGroup? Parent { get; internal set; }

        internal LayoutControl? Owner => Parent?.Owner ?? (this as LayoutControlGroup)?.OwnerControl;
        internal void Changed() => Owner?.RequestLayout();

        public Point Location { get => _location; set { _location = value; Changed(); } }
        public Size Size { get => _size; set { _size = value; Changed(); } }
        public int Width { get => _size.Width; set => Size = new Size(value, _size.Height); }
        public int Height { get => _size.Height; set => Size = new Size(_size.Width, value); }
        public int X => _location.X;
        public int Y => _location.Y;
        public string Text { get => _text; set { _text = value ?? string.Empty; Changed(); } }
        public bool TextVisible { get => _textVisible; set { _textVisible = value; Changed(); } }
        public LayoutVisibility Visibility { get => _visibility; set { _visibility = value; Changed(); } }
        public bool IsHidden => _visibility == LayoutVisibility.Never || _visibility == LayoutVisibility.OnlyInCustomization;
        public Padding Padding { get => _padding ?? DefaultPadding; set { _padding = value; Changed(); } }
        internal bool PaddingSet => _padding.HasValue;
        internal virtual Padding DefaultPadding => new(2);

        public void BeginInit() { }
        public void EndInit() => Changed();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Parent?.Remove(this);
            base.Dispose(disposing);
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control? _control;
        private bool _enabled = true;

        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl layoutControl, Control control) { Control = control; }

        public HorzAlignment ContentHorzAlignment { get; set; }
        public VertAlignment ContentVertAlignment { get; set; }
        public bool ContentVisible { get; set; } = true;

        public Control? Control
        {
            get => _control;
            set
            {
                _control = value;
                if (value != null) value.Enabled = _enabled;
                Changed();
            }
        }

        /// <summary>Enables or disables the hosted control with the item.</summary>
        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                if (_control != null) _control.Enabled = value;
            }
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        internal override Padding DefaultPadding => new(0);
    }

    public class SimpleSeparator : BaseLayoutItem
    {
        internal override Padding DefaultPadding => new(0);
    }

    public class SimpleLabelItem : BaseLayoutItem
    {
    }

    public class LayoutItemCollection : IEnumerable<BaseLayoutItem>
    {
        private readonly LayoutControlGroup _group;
        internal readonly List<BaseLayoutItem> List = [];

        internal LayoutItemCollection(LayoutControlGroup group) { _group = group; }

        public int Count => List.Count;
        public BaseLayoutItem this[int index] => List[index];

        public void Add(BaseLayoutItem item)
        {
            item.Parent?.Items.List.Remove(item);
            List.Add(item);
            item.Parent = _group;
            if (item is LayoutControlItem { Control: { } control } && _group.Owner is { } owner && control.Parent != owner)
                owner.Controls.Add(control);
            _group.Changed();
        }

        public void AddRange(BaseLayoutItem[] items) { foreach (var item in items) Add(item); }
        public IEnumerator<BaseLayoutItem> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Items = new LayoutItemCollection(this);
        }

        internal LayoutControl? OwnerControl { get; set; }
        public LayoutItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public LayoutMode LayoutMode { get; set; }
        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new();
        public AppearanceObject AppearanceGroup { get; } = new();
        internal override Padding DefaultPadding => new(0);

        /// <summary>Adds an item hosting control below the group's items.</summary>
        public LayoutControlItem AddItem(string text, Control control)
        {
            var bottom = Items.Count == 0 ? 0 : Items.Max(i => i.Location.Y + i.Size.Height);
            var item = new LayoutControlItem
            {
                Text = text ?? string.Empty,
                TextVisible = !string.IsNullOrEmpty(text),
                Location = new Point(0, bottom),
                Size = new Size(Math.Max(Size.Width, control.Width), control.Height + 4),
            };
            item.Control = control;
            Items.Add(item);
            return item;
        }

        public LayoutControlItem AddItem() => AddItem(string.Empty, new Label());

        public void Remove(BaseLayoutItem item)
        {
            if (!Items.List.Remove(item)) return;
            item.Parent = null;
            if (item is LayoutControlItem { Control: { } control } && Owner is { } owner) owner.Controls.Remove(control);
            Changed();
        }
    }

    /// <summary>
    /// Hosts the controls of its items at their designed places. A hidden item's control is hidden
    /// and the rows it held alone close up; items on the right or bottom edge follow the control's
    /// size (fixed-size ones move, the others grow).
    /// </summary>
    public class LayoutControl : Control, ISupportInitialize, IStyleController
    {
        private LayoutControlGroup? _root;
        private int _initCount;
        private bool _inLayout;
        private readonly Dictionary<BaseLayoutItem, Label> _captions = [];
        private readonly ToolTip _itemToolTips = new();
        private ToolTipController? _toolTipController;
        private readonly List<(LayoutControlGroup group, Rectangle bounds)> _frames = [];

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Only stored here: this stub never offers the end user a way to rearrange the layout at
        /// runtime, while DevExpress opens a customization menu and form from the layout control
        /// when this is true.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new();
        public AppearanceObject Appearance { get; } = new();

        public LayoutControlGroup Root
        {
            get
            {
                if (_root == null) Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, Size = Size };
                return _root!;
            }
            set
            {
                _root = value;
                value.OwnerControl = this;
                RequestLayout();
            }
        }

        public ToolTipController? ToolTipController
        {
            get => _toolTipController;
            set
            {
                if (_toolTipController != null) foreach (Control c in Controls) _toolTipController.Detach(c);
                _toolTipController = value;
                if (value != null) foreach (Control c in Controls) value.Attach(c);
            }
        }

        /// <summary>
        /// Under Mono a child placed while the form is being shown can stay unmapped, though Visible;
        /// showing the visible children once more after this control is shown maps them.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible || !IsHandleCreated) return;
            BeginInvoke(new Action(() =>
            {
                foreach (Control control in Controls)
                {
                    if (!control.Visible) continue;
                    control.Visible = false;
                    control.Visible = true;
                }
            }));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            _toolTipController?.Attach(e.Control);
        }

        public void BeginInit() => _initCount++;

        public void EndInit()
        {
            if (_initCount > 0) _initCount--;
            RequestLayout();
        }

        public void BeginUpdate() => _initCount++;
        public void EndUpdate() => EndInit();

        internal void RequestLayout()
        {
            if (_initCount == 0 && !_inLayout) PerformLayout();
        }

        /// <summary>
        /// Here this only lays the items out again at their current sizes, while DevExpress BestFit
        /// resizes the layout items to the smallest sizes their content needs.
        /// </summary>
        public void BestFit() => RequestLayout();

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_initCount > 0 || _root == null || _inLayout) return;
            _inLayout = true;
            try
            {
                _frames.Clear();
                var used = new HashSet<Label>();
                var height = EffectiveHeight(_root);
                var bounds = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
                if (bounds.Width <= 0 || bounds.Height <= 0) bounds.Size = new Size(_root.Size.Width, height);
                Arrange(_root, bounds, new Size(_root.Size.Width, height), used);
                foreach (var stale in _captions.Where(p => !used.Contains(p.Value)).ToList())
                {
                    _captions.Remove(stale.Key);
                    stale.Value.Dispose();
                }
            }
            finally { _inLayout = false; }
            Invalidate();
        }

        /// <summary>The height the layout needs: the root's designed height less the rows of hidden items.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (_root == null) return base.GetPreferredSize(proposedSize);
            return new Size(proposedSize.Width > 0 ? proposedSize.Width : _root.Size.Width, EffectiveHeight(_root));
        }

        private static bool Hidden(BaseLayoutItem item) => item.IsHidden;

        /// <summary>Height of an item once hidden items that sat alone in their rows are taken out.</summary>
        private static int EffectiveHeight(BaseLayoutItem item)
        {
            if (Hidden(item)) return 0;
            // Height limits the code gives a control after the design size its item, as the layout control's constraints do.
            if (item is LayoutControlItem { Control: { } control } && (control.MinimumSize.Height > 0 || control.MaximumSize.Height > 0))
            {
                var height = item.Size.Height - item.Padding.Height;
                if (control.MaximumSize.Height > 0) height = Math.Min(height, control.MaximumSize.Height);
                return Math.Max(height, control.MinimumSize.Height) + item.Padding.Height;
            }
            if (item is not LayoutControlGroup group || group.LayoutMode == LayoutMode.Table) return item.Size.Height;
            return item.Size.Height - Shrinks(group).Sum(s => s.amount);
        }

        /// <summary>The rows of a group whose height differs from the design: (top of the row, how much it shrank; below 0 where it grew).</summary>
        private static List<(int top, int amount)> Shrinks(LayoutControlGroup group)
        {
            var result = new List<(int top, int amount)>();
            foreach (var item in group.Items)
            {
                var shrink = item.Size.Height - EffectiveHeight(item);
                if (shrink == 0) continue;
                var top = item.Location.Y;
                var bottom = top + item.Size.Height;
                var alone = group.Items.All(o => o == item || Hidden(o) || o.Location.Y + o.Size.Height <= top || o.Location.Y >= bottom
                    || o is EmptySpaceItem);
                if (alone) result.Add((top, shrink));
            }
            return result;
        }

        private static bool Fixed(int max, int min, int size) => max > 0 && max <= size || max > 0 && max == min;

        private void Arrange(LayoutControlGroup group, Rectangle bounds, Size design, HashSet<Label> used)
        {
            if (Hidden(group))
            {
                HideAll(group);
                return;
            }
            var extentW = group.Items.Count == 0 ? design.Width : group.Items.Max(i => i.Location.X + i.Size.Width);
            var extentH = group.Items.Count == 0 ? design.Height : group.Items.Max(i => i.Location.Y + i.Size.Height);
            int offsetX, offsetY;
            if (group.PaddingSet)
            {
                offsetX = group.Padding.Left;
                offsetY = group.Padding.Top;
            }
            else
            {
                offsetX = Math.Max(0, (group.Size.Width - extentW) / 2);
                offsetY = Math.Max(0, group.Size.Height - extentH - offsetX);
            }
            if (group.GroupBordersVisible && group != _root) _frames.Add((group, bounds));
            var inner = new Rectangle(bounds.X + offsetX, bounds.Y + offsetY, Math.Max(0, bounds.Width - 2 * offsetX), Math.Max(0, bounds.Height - offsetY - offsetX));
            if (group.LayoutMode == LayoutMode.Table)
            {
                ArrangeTable(group, inner, used);
                return;
            }
            if (group.LayoutMode == LayoutMode.Flow)
            {
                ArrangeFlow(group, inner, used);
                return;
            }
            var shrinks = Shrinks(group);
            var designW = Math.Max(1, extentW);
            var designH = Math.Max(1, extentH - shrinks.Sum(s => s.amount));
            var dw = inner.Width - designW;
            var dh = inner.Height - designH;
            // Where a fixed item sits at the bottom edge, the item right above it in its column that can grow takes the extra height.
            var top = (BaseLayoutItem i) => i.Location.Y - shrinks.Where(s => s.top < i.Location.Y).Sum(s => s.amount);
            var growers = new HashSet<BaseLayoutItem>();
            foreach (var item in group.Items.Where(i => !Hidden(i) && top(i) > 0 && top(i) + EffectiveHeight(i) >= designH - 1
                && Fixed(i.MaxSize.Height, i.MinSize.Height, EffectiveHeight(i))))
                growers.UnionWith(group.Items.Where(o => !Hidden(o) && top(o) + EffectiveHeight(o) == top(item)
                    && o.Location.X < item.Location.X + item.Size.Width && item.Location.X < o.Location.X + o.Size.Width
                    && !Fixed(o.MaxSize.Height, o.MinSize.Height, EffectiveHeight(o))));
            // Where the layout is lower than its design, empty space standing alone in its rows gives up its height first;
            // where the items at the bottom edge can't give up the rest, the tallest row of items that can shrink and stand
            // alone in their rows gives it. The items below a giving row move up.
            var gives = new List<(int top, int bottom, int give, List<BaseLayoutItem> items)>();
            var rest = dh;
            if (dh < 0 && growers.Count == 0)
            {
                var bottomEdge = group.Items.Where(i => !Hidden(i) && top(i) + EffectiveHeight(i) >= designH - 1).ToList();
                var rows = group.Items.Where(o => !Hidden(o) && !bottomEdge.Contains(o))
                    .GroupBy(o => (top: top(o), height: o.Size.Height, empty: o is EmptySpaceItem))
                    .Where(r => r.All(o => EffectiveHeight(o) == o.Size.Height && !Fixed(o.MaxSize.Height, o.MinSize.Height, o.Size.Height))
                        && group.Items.All(n => r.Contains(n) || Hidden(n) || n is EmptySpaceItem && !r.Key.empty
                            || top(n) + EffectiveHeight(n) <= r.Key.top || top(n) >= r.Key.top + r.Key.height))
                    .OrderByDescending(r => r.Key.height).ToList();
                void Give(IGrouping<(int top, int height, bool empty), BaseLayoutItem>? row)
                {
                    if (row == null) return;
                    var give = Math.Max(row.Max(o => o.MinSize.Height), row.Key.height + rest) - row.Key.height;
                    if (give >= 0) return;
                    gives.Add((row.Key.top, row.Key.top + row.Key.height, give, row.ToList()));
                    rest -= give;
                }
                Give(rows.FirstOrDefault(r => r.Key.empty));
                if (!bottomEdge.All(i => EffectiveHeight(i) + rest >= i.MinSize.Height && !(top(i) > 0 && Fixed(i.MaxSize.Height, i.MinSize.Height, EffectiveHeight(i)))))
                    Give(rows.FirstOrDefault(r => !r.Key.empty));
            }
            foreach (var item in group.Items)
            {
                if (Hidden(item))
                {
                    Place(item, Rectangle.Empty, used);
                    continue;
                }
                var x = item.Location.X;
                var y = top(item);
                var w = item.Size.Width;
                var h = EffectiveHeight(item);
                if (x + w >= designW - 1)
                {
                    if (Fixed(item.MaxSize.Width, item.MinSize.Width, w) && x > 0) x += dw;
                    else w = Math.Max(item.MinSize.Width, w + dw);
                }
                var giving = gives.FirstOrDefault(g => g.items.Contains(item));
                if (growers.Contains(item)) h = Math.Max(item.MinSize.Height, h + dh);
                else if (giving.items != null) h += giving.give;
                else if (y + h >= designH - 1)
                {
                    if (Fixed(item.MaxSize.Height, item.MinSize.Height, h) && y > 0) y += rest;
                    else h = Math.Max(item.MinSize.Height, h + rest);
                }
                y += gives.Where(g => g.bottom <= top(item)).Sum(g => g.give);
                var rect = new Rectangle(inner.X + x, inner.Y + y, Math.Max(0, w), Math.Max(0, h));
                if (item is LayoutControlGroup child) Arrange(child, rect, new Size(item.Size.Width, EffectiveHeight(item)), used);
                else Place(item, rect, used);
            }
        }

        private void ArrangeTable(LayoutControlGroup group, Rectangle inner, HashSet<Label> used)
        {
            var columns = Split(inner.X, inner.Width, group.OptionsTableLayoutGroup.ColumnDefinitions.Select(c => (c.SizeType, c.Width)).ToList());
            var rows = Split(inner.Y, inner.Height, group.OptionsTableLayoutGroup.RowDefinitions.Select(r => (r.SizeType, r.Height)).ToList());
            foreach (var item in group.Items)
            {
                if (Hidden(item))
                {
                    if (item is LayoutControlGroup g) HideAll(g);
                    else Place(item, Rectangle.Empty, used);
                    continue;
                }
                var o = item.OptionsTableLayoutItem;
                var c0 = Math.Min(o.ColumnIndex, columns.Count - 1);
                var c1 = Math.Min(o.ColumnIndex + Math.Max(1, o.ColumnSpan) - 1, columns.Count - 1);
                var r0 = Math.Min(o.RowIndex, rows.Count - 1);
                var r1 = Math.Min(o.RowIndex + Math.Max(1, o.RowSpan) - 1, rows.Count - 1);
                var rect = Rectangle.FromLTRB(columns[c0].start, rows[r0].start, columns[c1].start + columns[c1].size, rows[r1].start + rows[r1].size);
                if (item is LayoutControlGroup child) Arrange(child, rect, item.Size, used);
                else Place(item, rect, used);
            }
        }

        private static List<(int start, int size)> Split(int start, int total, List<(SizeType type, double value)> definitions)
        {
            if (definitions.Count == 0) definitions = [(SizeType.Percent, 100)];
            var fixedSum = definitions.Where(d => d.type != SizeType.Percent).Sum(d => d.value);
            var percentSum = definitions.Where(d => d.type == SizeType.Percent).Sum(d => d.value);
            var rest = Math.Max(0, total - fixedSum);
            var result = new List<(int, int)>();
            var position = (double)start;
            foreach (var d in definitions)
            {
                var size = d.type == SizeType.Percent ? (percentSum > 0 ? rest * d.value / percentSum : 0) : d.value;
                result.Add(((int)position, (int)size));
                position += size;
            }
            return result;
        }

        private void ArrangeFlow(LayoutControlGroup group, Rectangle inner, HashSet<Label> used)
        {
            int x = inner.X, y = inner.Y, rowHeight = 0;
            foreach (var item in group.Items)
            {
                if (Hidden(item))
                {
                    Place(item, Rectangle.Empty, used);
                    continue;
                }
                if (x > inner.X && x + item.Size.Width > inner.Right)
                {
                    x = inner.X;
                    y += rowHeight;
                    rowHeight = 0;
                }
                var rect = new Rectangle(x, y, item.Size.Width, EffectiveHeight(item));
                if (item is LayoutControlGroup child) Arrange(child, rect, item.Size, used);
                else Place(item, rect, used);
                x += rect.Width;
                rowHeight = Math.Max(rowHeight, rect.Height);
            }
        }

        private void HideAll(LayoutControlGroup group)
        {
            foreach (var item in group.Items)
            {
                if (item is LayoutControlGroup g) HideAll(g);
                else if (item is LayoutControlItem { Control: { } control }) control.Visible = false;
            }
        }

        private void Place(BaseLayoutItem item, Rectangle rect, HashSet<Label> used)
        {
            // An item never grows past its MaxSize (0 = no limit); the rest of its cell stays empty.
            if (item.MaxSize.Width > 0 && rect.Width > item.MaxSize.Width) rect.Width = item.MaxSize.Width;
            if (item.MaxSize.Height > 0 && rect.Height > item.MaxSize.Height) rect.Height = item.MaxSize.Height;
            var hidden = rect.IsEmpty || Hidden(item);
            var showCaption = !hidden && item is not EmptySpaceItem && item is not SimpleSeparator
                && (item is SimpleLabelItem || item.TextVisible) && item.Text.Length > 0;
            var padding = item.Padding;
            var inner = new Rectangle(rect.X + padding.Left, rect.Y + padding.Top, Math.Max(0, rect.Width - padding.Width), Math.Max(0, rect.Height - padding.Height));
            if (showCaption)
            {
                if (!_captions.TryGetValue(item, out var label))
                {
                    label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.Transparent };
                    _captions[item] = label;
                    Controls.Add(label);
                }
                used.Add(label);
                label.Text = Markup.Strip(item.Text);
                if (item.AppearanceItemCaption.Options.UseFont || item.AppearanceItemCaption.FontStyleDelta != FontStyle.Regular)
                    label.Font = item.AppearanceItemCaption.GetFont();
                if (item.AppearanceItemCaption.Options.UseForeColor) label.ForeColor = item.AppearanceItemCaption.ForeColor;
                var textWidth = item is SimpleLabelItem || item is LayoutControlItem { Control: null } ? inner.Width
                    : item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(label.Text, label.Font).Width + 6;
                label.Bounds = new Rectangle(inner.X, inner.Y, Math.Min(textWidth, inner.Width), Math.Min(inner.Height, Math.Max(label.Font.Height + 6, 20)));
                label.Visible = true;
                _itemToolTips.SetToolTip(label, item.OptionsToolTip.ToolTip);
                inner = new Rectangle(inner.X + textWidth + 4, inner.Y, Math.Max(0, inner.Width - textWidth - 4), inner.Height);
            }
            if (item is not LayoutControlItem { Control: { } control }) return;
            if (control.Parent != this && control.Parent == null) Controls.Add(control);
            control.Visible = !hidden;
            if (hidden) return;
            var bounds = inner;
            if (item is LayoutControlItem lci)
            {
                if (lci.ContentHorzAlignment != HorzAlignment.Default && control.Width < bounds.Width)
                {
                    var w = control.Width;
                    bounds.X += lci.ContentHorzAlignment == HorzAlignment.Center ? (bounds.Width - w) / 2 : lci.ContentHorzAlignment == HorzAlignment.Far ? bounds.Width - w : 0;
                    bounds.Width = w;
                }
                if (lci.ContentVertAlignment != VertAlignment.Default && control.Height < bounds.Height)
                {
                    var h = control.Height;
                    bounds.Y += lci.ContentVertAlignment == VertAlignment.Center ? (bounds.Height - h) / 2 : lci.ContentVertAlignment == VertAlignment.Bottom ? bounds.Height - h : 0;
                    bounds.Height = h;
                }
            }
            control.Bounds = bounds;
            if (item.OptionsToolTip.ToolTip.Length > 0) _itemToolTips.SetToolTip(control, item.OptionsToolTip.ToolTip);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Each bordered group gets a plain rectangle with its caption drawn over the top edge,
            // not the skinned group border and header that DevExpress paints.
            foreach (var (group, bounds) in _frames)
            {
                var caption = group.TextVisible ? Markup.Strip(group.Text) : string.Empty;
                var frame = new Rectangle(bounds.X + 1, bounds.Y + Font.Height / 2, bounds.Width - 3, bounds.Height - Font.Height / 2 - 2);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, frame);
                if (caption.Length == 0) continue;
                var size = TextRenderer.MeasureText(caption, Font);
                var captionRect = new Rectangle(bounds.X + 8, bounds.Y, size.Width, size.Height);
                using var back = new SolidBrush(BackColor);
                e.Graphics.FillRectangle(back, captionRect);
                TextRenderer.DrawText(e.Graphics, caption, Font, captionRect, ForeColor);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _itemToolTips.Dispose();
            base.Dispose(disposing);
        }
    }
}
