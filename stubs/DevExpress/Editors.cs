// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
// DevExpress.XtraEditors: forms, editors, buttons, labels, containers and dialogs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum WaitAnimationOptions { Default, Panel, Indicator }
    public enum FormBorderEffect { Default, None, Shadow, Glow }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum SplitCollapsePanel { None, Panel1, Panel2 }

    public interface IStyleController { }

    /// <summary>Applies what an appearance sets to a plain control (looks only).</summary>
    internal static class Looks
    {
        public static void Apply(Control control, AppearanceObject appearance)
        {
            if (appearance.Options.UseBackColor && control.BackColor != appearance.BackColor && appearance.BackColor.A == 255)
                control.BackColor = appearance.BackColor;
            if (appearance.Options.UseForeColor && control.ForeColor != appearance.ForeColor)
                control.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont && !Equals(control.Font, appearance.Font))
                control.Font = appearance.Font;
        }
    }

    /// <summary>The tooltips of editors that have no ToolTip of their own.</summary>
    internal static class EditorToolTips
    {
        private static readonly ToolTip Shared = new();
        public static string Get(Control control) => Shared.GetToolTip(control);
        public static void Set(Control control, string? text) => Shared.SetToolTip(control, text ?? string.Empty);
    }

    public class FormIconOptions
    {
        public Icon? Icon { get; set; }
        public Image? Image { get; set; }
        public Utils.Svg.SvgImage? SvgImage { get; set; }
        public bool ShowIcon { get; set; } = true;
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions();
        }

        public AppearanceObject Appearance { get; } = new();
        public FormIconOptions IconOptions { get; }
        /// <summary>
        /// FormBorderEffect is only stored, and the form draws no shadow or glow for any value,
        /// whereas in DevExpress Shadow and Glow change how the form's border is drawn.
        /// </summary>
        public FormBorderEffect FormBorderEffect { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            Looks.Apply(this, Appearance);
            // IconOptions.Image and SvgImage are never read in this stub, so only Icon and
            // ShowIcon reach the form, unlike DevExpress, where an image or vector image can serve
            // as the form icon.
            if (IconOptions.Icon != null) Icon = IconOptions.Icon;
            ShowIcon = IconOptions.ShowIcon;
            base.OnLoad(e);
        }
    }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new();

        protected override void OnLoad(EventArgs e)
        {
            Looks.Apply(this, Appearance);
            base.OnLoad(e);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// This BorderStyle is only stored and the panel draws no border for any value, unlike
        /// DevExpress PanelControl, which draws its frame in the chosen style.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new();
        public AppearanceObject AppearanceCaption { get; } = new();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitGroupPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Two panels with a movable splitter between them, on SplitContainer.</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly SplitContainer _split = new() { Dock = DockStyle.Fill };

        private int _position;

        public SplitContainerControl()
        {
            // Panel1 keeps its width when the control is resized; a position set before the
            // control has its size is applied once it fits.
            _split.FixedPanel = FixedPanel.Panel1;
            _split.SizeChanged += (_, _) => ApplyPosition();
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            _split.Panel1.Controls.Add(Panel1);
            _split.Panel2.Controls.Add(Panel2);
            Controls.Add(_split);
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        /// <summary>
        /// CollapsePanel is only stored, so no collapse button appears and no panel can be
        /// collapsed, unlike DevExpress, where it names the panel that the splitter's button
        /// collapses.
        /// </summary>
        public SplitCollapsePanel CollapsePanel { get; set; }
        public bool IsSplitterFixed { get => _split.IsSplitterFixed; set => _split.IsSplitterFixed = value; }
        public bool Horizontal
        {
            get => _split.Orientation == Orientation.Vertical;
            set => _split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
        }

        public int SplitterPosition
        {
            get => _split.SplitterDistance;
            set { if (value > 0) { _position = value; ApplyPosition(); } }
        }

        private void ApplyPosition()
        {
            if (_position <= 0 || (Horizontal ? _split.Width : _split.Height) <= _position + _split.Panel2MinSize) return;
            try { _split.SplitterDistance = _position; _position = 0; } catch (Exception) { }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelImageOptions : ImageOptions { }

    /// <summary>A label; with AllowHtmlString its markup is stripped and &lt;href&gt; links raise HyperlinkClick.</summary>
    public class LabelControl : Label
    {
        private string _text = string.Empty;
        private bool _allowHtml;
        private LabelAutoSizeMode _autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new();
        public LabelImageOptions ImageOptions { get; } = new();
        public IStyleController? StyleController { get; set; }
        public event EventHandler<HyperlinkClickEventArgs>? HyperlinkClick;

        public bool AllowHtmlString
        {
            get => _allowHtml;
            set { _allowHtml = value; base.Text = Shown; }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => _autoSizeMode;
            set
            {
                _autoSizeMode = value;
                AutoSize = value is LabelAutoSizeMode.Default or LabelAutoSizeMode.Horizontal;
            }
        }

        [AllowNull]
        public override string Text
        {
            get => _text;
            set { _text = value ?? string.Empty; base.Text = Shown; }
        }

        private string Shown => _allowHtml ? Markup.Strip(_text) : _text;

        protected override void OnPaint(PaintEventArgs e)
        {
            Looks.Apply(this, Appearance);
            if (ImageOptions.Image != null && Image == null) Image = ImageOptions.Image;
            if (!_allowHtml && (AutoSize || Image != null))
            {
                base.OnPaint(e);
                return;
            }
            // Mono's Label draws Text, which keeps the markup; the label shows it stripped. It also leaves out a line that
            // doesn't fit whole, so a label of a fixed size shows its text cut instead.
            var align = (int)TextAlign;
            var flags = TextFormatFlags.WordBreak
                | ((align & 0x444) != 0 ? TextFormatFlags.Right : (align & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left)
                | ((align & 0x700) != 0 ? TextFormatFlags.Bottom : (align & 0x070) != 0 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top);
            var bounds = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            TextRenderer.DrawText(e.Graphics, Shown, Font, bounds, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A click anywhere on the label raises HyperlinkClick, and only for the first link in
            // the text, whereas DevExpress raises it only when the link text itself is clicked and
            // draws the other tags as formatting rather than removing them.
            var link = Regex.Match(_text, "<href\\s*=\\s*\"?([^\">]*)\"?>([^<]*)</href>", RegexOptions.IgnoreCase);
            if (_allowHtml && link.Success)
                HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = link.Groups[1].Value, Text = link.Groups[2].Value });
        }
    }

    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl()
        {
            Cursor = Cursors.Hand;
            ForeColor = Color.FromArgb(0, 102, 204);
        }

        public LinkBehavior LinkBehavior { get; set; }
    }

    public class SimpleButtonImageOptions : ImageOptions { }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new();
        public SimpleButtonImageOptions ImageOptions { get; } = new();
        public IStyleController? StyleController { get; set; }

        public string ToolTip { get => EditorToolTips.Get(this); set => EditorToolTips.Set(this, value); }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Looks.Apply(this, Appearance);
            if (ImageOptions.Image != null && Image == null)
            {
                Image = ImageOptions.Image;
                ImageAlign = ContentAlignment.MiddleLeft;
                TextImageRelation = TextImageRelation.ImageBeforeText;
            }
            base.OnPaint(pevent);
        }

    }

    /// <summary>A toggle button; buttons that share a GroupIndex (>= 0) in one parent check one another out.</summary>
    public class CheckButton : SimpleButton
    {
        private bool _checked;

        public int GroupIndex { get; set; } = -1;
        public event EventHandler? CheckedChanged;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                if (value && GroupIndex >= 0 && Parent != null)
                {
                    foreach (Control sibling in Parent.Controls)
                    {
                        if (sibling != this && sibling is CheckButton other && other.GroupIndex == GroupIndex)
                            other.Checked = false;
                    }
                }
                BackColor = value ? SystemColors.ControlDark : SystemColors.Control;
                UseVisualStyleBackColor = !value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = GroupIndex >= 0 || !Checked;
            base.OnClick(e);
        }
    }

    public class TextEdit : TextBox
    {
        private ToolTipController? _toolTipController;

        public TextEdit()
        {
            PropertiesCore = CreateProperties();
            PropertiesCore.Changed += (_, _) => ApplyProperties();
        }

        internal RepositoryItemTextEdit PropertiesCore { get; }
        public RepositoryItemTextEdit Properties => PropertiesCore;
        internal virtual RepositoryItemTextEdit CreateProperties() => new();

        public IStyleController? StyleController { get; set; }
        public event EventHandler? EditValueChanged;
        public bool IsModified => Modified;

        /// <summary>
        /// The getter never returns null, and setting null reads back as an empty string, unlike
        /// DevExpress TextEdit, whose EditValue stays null.
        /// </summary>
        public object? EditValue
        {
            get => Text;
            set => Text = Convert.ToString(value) ?? string.Empty;
        }

        public new BorderStyles BorderStyle
        {
            get => PropertiesCore.BorderStyle;
            set => PropertiesCore.BorderStyle = value;
        }

        public string ToolTip { get => EditorToolTips.Get(this); set => EditorToolTips.Set(this, value); }

        public ToolTipController? ToolTipController
        {
            get => _toolTipController;
            set { _toolTipController?.Detach(this); _toolTipController = value; value?.Attach(this); }
        }

        internal virtual void ApplyProperties()
        {
            UseSystemPasswordChar = PropertiesCore.UseSystemPasswordChar;
            base.ReadOnly = PropertiesCore.ReadOnly;
            base.BorderStyle = PropertiesCore.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            Looks.Apply(this, PropertiesCore.Appearance);
            if (PropertiesCore.Appearance.TextOptions.HAlignment != HorzAlignment.Default)
            {
                TextAlign = PropertiesCore.Appearance.TextOptions.HAlignment switch
                {
                    HorzAlignment.Center => HorizontalAlignment.Center,
                    HorzAlignment.Far => HorizontalAlignment.Right,
                    _ => HorizontalAlignment.Left,
                };
            }
        }

        public new bool ReadOnly
        {
            get => PropertiesCore.ReadOnly;
            set => PropertiesCore.ReadOnly = value;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        }

        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)PropertiesCore;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            var memo = (RepositoryItemMemoEdit)PropertiesCore;
            ScrollBars = memo.ScrollBars;
            WordWrap = memo.WordWrap;
        }
    }

    /// <summary>A drop-down on ComboBox; Properties.Items are the combo's own items.</summary>
    public class ComboBoxEdit : ComboBox
    {
        private ToolTipController? _toolTipController;

        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(base.Items);
            Properties.Changed += (_, _) =>
                DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }

        public RepositoryItemComboBox Properties { get; }
        public IStyleController? StyleController { get; set; }
        public event EventHandler? EditValueChanged;
        public bool IsModified { get; private set; }
        /// <summary>
        /// ReadOnly here disables the whole control, so it greys out and cannot take focus, whereas
        /// a read-only DevExpress editor stays enabled and only refuses edits; DateEdit and
        /// CheckEdit below do the same.
        /// </summary>
        public bool ReadOnly { get => !Enabled; set => Enabled = !value; }
        public BorderStyles BorderStyle { get; set; }
        public string ToolTip { get => EditorToolTips.Get(this); set => EditorToolTips.Set(this, value); }

        public ToolTipController? ToolTipController
        {
            get => _toolTipController;
            set { _toolTipController?.Detach(this); _toolTipController = value; value?.Attach(this); }
        }

        /// <summary>Setting an index outside the items (e.g. 0 on an empty list) clears the selection.</summary>
        public override int SelectedIndex
        {
            get => base.SelectedIndex;
            set => base.SelectedIndex = value >= 0 && value < base.Items.Count ? value : -1;
        }

        public object? EditValue
        {
            get => SelectedItem ?? (DropDownStyle == ComboBoxStyle.DropDownList ? null : Text);
            set
            {
                var text = Convert.ToString(value) ?? string.Empty;
                var index = -1;
                for (var i = 0; i < base.Items.Count; i++)
                {
                    if (Equals(base.Items[i], value) || Convert.ToString(base.Items[i]) == text) { index = i; break; }
                }
                SelectedIndex = index;
                if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList) Text = text;
            }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            IsModified = true;
            base.OnSelectionChangeCommitted(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (DropDownStyle != ComboBoxStyle.DropDownList && SelectedIndex < 0)
                EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
        }

        public RepositoryItemDateEdit Properties { get; } = new();
        public IStyleController? StyleController { get; set; }
        public event EventHandler? EditValueChanged;
        public bool IsModified { get; private set; }
        public bool ReadOnly { get => !Enabled; set => Enabled = !value; }
        public BorderStyles BorderStyle { get; set; }
        public string ToolTip { get => EditorToolTips.Get(this); set => EditorToolTips.Set(this, value); }

        public DateTime DateTime { get => Value; set => Value = value < MinDate ? MinDate : value; }

        public object? EditValue
        {
            get => Value;
            // Null or any value that is not a DateTime sets today's date, unlike DevExpress
            // DateEdit, where a null EditValue leaves the date empty.
            set => DateTime = value is DateTime d ? d : DateTime.Today;
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (Focused) IsModified = true;
            base.OnValueChanged(eventargs);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit();
            Properties.Changed += (_, _) =>
            {
                base.Text = Properties.Caption;
                ThreeState = Properties.AllowGrayed;
            };
        }

        public RepositoryItemCheckEdit Properties { get; }
        public IStyleController? StyleController { get; set; }
        public event EventHandler? EditValueChanged;
        private ToolTipController? _toolTipController;

        public ToolTipController? ToolTipController
        {
            get => _toolTipController;
            set { _toolTipController?.Detach(this); _toolTipController = value; value?.Attach(this); }
        }
        public bool IsModified { get; private set; }
        public bool ReadOnly { get => !Enabled; set => Enabled = !value; }
        public string ToolTip { get => EditorToolTips.Get(this); set => EditorToolTips.Set(this, value); }

        public object? EditValue
        {
            get => Checked;
            // Only a boxed true checks the box, and the getter gives Checked, which WinForms also
            // reports as true for the indeterminate state, whereas DevExpress CheckEdit can map
            // null to the grayed state when AllowGrayed is set.
            set => Checked = value is bool b && b;
        }

        protected override void OnClick(EventArgs e)
        {
            IsModified = true;
            base.OnClick(e);
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit();
            // StretchHorizontal, StretchVertical, Squeeze and Clip all fall to centering at the
            // original size, whereas DevExpress stretches along one axis or shrinks an image that
            // does not fit.
            Properties.Changed += (_, _) =>
                SizeMode = Properties.SizeMode switch
                {
                    PictureSizeMode.Zoom => PictureBoxSizeMode.Zoom,
                    PictureSizeMode.Stretch => PictureBoxSizeMode.StretchImage,
                    _ => PictureBoxSizeMode.CenterImage,
                };
        }

        public RepositoryItemPictureEdit Properties { get; }
        public IStyleController? StyleController { get; set; }
        /// <summary>
        /// Any value that is not an Image, such as a byte array, clears the picture, unlike
        /// DevExpress PictureEdit, which also loads images from byte arrays.
        /// </summary>
        public object? EditValue { get => Image; set => Image = value as Image; }
    }

    /// <summary>Mutually exclusive choices, one radio button per item of Properties.Items.</summary>
    public class RadioGroup : Panel
    {
        private readonly List<RadioButton> _buttons = [];
        private int _selectedIndex = -1;

        public RadioGroup()
        {
            Properties = new RepositoryItemRadioGroup();
            Properties.Items.Changed += (_, _) => Rebuild();
        }

        public RepositoryItemRadioGroup Properties { get; }
        public IStyleController? StyleController { get; set; }
        public event EventHandler? SelectedIndexChanged;
        public event EventHandler? EditValueChanged;

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                var index = value >= 0 && value < _buttons.Count ? value : -1;
                if (index == _selectedIndex) return;
                _selectedIndex = index;
                for (var i = 0; i < _buttons.Count; i++) _buttons[i].Checked = i == index;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object? EditValue
        {
            get => _selectedIndex >= 0 ? Properties.Items[_selectedIndex].Value : null;
            set => SelectedIndex = Properties.Items.FindIndex(i => Equals(i.Value, value));
        }

        private void Rebuild()
        {
            foreach (var button in _buttons) button.Dispose();
            _buttons.Clear();
            // Properties.Columns is never read, so the buttons always stack in one column, unlike
            // DevExpress, which arranges the items into the set number of columns.
            var y = 2;
            foreach (var item in Properties.Items)
            {
                var button = new RadioButton { Text = item.Description, AutoSize = true, Location = new Point(4, y), Enabled = item.Enabled };
                var index = _buttons.Count;
                button.CheckedChanged += (_, _) => { if (button.Checked) SelectedIndex = index; };
                _buttons.Add(button);
                Controls.Add(button);
                y += button.PreferredSize.Height + 2;
            }
            if (_selectedIndex >= _buttons.Count) _selectedIndex = -1;
            if (_selectedIndex >= 0) _buttons[_selectedIndex].Checked = true;
        }
    }

    public class SearchControl : TextBox
    {
        public event EventHandler? EditValueChanged;
        public object? EditValue { get => Text; set => Text = Convert.ToString(value) ?? string.Empty; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CheckedListBoxItem
    {
        private readonly CheckedListBoxControl _owner;

        internal CheckedListBoxItem(CheckedListBoxControl owner, object? value) { _owner = owner; Value = value; }

        public object? Value { get; }
        public bool Enabled { get; set; } = true;

        public CheckState CheckState
        {
            get => _owner.GetState(this);
            set => _owner.SetState(this, value);
        }

        public override string ToString() => Convert.ToString(Value) ?? string.Empty;
    }

    public class CheckedListBoxItemCollection : IEnumerable<CheckedListBoxItem>
    {
        private readonly CheckedListBoxControl _owner;
        internal readonly List<CheckedListBoxItem> List = [];

        internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { _owner = owner; }

        public int Count => List.Count;
        public CheckedListBoxItem this[int index] => List[index];

        public void Add(object value, CheckState state) => Add(value, state, true);

        public void Add(object value, CheckState state, bool enabled)
        {
            var item = new CheckedListBoxItem(_owner, value) { Enabled = enabled };
            List.Add(item);
            _owner.AddCore(item, state);
        }

        public void Add(object value) => Add(value, CheckState.Unchecked);

        public void Clear()
        {
            List.Clear();
            _owner.ClearCore();
        }

        public void BeginUpdate() => _owner.BeginUpdate();
        public void EndUpdate() => _owner.EndUpdate();
        public IEnumerator<CheckedListBoxItem> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A list with check boxes on CheckedListBox. ItemCheck fires after a state change, from the
    /// user or from code, but not when items are added; disabled items keep their state.
    /// </summary>
    public class CheckedListBoxControl : CheckedListBox
    {
        private bool _internal;

        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection(this);
        }

        public new CheckedListBoxItemCollection Items { get; }
        public new event EventHandler<Controls.ItemCheckEventArgs>? ItemCheck;

        internal CheckState GetState(CheckedListBoxItem item) => GetItemCheckState(Items.List.IndexOf(item));

        internal void SetState(CheckedListBoxItem item, CheckState state)
        {
            var index = Items.List.IndexOf(item);
            if (index < 0 || GetItemCheckState(index) == state) return;
            _internal = true;
            try { SetItemCheckState(index, state); }
            finally { _internal = false; }
            ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, state));
        }

        internal void AddCore(CheckedListBoxItem item, CheckState state)
        {
            _internal = true;
            try { base.Items.Add(item, state); }
            finally { _internal = false; }
        }

        internal void ClearCore() => base.Items.Clear();

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (_internal) return;
            if (ice.Index >= 0 && ice.Index < Items.Count && !Items[ice.Index].Enabled)
            {
                ice.NewValue = ice.CurrentValue;
                return;
            }
            var index = ice.Index;
            var state = ice.NewValue;
            // The list stores the new state only after this call; the event follows once it has.
            BeginInvoke(new Action(() => ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, state))));
        }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// This shows the standard WinForms MessageBox rather than the skinned dialog that
        /// DevExpress XtraMessageBox draws.
        /// </summary>
        public static DialogResult Show(IWin32Window? owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(owner, text, caption, buttons, icon);
    }

    public class XtraSaveFileDialog : Component
    {
        public string FileName { get; set; } = string.Empty;
        public string DefaultExt { get; set; } = string.Empty;
        public string Filter { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string InitialDirectory { get; set; } = string.Empty;

        public DialogResult ShowDialog() => ShowDialog(null);

        public DialogResult ShowDialog(IWin32Window? owner)
        {
            using var dialog = new SaveFileDialog { FileName = FileName, DefaultExt = DefaultExt, Filter = Filter, Title = Title, InitialDirectory = InitialDirectory };
            var result = dialog.ShowDialog(owner);
            FileName = dialog.FileName;
            return result;
        }
    }

    public class XtraFolderBrowserDialog : Component
    {
        public string SelectedPath { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;

        public DialogResult ShowDialog() => ShowDialog(null);

        public DialogResult ShowDialog(IWin32Window? owner)
        {
            using var dialog = new FolderBrowserDialog { SelectedPath = SelectedPath, Description = Description };
            var result = dialog.ShowDialog(owner);
            SelectedPath = dialog.SelectedPath;
            return result;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Ellipsis, Glyph, Combo, Close, Delete, OK, Plus, Minus, Search, Clear, Redo, Undo }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum CameraMenuItemVisibility { Auto, Always, Never }

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }

    public class EditorButtonImageOptions : ImageOptions { }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        /// <summary>
        /// The shortcut, the four appearances, the super tooltip and the tooltip anchor passed here
        /// are dropped, unlike DevExpress, which keeps them on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered,
            AppearanceObject appearancePressed, AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip,
            ToolTipAnchor toolTipAnchor)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            ImageOptions = imageOptions ?? new EditorButtonImageOptions();
            ToolTip = toolTip;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = string.Empty;
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public EditorButtonImageOptions ImageOptions { get; set; } = new();
        public string ToolTip { get; set; } = string.Empty;
        public object? Tag { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        public new void AddRange(IEnumerable<EditorButton> buttons) => base.AddRange(buttons);
    }

    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly IList _items;
        internal ComboBoxItemCollection(IList items) { _items = items; }

        public int Count => _items.Count;
        public object? this[int index] { get => _items[index]; set => _items[index] = value; }
        public void Add(object item) => _items.Add(item);
        public void AddRange(object[] items) { foreach (var item in items) _items.Add(item); }
        public void AddRange(IEnumerable items) { foreach (var item in items) _items.Add(item); }
        public void Insert(int index, object item) => _items.Insert(index, item);
        public void Remove(object item) => _items.Remove(item);
        public void RemoveAt(int index) => _items.RemoveAt(index);
        public void Clear() => _items.Clear();
        public bool Contains(object item) => _items.Contains(item);
        public int IndexOf(object item) => _items.IndexOf(item);
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object? value, string description) { Value = value; Description = description; }
        public object? Value { get; set; }
        public string Description { get; set; } = string.Empty;
        public bool Enabled { get; set; } = true;
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        internal event EventHandler? Changed;
        public new void Add(RadioGroupItem item) { base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(RadioGroupItem[] items) { base.AddRange(items); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Clear() { base.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskSettings
    {
        private readonly Dictionary<string, object?> _values = [];
        public void Set(string name, object? value) => _values[name] = value;
        public object? Get(string name) => _values.TryGetValue(name, out var v) ? v : null;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings; an editor or a grid column reads them.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;

        public string Name { get; set; } = string.Empty;
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new();
        private BorderStyles _border;
        public BorderStyles BorderStyle { get => _border; set => SetValue(ref _border, value); }
        public bool ReadOnly { get => _readOnly; set => SetValue(ref _readOnly, value); }

        internal event EventHandler? Changed;
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        protected void SetValue<T>(ref T field, T value) { field = value; OnChanged(); }

        public void BeginInit() { }
        public void EndInit() => OnChanged();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private bool _password;
        public bool UseSystemPasswordChar { get => _password; set => SetValue(ref _password, value); }
        /// <summary>
        /// The mask settings are only stored, and typed text is never checked or formatted against
        /// them, unlike DevExpress, which applies the mask while the user edits.
        /// </summary>
        public Mask.MaskSettings MaskSettings { get; } = new();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars _scrollBars = ScrollBars.Vertical;
        private bool _wordWrap = true;
        public ScrollBars ScrollBars { get => _scrollBars; set => SetValue(ref _scrollBars, value); }
        public bool WordWrap { get => _wordWrap; set => SetValue(ref _wordWrap, value); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new();
        public TextEditStyles TextEditStyle { get; set; }
        public event EventHandler? Click;

        internal bool HidesText => TextEditStyle == TextEditStyles.HideTextEditor;
        internal string ButtonText => Buttons.Count == 0 ? "..." : Buttons[0].Caption.Length > 0 ? Buttons[0].Caption : Buttons[0].ToolTip.Length > 0 ? Buttons[0].ToolTip : "...";

        internal void RaiseClick(object sender)
        {
            Click?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private TextEditStyles _style;

        public RepositoryItemComboBox() : this(new ArrayList()) { }
        internal RepositoryItemComboBox(IList items) { Items = new ComboBoxItemCollection(items); }

        public ComboBoxItemCollection Items { get; }
        public new TextEditStyles TextEditStyle { get => _style; set => SetValue(ref _style, value); }
    }

    public class CalendarTimeProperties : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// AllowNullInput is only stored, and DateEdit never reads it, so the user cannot clear the
        /// date, unlike DevExpress, where this setting allows an empty value.
        /// </summary>
        public DefaultBoolean AllowNullInput { get; set; }
        public CalendarTimeProperties CalendarTimeProperties { get; } = new();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = string.Empty;
        private bool _allowGrayed;
        public string Caption { get => _caption; set => SetValue(ref _caption, value ?? string.Empty); }
        public bool AllowGrayed { get => _allowGrayed; set => SetValue(ref _allowGrayed, value); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new();
        public int Columns { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode _sizeMode;
        public PictureSizeMode SizeMode { get => _sizeMode; set => SetValue(ref _sizeMode, value); }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public bool ShowMenu { get; set; }
    }
}
