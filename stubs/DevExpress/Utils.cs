// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
// DevExpress.Utils and its sub-namespaces, images, look-and-feel and the import-only namespaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// Default is listed first here, so it is the zero value that a new field of this type holds;
    /// in DevExpress, True is zero, False is one and Default is two.
    /// </summary>
    public enum DefaultBoolean { Default, True, False }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum ToolTipAnchor { Default, Cursor, Object }

    /// <summary>Strips the HTML-like markup DevExpress captions may carry.</summary>
    internal static class Markup
    {
        public static string Strip(string? text) =>
            text == null ? string.Empty : Regex.Replace(text.Replace("<br>", "\n").Replace("<br/>", "\n").Replace("<nbsp>", "\u00A0").Replace("&nbsp;", "\u00A0"), "<[^>]*>", string.Empty);
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    public class AppearanceObject
    {
        private Color _backColor, _foreColor, _borderColor;
        private Font? _font;

        public AppearanceOptions Options { get; } = new();
        public TextOptions TextOptions { get; } = new();
        public Color BackColor { get => _backColor; set { _backColor = value; Options.UseBackColor = !value.IsEmpty; } }
        public Color ForeColor { get => _foreColor; set { _foreColor = value; Options.UseForeColor = !value.IsEmpty; } }
        public Color BorderColor { get => _borderColor; set { _borderColor = value; Options.UseBorderColor = !value.IsEmpty; } }
        public Font Font { get => _font ?? Control.DefaultFont; set { _font = value; Options.UseFont = value != null; } }
        public FontStyle FontStyleDelta { get; set; }

        public Font GetFont()
        {
            var font = Font;
            return FontStyleDelta == FontStyle.Regular ? font : new Font(font, font.Style | FontStyleDelta);
        }

        public StringFormat GetStringFormat()
        {
            // Trimming is always EllipsisCharacter in this stub and TextOptions.Trimming is
            // ignored, unlike DevExpress, whose appearance takes trimming from its TextOptions.
            var sf = new StringFormat
            {
                Alignment = ToAlignment(TextOptions.HAlignment, StringAlignment.Near),
                LineAlignment = TextOptions.VAlignment switch
                {
                    VertAlignment.Top => StringAlignment.Near,
                    VertAlignment.Bottom => StringAlignment.Far,
                    _ => StringAlignment.Center,
                },
                Trimming = StringTrimming.EllipsisCharacter,
            };
            if (TextOptions.WordWrap != WordWrap.Wrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
            return sf;
        }

        internal static StringAlignment ToAlignment(HorzAlignment a, StringAlignment dflt) => a switch
        {
            HorzAlignment.Near => StringAlignment.Near,
            HorzAlignment.Center => StringAlignment.Center,
            HorzAlignment.Far => StringAlignment.Far,
            _ => dflt,
        };

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using var brush = new SolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor);
            cache.Graphics.DrawString(text, GetFont(), brush, bounds, GetStringFormat());
        }

        public void DrawVString(GraphicsCache cache, string text, Font font, Brush brush, Rectangle bounds, StringFormat format, int angle)
        {
            var g = cache.Graphics;
            var state = g.Save();
            g.TranslateTransform(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
            g.RotateTransform(angle);
            var turned = angle % 180 != 0;
            var w = turned ? bounds.Height : bounds.Width;
            var h = turned ? bounds.Width : bounds.Height;
            g.DrawString(text, font, brush, new RectangleF(-w / 2f, -h / 2f, w, h), format);
            g.Restore(state);
        }

        /// <summary>Copies what is set here over the target (used when painting cells).</summary>
        internal void ApplyTo(AppearanceObject target)
        {
            if (Options.UseBackColor) target.BackColor = BackColor;
            if (Options.UseForeColor) target.ForeColor = ForeColor;
            if (Options.UseBorderColor) target.BorderColor = BorderColor;
            if (Options.UseFont) target.Font = Font;
            if (FontStyleDelta != FontStyle.Regular) target.FontStyleDelta = FontStyleDelta;
            if (Options.UseTextOptions || TextOptions.HAlignment != HorzAlignment.Default)
            {
                target.TextOptions.HAlignment = TextOptions.HAlignment;
                target.TextOptions.VAlignment = TextOptions.VAlignment;
                target.TextOptions.WordWrap = TextOptions.WordWrap;
                target.Options.UseTextOptions = true;
            }
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class SuperToolTip
    {
        public List<string> Items { get; } = [];
        public override string ToString() => string.Join(Environment.NewLine, Items);
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; set; }
        public string Text { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo? Info { get; set; }
    }

    /// <summary>
    /// Asks its GetActiveObjectInfo handlers what to show for the control under the mouse and
    /// shows the answer in a WinForms tooltip.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip _toolTip = new();
        private readonly Dictionary<Control, Control> _controls = [];
        private object? _shownObject;

        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { container?.Add(this); }

        public int InitialDelay { get => _toolTip.InitialDelay; set => _toolTip.InitialDelay = value; }
        public event EventHandler<ToolTipControllerGetActiveObjectInfoEventArgs>? GetActiveObjectInfo;

        /// <summary>Watches the mouse over control; handlers see reported (a host whose client area it fills).</summary>
        internal void Attach(Control control, Control? reported = null)
        {
            if (_controls.ContainsKey(control)) return;
            _controls[control] = reported ?? control;
            control.MouseMove += (_, e) => Query(control, e.Location);
            control.MouseLeave += (_, _) => Hide(control);
        }

        internal void Detach(Control control)
        {
            _controls.Remove(control);
        }

        private void Query(Control control, Point location)
        {
            if (!_controls.TryGetValue(control, out var reported)) return;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(reported, location);
            GetActiveObjectInfo?.Invoke(this, args);
            var info = args.Info;
            if (info == null || string.IsNullOrEmpty(info.Text))
            {
                Hide(control);
                return;
            }
            if (Equals(info.Object, _shownObject)) return;
            _shownObject = info.Object;
            _toolTip.SetToolTip(control, Markup.Strip(info.Text));
        }

        private void Hide(Control control)
        {
            _shownObject = null;
            _toolTip.SetToolTip(control, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Image options shared by buttons, labels and bar items: plain settable looks.</summary>
    public class ImageOptions
    {
        public Image? Image { get; set; }
        public Image? LargeImage { get; set; }
        public Svg.SvgImage? SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public XtraEditors.ImageLocation Location { get; set; }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>
    /// This stub does not implement IDisposable, unlike the DevExpress GraphicsCache, so the pens
    /// GetPen creates stay in the dictionary for as long as the cache object lives.
    /// </summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
        public TextRenderingHint TextRenderingHint { get => Graphics.TextRenderingHint; set => Graphics.TextRenderingHint = value; }

        public void FillRectangle(Color color, Rectangle bounds)
        {
            using var brush = new SolidBrush(color);
            Graphics.FillRectangle(brush, bounds);
        }

        public void FillRectangle(Brush brush, Rectangle bounds) => Graphics.FillRectangle(brush, bounds);

        private readonly Dictionary<(Color, int), Pen> _pens = [];
        public Pen GetPen(Color color, int width)
        {
            if (!_pens.TryGetValue((color, width), out var pen)) _pens[(color, width)] = pen = new Pen(color, width);
            return pen;
        }

        public Pen GetPen(Color color) => GetPen(color, 1);

        public SizeF CalcTextSize(string text, Font font) => Graphics.MeasureString(text, font);
        public void DrawString(string text, Font font, Brush brush, PointF point) => Graphics.DrawString(text, font, brush, point);
        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format) => Graphics.DrawString(text, font, brush, bounds, format);
    }

    public class ObjectInfoArgs
    {
        public ObjectState State { get; set; }
        public Rectangle Bounds { get; set; }
        public GraphicsCache? Cache { get; set; }
    }

    public class ObjectPainter
    {
        private readonly Action<ObjectInfoArgs> _draw;
        internal ObjectPainter(Action<ObjectInfoArgs> draw) { _draw = draw; }
        public void DrawObject(ObjectInfoArgs info) => _draw(info);
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    internal static class NamespacePlaceholder { }
}

namespace DevExpress.Utils.Controls
{
    internal static class NamespacePlaceholder { }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public string Caption { get; set; } = string.Empty;
        public Image? Image { get; set; }
        public event EventHandler? Click;
        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class DXPopupMenu
    {
        public List<DXMenuItem> Items { get; } = [];

        internal void Show(Control control, Point location)
        {
            if (Items.Count == 0) return;
            var strip = new ContextMenuStrip();
            foreach (var item in Items)
            {
                var current = item;
                strip.Items.Add(current.Caption, current.Image, (_, _) => current.PerformClick());
            }
            strip.Closed += (_, _) => control.BeginInvoke(new Action(strip.Dispose));
            strip.Show(control, location);
        }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>An SVG image: looks only, nothing renders it.</summary>
    public class SvgImage
    {
    }
}

namespace DevExpress.Utils.Layout
{
    public enum TablePanelEntityStyle { Absolute, Relative, AutoSize }

    public class TablePanelColumn
    {
        public TablePanelColumn(TablePanelEntityStyle style, float width) { Style = style; Width = width; }
        public TablePanelEntityStyle Style { get; set; }
        public float Width { get; set; }
    }

    public class TablePanelRow
    {
        public TablePanelRow(TablePanelEntityStyle style, float height) { Style = style; Height = height; }
        public TablePanelEntityStyle Style { get; set; }
        public float Height { get; set; }
    }

    public class TablePanelEntities<T>
    {
        private readonly Action<T> _added;
        internal TablePanelEntities(Action<T> added) { _added = added; }
        public List<T> Items { get; } = [];
        public int Count => Items.Count;
        public T this[int index] => Items[index];
        public void Add(T item) { Items.Add(item); _added(item); }
        public void AddRange(T[] items) { foreach (var item in items) Add(item); }
    }

    /// <summary>A table of rows and columns, on TableLayoutPanel.</summary>
    public class TablePanel : TableLayoutPanel, ISupportInitialize
    {
        public TablePanel()
        {
            Columns = new(c =>
            {
                ColumnCount = Columns!.Count;
                ColumnStyles.Add(new ColumnStyle(ToSizeType(c.Style), c.Width));
            });
            Rows = new(r =>
            {
                RowCount = Rows!.Count;
                RowStyles.Add(new RowStyle(ToSizeType(r.Style), r.Height));
            });
        }

        private static SizeType ToSizeType(TablePanelEntityStyle style) => style switch
        {
            TablePanelEntityStyle.Absolute => SizeType.Absolute,
            TablePanelEntityStyle.Relative => SizeType.Percent,
            _ => SizeType.AutoSize,
        };

        public TablePanelEntities<TablePanelColumn> Columns { get; }
        public TablePanelEntities<TablePanelRow> Rows { get; }
        public bool UseSkinIndents { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum StackPanelDirection { LeftToRight, RightToLeft, TopDown, BottomUp }

    /// <summary>Controls in a row or column, on FlowLayoutPanel.</summary>
    public class StackPanel : FlowLayoutPanel, ISupportInitialize
    {
        public StackPanel() { WrapContents = false; }
        public StackPanelDirection LayoutDirection
        {
            get => (StackPanelDirection)FlowDirection;
            set => FlowDirection = value switch
            {
                StackPanelDirection.TopDown => System.Windows.Forms.FlowDirection.TopDown,
                StackPanelDirection.BottomUp => System.Windows.Forms.FlowDirection.BottomUp,
                StackPanelDirection.RightToLeft => System.Windows.Forms.FlowDirection.RightToLeft,
                _ => System.Windows.Forms.FlowDirection.LeftToRight,
            };
        }
        public bool UseSkinIndents { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source) action(item);
        }

        public static void AddRange<T>(this ICollection<T> target, IEnumerable<T> items)
        {
            foreach (var item in items) target.Add(item);
        }
    }
}

namespace DevExpress.Images
{
    /// <summary>The built-in image library is not part of the stand-in: every lookup gives null.</summary>
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new();
        public Utils.Svg.SvgImage? GetSvgImage(string name) => null;
        public Image? GetImage(string name) => null;
    }
}

namespace DevExpress.LookAndFeel
{
    public class SkinStyle
    {
        private SkinStyle(string name) { Name = name; }
        public string Name { get; }
        public static SkinStyle WXICompact { get; } = new("WXI Compact");
        public override string ToString() => Name;
    }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; } = string.Empty;
        /// <summary>
        /// This stub only records the skin name, and no control is repainted, whereas DevExpress
        /// switches the skin of the controls that use this look-and-feel.
        /// </summary>
        public void SetSkinStyle(SkinStyle style) => SkinName = style.Name;
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get; } = new();
    }
}

namespace DevExpress.Data.Mask
{
    public class NumericMaskManager { }
}

namespace DevExpress.XtraPrinting
{
    internal static class NamespacePlaceholder { }
}
