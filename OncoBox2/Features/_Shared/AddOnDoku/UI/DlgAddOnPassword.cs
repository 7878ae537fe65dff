/*
 * Shows a modal password prompt and reports whether the password should be remembered. Show stores
 * the caller's check and returns null on cancel, or the remember checkbox state once the check
 * accepts the typed text. A failed check on OK reveals the error row and keeps the dialog open,
 * and any edit hides the row again. Each visibility change refits the window height to the layout.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace OncoBox2.Features._Shared.AddOnDoku.UI;

/// <summary>
/// Passwortabfrage fuer die Add-On-Doku (Svg-Schluessel-Symbol, Fehlerhinweis, "Passwort merken").
/// Die Pruefung des Passworts wird per Delegate uebergeben.
///
/// Verwendung:
///   bool? result = DlgAddOnPassword.Show(this, isPasswordCorrect);
///   if (result == null) return;
///   bool rememberPassword = result.Value;
/// </summary>
internal sealed class DlgAddOnPassword : XtraForm
{
    /// <summary>
    /// Rejects every input until Show replaces it.
    /// </summary>
    private Func<string,bool> _isPasswordCorrect = _ => false;

    private DlgAddOnPassword()
    {
        InitializeComponent();
        // Starts with the error row hidden and the height fitted without it.
        ShowError(false);
    }

    public static bool? Show(IWin32Window owner, Func<string, bool> isPasswordCorrect)
    {
        using var dlg = new DlgAddOnPassword();
        dlg._isPasswordCorrect = isPasswordCorrect;
        // Remember is read before the using block disposes the dialog. Cancel, Escape or closing
        // the window gives null.
        return dlg.ShowDialog(owner) == DialogResult.OK ? dlg.Remember : (bool?)null;
    }

    public bool Remember => chkRemember.Checked;

    private void ShowError(bool visible)
    {
        layoutItemError.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        var size = ClientSize;
        // Proposing height 0 lets the layout report its own needed height for the current width,
        // so the window grows or shrinks by the error row.
        ClientSize = new Size(size.Width, layoutControl.GetPreferredSize(new Size(size.Width, 0)).Height);
    }

    private void lblInfo_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
    {
        try
        {
            // With UseShellExecute the link opens in its default handler instead of being started
            // as a program.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Link) { UseShellExecute = true });
        }
        catch { /* Link nicht oeffenbar – wird ignoriert */ }
    }

    private void txtPassword_EditValueChanged(object sender, EventArgs e) => ShowError(false);

    private void btnOK_Click(object sender, EventArgs e)
    {
        // btnOK has no DialogResult of its own, so Enter or OK closes the dialog only through the
        // assignment below.
        if (!_isPasswordCorrect(txtPassword.Text))
        {
            ShowError(true);
            txtPassword.SelectAll();
            txtPassword.Focus();
            return;
        }
        DialogResult = DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) components?.Dispose();
        base.Dispose(disposing);
    }

    #region Win Forms Designer generated code

    private IContainer components;
    private LayoutControl layoutControl;
    private LabelControl lblInfo;
    private LabelControl lblIcon;
    private TextEdit txtPassword;
    private LabelControl lblError;
    private CheckEdit chkRemember;
    private SimpleButton btnOK;
    private SimpleButton btnCancel;
    private LayoutControlGroup Root;
    private LayoutControlItem layoutItemInfo;
    private LayoutControlGroup layoutGroupInput;
    private LayoutControlItem layoutItemIcon;
    private LayoutControlItem layoutItemPassword;
    private EmptySpaceItem emptySpaceInput;
    private LayoutControlItem layoutItemError;
    private LayoutControlItem layoutItemRemember;
    private LayoutControlGroup layoutGroupButtons;
    private EmptySpaceItem emptySpaceButtons;
    private LayoutControlItem layoutItemOK;
    private LayoutControlItem layoutItemCancel;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1861:Avoid constant arrays as arguments", Justification = "Generated code.")]
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(DlgAddOnPassword));
        layoutControl = new LayoutControl();
        lblInfo = new LabelControl();
        lblIcon = new LabelControl();
        txtPassword = new TextEdit();
        lblError = new LabelControl();
        chkRemember = new CheckEdit();
        btnOK = new SimpleButton();
        btnCancel = new SimpleButton();
        Root = new LayoutControlGroup();
        layoutItemInfo = new LayoutControlItem();
        layoutGroupInput = new LayoutControlGroup();
        layoutItemIcon = new LayoutControlItem();
        layoutItemPassword = new LayoutControlItem();
        emptySpaceInput = new EmptySpaceItem();
        layoutItemError = new LayoutControlItem();
        layoutItemRemember = new LayoutControlItem();
        layoutGroupButtons = new LayoutControlGroup();
        emptySpaceButtons = new EmptySpaceItem();
        layoutItemOK = new LayoutControlItem();
        layoutItemCancel = new LayoutControlItem();
        ((ISupportInitialize)layoutControl).BeginInit();
        layoutControl.SuspendLayout();
        ((ISupportInitialize)txtPassword.Properties).BeginInit();
        ((ISupportInitialize)chkRemember.Properties).BeginInit();
        ((ISupportInitialize)Root).BeginInit();
        ((ISupportInitialize)layoutItemInfo).BeginInit();
        ((ISupportInitialize)layoutGroupInput).BeginInit();
        ((ISupportInitialize)layoutItemIcon).BeginInit();
        ((ISupportInitialize)layoutItemPassword).BeginInit();
        ((ISupportInitialize)emptySpaceInput).BeginInit();
        ((ISupportInitialize)layoutItemError).BeginInit();
        ((ISupportInitialize)layoutItemRemember).BeginInit();
        ((ISupportInitialize)layoutGroupButtons).BeginInit();
        ((ISupportInitialize)emptySpaceButtons).BeginInit();
        ((ISupportInitialize)layoutItemOK).BeginInit();
        ((ISupportInitialize)layoutItemCancel).BeginInit();
        SuspendLayout();
        // 
        // layoutControl
        // 
        layoutControl.Controls.Add(lblInfo);
        layoutControl.Controls.Add(lblIcon);
        layoutControl.Controls.Add(txtPassword);
        layoutControl.Controls.Add(lblError);
        layoutControl.Controls.Add(chkRemember);
        layoutControl.Controls.Add(btnOK);
        layoutControl.Controls.Add(btnCancel);
        layoutControl.Dock = DockStyle.Fill;
        layoutControl.Location = new Point(0, 0);
        layoutControl.Name = "layoutControl";
        layoutControl.Root = Root;
        layoutControl.Size = new Size(439, 244);
        layoutControl.TabIndex = 0;
        layoutControl.Text = "layoutControl";
        // 
        // lblInfo
        // 
        lblInfo.AllowHtmlString = true;
        lblInfo.Appearance.Options.UseTextOptions = true;
        lblInfo.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        lblInfo.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        lblInfo.AutoSizeMode = LabelAutoSizeMode.Vertical;
        lblInfo.Location = new Point(12, 12);
        lblInfo.Name = "lblInfo";
        lblInfo.Size = new Size(415, 78);
        lblInfo.StyleController = layoutControl;
        lblInfo.TabIndex = 0;
        lblInfo.Text = resources.GetString("lblInfo.Text");
        lblInfo.HyperlinkClick += lblInfo_HyperlinkClick;
        // 
        // lblIcon
        // 
        lblIcon.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("lblIcon.ImageOptions.SvgImage");
        lblIcon.ImageOptions.SvgImageSize = new Size(24, 24);
        lblIcon.Location = new Point(12, 94);
        lblIcon.Name = "lblIcon";
        lblIcon.Size = new Size(28, 26);
        lblIcon.StyleController = layoutControl;
        lblIcon.TabIndex = 1;
        // 
        // txtPassword
        // 
        txtPassword.Location = new Point(44, 94);
        txtPassword.Name = "txtPassword";
        txtPassword.Properties.UseSystemPasswordChar = true;
        txtPassword.Size = new Size(260, 20);
        txtPassword.StyleController = layoutControl;
        txtPassword.TabIndex = 2;
        txtPassword.EditValueChanged += txtPassword_EditValueChanged;
        // 
        // lblError
        // 
        lblError.Appearance.ForeColor = Color.OrangeRed;
        lblError.Appearance.Options.UseForeColor = true;
        lblError.Location = new Point(44, 122);
        lblError.Name = "lblError";
        lblError.Size = new Size(385, 17);
        lblError.StyleController = layoutControl;
        lblError.TabIndex = 3;
        lblError.Text = "Das eingegebene Passwort ist nicht korrekt.";
        // 
        // chkRemember
        // 
        chkRemember.Location = new Point(42, 139);
        chkRemember.Name = "chkRemember";
        chkRemember.Properties.Caption = "Passwort merken";
        chkRemember.Size = new Size(387, 20);
        chkRemember.StyleController = layoutControl;
        chkRemember.TabIndex = 4;
        // 
        // btnOK
        // 
        btnOK.Location = new Point(217, 165);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(100, 26);
        btnOK.StyleController = layoutControl;
        btnOK.TabIndex = 5;
        btnOK.Text = "OK";
        btnOK.Click += btnOK_Click;
        // 
        // btnCancel
        // 
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(321, 165);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(106, 26);
        btnCancel.StyleController = layoutControl;
        btnCancel.TabIndex = 6;
        btnCancel.Text = "Abbrechen";
        // 
        // Root
        // 
        Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
        Root.GroupBordersVisible = false;
        Root.Items.AddRange(new BaseLayoutItem[] { layoutItemInfo, layoutGroupInput, layoutItemError, layoutItemRemember, layoutGroupButtons });
        Root.Name = "Root";
        Root.Size = new Size(439, 244);
        Root.TextVisible = false;
        // 
        // layoutItemInfo
        // 
        layoutItemInfo.Control = lblInfo;
        layoutItemInfo.Location = new Point(0, 0);
        layoutItemInfo.Name = "layoutItemInfo";
        layoutItemInfo.Size = new Size(419, 82);
        layoutItemInfo.TextSize = new Size(0, 0);
        layoutItemInfo.TextVisible = false;
        // 
        // layoutGroupInput
        // 
        layoutGroupInput.GroupBordersVisible = false;
        layoutGroupInput.Items.AddRange(new BaseLayoutItem[] { layoutItemIcon, layoutItemPassword, emptySpaceInput });
        layoutGroupInput.Location = new Point(0, 82);
        layoutGroupInput.Name = "layoutGroupInput";
        layoutGroupInput.Size = new Size(419, 30);
        layoutGroupInput.TextVisible = false;
        // 
        // layoutItemIcon
        // 
        layoutItemIcon.Control = lblIcon;
        layoutItemIcon.Location = new Point(0, 0);
        layoutItemIcon.MaxSize = new Size(32, 30);
        layoutItemIcon.MinSize = new Size(32, 30);
        layoutItemIcon.Name = "layoutItemIcon";
        layoutItemIcon.Size = new Size(32, 30);
        layoutItemIcon.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutItemIcon.TextSize = new Size(0, 0);
        layoutItemIcon.TextVisible = false;
        // 
        // layoutItemPassword
        // 
        layoutItemPassword.Control = txtPassword;
        layoutItemPassword.Location = new Point(32, 0);
        layoutItemPassword.MaxSize = new Size(264, 30);
        layoutItemPassword.MinSize = new Size(264, 30);
        layoutItemPassword.Name = "layoutItemPassword";
        layoutItemPassword.Size = new Size(264, 30);
        layoutItemPassword.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutItemPassword.TextSize = new Size(0, 0);
        layoutItemPassword.TextVisible = false;
        // 
        // emptySpaceInput
        // 
        emptySpaceInput.AllowHotTrack = false;
        emptySpaceInput.Location = new Point(296, 0);
        emptySpaceInput.Name = "emptySpaceInput";
        emptySpaceInput.Size = new Size(123, 30);
        emptySpaceInput.TextSize = new Size(0, 0);
        // 
        // layoutItemError
        // 
        layoutItemError.Control = lblError;
        layoutItemError.Location = new Point(0, 112);
        layoutItemError.MaxSize = new Size(0, 17);
        layoutItemError.MinSize = new Size(50, 17);
        layoutItemError.Name = "layoutItemError";
        layoutItemError.Padding = new Padding(34, 0, 0, 0);
        layoutItemError.Size = new Size(419, 17);
        layoutItemError.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutItemError.TextSize = new Size(0, 0);
        layoutItemError.TextVisible = false;
        // 
        // layoutItemRemember
        // 
        layoutItemRemember.Control = chkRemember;
        layoutItemRemember.Location = new Point(0, 129);
        layoutItemRemember.MaxSize = new Size(0, 24);
        layoutItemRemember.MinSize = new Size(54, 24);
        layoutItemRemember.Name = "layoutItemRemember";
        layoutItemRemember.Padding = new Padding(32, 0, 0, 0);
        layoutItemRemember.Size = new Size(419, 24);
        layoutItemRemember.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutItemRemember.TextSize = new Size(0, 0);
        layoutItemRemember.TextVisible = false;
        // 
        // layoutGroupButtons
        // 
        layoutGroupButtons.GroupBordersVisible = false;
        layoutGroupButtons.Items.AddRange(new BaseLayoutItem[] { emptySpaceButtons, layoutItemOK, layoutItemCancel });
        layoutGroupButtons.Location = new Point(0, 153);
        layoutGroupButtons.Name = "layoutGroupButtons";
        layoutGroupButtons.Padding = new Padding(0, 0, 12, 0);
        layoutGroupButtons.Size = new Size(419, 71);
        layoutGroupButtons.TextVisible = false;
        // 
        // emptySpaceButtons
        // 
        emptySpaceButtons.AllowHotTrack = false;
        emptySpaceButtons.Location = new Point(0, 0);
        emptySpaceButtons.Name = "emptySpaceButtons";
        emptySpaceButtons.Size = new Size(205, 71);
        emptySpaceButtons.TextSize = new Size(0, 0);
        // 
        // layoutItemOK
        // 
        layoutItemOK.Control = btnOK;
        layoutItemOK.Location = new Point(205, 0);
        layoutItemOK.MaxSize = new Size(104, 30);
        layoutItemOK.MinSize = new Size(104, 30);
        layoutItemOK.Name = "layoutItemOK";
        layoutItemOK.Size = new Size(104, 71);
        layoutItemOK.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutItemOK.TextSize = new Size(0, 0);
        layoutItemOK.TextVisible = false;
        // 
        // layoutItemCancel
        // 
        layoutItemCancel.Control = btnCancel;
        layoutItemCancel.Location = new Point(309, 0);
        layoutItemCancel.MaxSize = new Size(110, 30);
        layoutItemCancel.MinSize = new Size(110, 30);
        layoutItemCancel.Name = "layoutItemCancel";
        layoutItemCancel.Size = new Size(110, 71);
        layoutItemCancel.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutItemCancel.TextSize = new Size(0, 0);
        layoutItemCancel.TextVisible = false;
        // 
        // DlgAddOnPassword
        // 
        AcceptButton = btnOK;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new Size(439, 244);
        Controls.Add(layoutControl);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        IconOptions.ShowIcon = false;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "DlgAddOnPassword";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Add-On Dokumentation – Zugang";
        ((ISupportInitialize)layoutControl).EndInit();
        layoutControl.ResumeLayout(false);
        ((ISupportInitialize)txtPassword.Properties).EndInit();
        ((ISupportInitialize)chkRemember.Properties).EndInit();
        ((ISupportInitialize)Root).EndInit();
        ((ISupportInitialize)layoutItemInfo).EndInit();
        ((ISupportInitialize)layoutGroupInput).EndInit();
        ((ISupportInitialize)layoutItemIcon).EndInit();
        ((ISupportInitialize)layoutItemPassword).EndInit();
        ((ISupportInitialize)emptySpaceInput).EndInit();
        ((ISupportInitialize)layoutItemError).EndInit();
        ((ISupportInitialize)layoutItemRemember).EndInit();
        ((ISupportInitialize)layoutGroupButtons).EndInit();
        ((ISupportInitialize)emptySpaceButtons).EndInit();
        ((ISupportInitialize)layoutItemOK).EndInit();
        ((ISupportInitialize)layoutItemCancel).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
