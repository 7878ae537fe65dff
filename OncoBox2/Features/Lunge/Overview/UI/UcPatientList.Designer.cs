using DevExpress.Utils;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features.Lunge._Shared.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OncoBox2;

namespace OncoBox2.Features.Lunge.Overview.UI;

partial class UcPatientList
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;


    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components is not null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        gridControl1 = new CustomGridControl();
        gridView1 = new CustomGridView();
        gridColumn1 = new GridColumn();
        repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
        repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
        repositoryItemMemoEdit2 = new RepositoryItemMemoEdit();
        repositoryItemMemoEdit3 = new RepositoryItemMemoEdit();
        ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit3).BeginInit();
        SuspendLayout();
        // 
        // gridControl1
        // 
        gridControl1.Dock = DockStyle.Fill;
        gridControl1.Location = new Point(0, 0);
        gridControl1.MainView = gridView1;
        gridControl1.Name = "gridControl1";
        gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemButtonEdit1, repositoryItemMemoEdit1, repositoryItemMemoEdit2, repositoryItemMemoEdit3 });
        gridControl1.Size = new Size(320, 360);
        gridControl1.TabIndex = 7;
        gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
        // 
        // gridView1
        // 
        gridView1.Appearance.FocusedCell.BackColor = Color.FromArgb(248, 248, 248);
        gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
        gridView1.Appearance.FocusedRow.BackColor = Color.FromArgb(248, 248, 248);
        gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
        gridView1.Appearance.OddRow.BackColor = Color.FromArgb(237, 247, 250);
        gridView1.Appearance.OddRow.Options.UseBackColor = true;
        gridView1.Appearance.SelectedRow.BackColor = Color.FromArgb(248, 248, 248);
        gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
        gridView1.Columns.AddRange(new GridColumn[] {
            gridColumn1});
        gridView1.CustomRowSeparatorHeight = 15;
        gridView1.GridControl = gridControl1;
        gridView1.Name = "gridView1";
        gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
        gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
        gridView1.OptionsBehavior.Editable = false;
        gridView1.OptionsBehavior.ReadOnly = true;
        gridView1.OptionsCustomization.AllowFilter = false;
        gridView1.OptionsCustomization.AllowGroup = false;
        gridView1.OptionsCustomization.AllowMergedGrouping = DefaultBoolean.True;
        gridView1.OptionsCustomization.AllowQuickHideColumns = false;
        gridView1.OptionsCustomization.UseAdvancedCustomizationForm = DefaultBoolean.True;
        gridView1.OptionsFind.AllowFindPanel = false;
        gridView1.OptionsView.AllowHtmlDrawHeaders = true;
        gridView1.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.False;
        gridView1.OptionsView.EnableAppearanceOddRow = true;
        gridView1.OptionsView.RowAutoHeight = true;
        gridView1.OptionsView.ShowGroupPanel = false;
        gridView1.OptionsView.ShowIndicator = false;
        gridView1.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;
        // 
        // gridColumn1
        // 
        gridColumn1.AppearanceCell.Options.UseTextOptions = true;
        gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        gridColumn1.Caption = "OncoBox-ID";
        gridColumn1.Name = "gridColumn1";
        gridColumn1.Visible = true;
        gridColumn1.VisibleIndex = 0;
        // 
        // repositoryItemButtonEdit1
        // 
        repositoryItemButtonEdit1.AllowHtmlDraw = DefaultBoolean.False;
        repositoryItemButtonEdit1.AutoHeight = false;
        repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
        repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
        // 
        // repositoryItemMemoEdit1
        // 
        repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
        // 
        // repositoryItemMemoEdit2
        // 
        repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
        // 
        // repositoryItemMemoEdit3
        // 
        repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
        // 
        // UcPatientList
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(gridControl1);
        Name = "UcPatientList";
        Size = new Size(320, 360);
        ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit2).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit3).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private CustomGridControl gridControl1;
    private CustomGridView gridView1;
    private GridColumn gridColumn1;
    private RepositoryItemButtonEdit repositoryItemButtonEdit1;
    private RepositoryItemMemoEdit repositoryItemMemoEdit1;
    private RepositoryItemMemoEdit repositoryItemMemoEdit2;
    private RepositoryItemMemoEdit repositoryItemMemoEdit3;
}
