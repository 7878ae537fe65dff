/*
 * Shows surgical expertise rows in a read-only grid that cannot be filtered or grouped, with
 * centered OP-ID and OP-Datum columns and copy support added through FormHelper. The constructor
 * builds the designer layout first, then InitGrid replaces the designer's columns, and only then
 * is the data bound, so the grid opens with the columns defined in code. The rows come from a copy
 * of the sequence passed in.
 */
using DevExpress.XtraEditors;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Lunge.BasicData.Models;
using System.ComponentModel;

namespace OncoBox2.Features.Lunge.BasicData.UI;

public class UcSurgicalExpertiseList : XtraUserControl
{
    private readonly BindingList<SurgicalExpertiseModel> _data;
    private readonly Language _currentLanguage;

    private IContainer components;
    private CustomGridControl gridControl1;
    private CustomGridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
    private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
    private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
    private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit3;

    public UcSurgicalExpertiseList(IEnumerable<SurgicalExpertiseModel> surgicalExpList)
    {
        InitializeComponent();
        FormHelper.DisableLayoutsCustomization(this);
        gridView1.OptionsView.ColumnAutoWidth = true;
        InitGrid();
        // ToList takes a snapshot, so later changes to the sequence passed in do not reach the
        // grid; only changes made through _data would show.
        _data = new BindingList<SurgicalExpertiseModel>(surgicalExpList.ToList());
        gridControl1.DataSource = _data;
        gridView1.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
        FormHelper.AddCopyFunctionalityToGrid(gridView1);
        _currentLanguage = LanguageHelper.GetCurrentLanguage();
    }

    private void InitGrid()
    {
        // Removes the designer's OncoBox-ID column, so only the two columns added below are shown.
        gridView1.Columns.Clear();
        // Columns bind by property name, so nameof keeps each column bound if a property is
        // renamed.
        AddColumn(nameof(SurgicalExpertiseModel.OP_ID), "OP-ID");
        AddColumn(nameof(SurgicalExpertiseModel.OP_Date), "OP-Datum");
    }

    private void AddColumn(string fieldName, string caption)
    {
        var col = new DevExpress.XtraGrid.Columns.GridColumn
        {
            FieldName = fieldName,
            Caption = caption,
            AppearanceHeader = { Options = { UseTextOptions = true }, TextOptions = { HAlignment = DevExpress.Utils.HorzAlignment.Center } },
            AppearanceCell = { Options = { UseTextOptions = true }, TextOptions = { HAlignment = DevExpress.Utils.HorzAlignment.Center } },
            Visible = true
        };
        gridView1.Columns.Add(col);
    }

    /// <summary>
    /// Disposes the designer container when one exists, before the base control is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        gridControl1 = new CustomGridControl();
        gridView1 = new CustomGridView();
        gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
        repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
        repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
        repositoryItemMemoEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
        ((ISupportInitialize)gridControl1).BeginInit();
        ((ISupportInitialize)gridView1).BeginInit();
        ((ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
        ((ISupportInitialize)repositoryItemMemoEdit1).BeginInit();
        ((ISupportInitialize)repositoryItemMemoEdit2).BeginInit();
        ((ISupportInitialize)repositoryItemMemoEdit3).BeginInit();
        SuspendLayout();
        //
        // gridControl1
        //
        gridControl1.Dock = DockStyle.Fill;
        gridControl1.Location = new Point(0, 0);
        gridControl1.MainView = gridView1;
        gridControl1.Name = "gridControl1";
        gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemButtonEdit1, repositoryItemMemoEdit1, repositoryItemMemoEdit2, repositoryItemMemoEdit3 });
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
        gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1 });
        gridView1.CustomRowSeparatorHeight = 15;
        gridView1.GridControl = gridControl1;
        gridView1.Name = "gridView1";
        gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
        gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
        gridView1.OptionsBehavior.Editable = false;
        gridView1.OptionsBehavior.ReadOnly = true;
        gridView1.OptionsCustomization.AllowFilter = false;
        gridView1.OptionsCustomization.AllowGroup = false;
        gridView1.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.False;
        gridView1.OptionsCustomization.AllowQuickHideColumns = false;
        gridView1.OptionsCustomization.UseAdvancedCustomizationForm = DevExpress.Utils.DefaultBoolean.False;
        gridView1.OptionsFind.AllowFindPanel = false;
        gridView1.OptionsView.AllowHtmlDrawHeaders = true;
        gridView1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
        gridView1.OptionsView.EnableAppearanceOddRow = true;
        gridView1.OptionsView.RowAutoHeight = true;
        gridView1.OptionsView.ShowGroupPanel = false;
        gridView1.OptionsView.ShowIndicator = false;
        gridView1.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Panel;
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
        repositoryItemButtonEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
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
        // UcSurgicalExpertiseList
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(gridControl1);
        Name = "UcPatientList";
        Size = new Size(320, 360);
        ((ISupportInitialize)gridControl1).EndInit();
        ((ISupportInitialize)gridView1).EndInit();
        ((ISupportInitialize)repositoryItemButtonEdit1).EndInit();
        ((ISupportInitialize)repositoryItemMemoEdit1).EndInit();
        ((ISupportInitialize)repositoryItemMemoEdit2).EndInit();
        ((ISupportInitialize)repositoryItemMemoEdit3).EndInit();
        ResumeLayout(false);
    }
}
