using DevExpress.XtraEditors.Repository;

namespace OncoBox2.Features.Darm.MatrixEQ.EQIndicators.UI
{
    partial class UcEQIndicatorGridView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcEQIndicatorGridView));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemHinweis = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemFootnote = new DevExpress.XtraLayout.LayoutControlItem();
            lblHinweis = new DevExpress.XtraEditors.LabelControl();
            lblFootnote = new DevExpress.XtraEditors.LabelControl();
            gridControl1 = new OncoBox2.Features._Shared.Controls.CustomGridControl();
            gridView1 = new OncoBox2.Features._Shared.Controls.CustomGridView();
            gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemMemoEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemMemoEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemMemoEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemMemoEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemMemoEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemMemoEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            gridColumnEditKN = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEditKNEDIT = new RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditKNEDIT).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemHinweis).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemFootnote).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.Controls.Add(lblHinweis);
            layoutControlMain.Controls.Add(gridControl1);
            layoutControlMain.Controls.Add(lblFootnote);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroupMain;
            layoutControlMain.Size = new Size(1582, 506);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "layoutControlMain";
            // 
            // lblHinweis
            // 
            lblHinweis.AllowHtmlString = true;
            lblHinweis.Appearance.Options.UseTextOptions = true;
            lblHinweis.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            lblHinweis.Location = new Point(12, 12);
            lblHinweis.Name = "lblHinweis";
            lblHinweis.Padding = new Padding(5);
            lblHinweis.Size = new Size(1558, 49);
            lblHinweis.StyleController = layoutControlMain;
            lblHinweis.TabIndex = 7;
            lblHinweis.Text = resources.GetString("lblHinweis.Text");
            // 
            // lblFootnote
            // 
            lblFootnote.AllowHtmlString = true;
            lblFootnote.Appearance.Options.UseTextOptions = true;
            lblFootnote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            lblFootnote.Location = new Point(12, 445);
            lblFootnote.Name = "lblFootnote";
            lblFootnote.Padding = new Padding(5);
            lblFootnote.Size = new Size(1558, 49);
            lblFootnote.StyleController = layoutControlMain;
            lblFootnote.TabIndex = 8;
            lblFootnote.Text = resources.GetString("lblFootnote.Text");
            // 
            // gridControl1
            // 
            gridControl1.Location = new Point(12, 65);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemButtonEditKNEDIT, repositoryItemMemoEdit1, repositoryItemMemoEdit2, repositoryItemMemoEdit3, repositoryItemMemoEdit4, repositoryItemMemoEdit5, repositoryItemMemoEdit6, repositoryItemMemoEdit7, repositoryItemMemoEdit8 });
            gridControl1.Size = new Size(1558, 376);
            gridControl1.TabIndex = 6;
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
            gridView1.AutoFillColumn = gridColumn10;
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumn2, gridColumn3, gridColumn4, gridColumn5, gridColumn6, gridColumn7, gridColumn8, gridColumn9, gridColumn10, gridColumnEditKN });
            gridView1.CustomRowSeparatorHeight = 15;
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsCustomization.AllowFilter = false;
            gridView1.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            gridView1.OptionsCustomization.UseAdvancedCustomizationForm = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsFind.FindPanelLocation = DevExpress.XtraGrid.Views.Grid.GridFindPanelLocation.Panel;
            gridView1.OptionsView.AllowHtmlDrawHeaders = true;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            gridView1.OptionsView.EnableAppearanceOddRow = true;
            gridView1.OptionsView.RowAutoHeight = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;
            // 
            // gridColumn10
            // 
            gridColumn10.AppearanceCell.Options.UseTextOptions = true;
            gridColumn10.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gridColumn10.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn10.Caption = "Eingeleitete / geplante Aktionen";
            gridColumn10.ColumnEdit = repositoryItemMemoEdit5;
            gridColumn10.MaxWidth = 250;
            gridColumn10.Name = "gridColumn10";
            gridColumn10.Visible = true;
            gridColumn10.VisibleIndex = 9;
            // 
            // repositoryItemMemoEdit5
            // 
            repositoryItemMemoEdit5.Appearance.Options.UseTextOptions = true;
            repositoryItemMemoEdit5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            repositoryItemMemoEdit5.Name = "repositoryItemMemoEdit5";
            // 
            // gridColumn1
            // 
            gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn1.Caption = "KN";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            gridColumn2.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gridColumn2.Caption = "Kennzahlendefinition";
            gridColumn2.ColumnEdit = repositoryItemMemoEdit6;
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 1;
            // 
            // repositoryItemMemoEdit6
            // 
            repositoryItemMemoEdit6.Appearance.Options.UseTextOptions = true;
            repositoryItemMemoEdit6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            repositoryItemMemoEdit6.Name = "repositoryItemMemoEdit6";
            // 
            // gridColumn3
            // 
            gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn3.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn3.Caption = "Sollvorgabe";
            gridColumn3.ColumnEdit = repositoryItemMemoEdit7;
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 2;
            // 
            // repositoryItemMemoEdit7
            // 
            repositoryItemMemoEdit7.Name = "repositoryItemMemoEdit7";
            // 
            // gridColumn4
            // 
            gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn4.Caption = "Plausibilitätsgrenzen";
            gridColumn4.Name = "gridColumn4";
            gridColumn4.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 3;
            // 
            // gridColumn5
            // 
            gridColumn5.AppearanceCell.Options.UseTextOptions = true;
            gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn5.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn5.Caption = "Zähler";
            gridColumn5.ColumnEdit = repositoryItemMemoEdit1;
            gridColumn5.Name = "gridColumn5";
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 4;
            // 
            // repositoryItemMemoEdit1
            // 
            repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // gridColumn6
            // 
            gridColumn6.AppearanceCell.Options.UseTextOptions = true;
            gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn6.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn6.Caption = "Nenner";
            gridColumn6.ColumnEdit = repositoryItemMemoEdit2;
            gridColumn6.Name = "gridColumn6";
            gridColumn6.Visible = true;
            gridColumn6.VisibleIndex = 5;
            // 
            // repositoryItemMemoEdit2
            // 
            repositoryItemMemoEdit2.Appearance.Options.UseTextOptions = true;
            repositoryItemMemoEdit2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // gridColumn7
            // 
            gridColumn7.AppearanceCell.Options.UseTextOptions = true;
            gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn7.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn7.Caption = "%";
            gridColumn7.ColumnEdit = repositoryItemMemoEdit3;
            gridColumn7.Name = "gridColumn7";
            gridColumn7.OptionsColumn.FixedWidth = true;
            gridColumn7.Visible = true;
            gridColumn7.VisibleIndex = 6;
            // 
            // repositoryItemMemoEdit3
            // 
            repositoryItemMemoEdit3.Appearance.Options.UseTextOptions = true;
            repositoryItemMemoEdit3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
            // 
            // gridColumn8
            // 
            gridColumn8.AppearanceCell.Options.UseTextOptions = true;
            gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn8.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn8.Caption = "Datenqualität";
            gridColumn8.ColumnEdit = repositoryItemMemoEdit8;
            gridColumn8.Name = "gridColumn8";
            gridColumn8.Visible = true;
            gridColumn8.VisibleIndex = 7;
            // 
            // repositoryItemMemoEdit8
            // 
            repositoryItemMemoEdit8.Name = "repositoryItemMemoEdit8";
            // 
            // gridColumn9
            // 
            gridColumn9.AppearanceCell.Options.UseTextOptions = true;
            gridColumn9.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gridColumn9.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn9.Caption = "Begründung / Ursache";
            gridColumn9.ColumnEdit = repositoryItemMemoEdit4;
            gridColumn9.MaxWidth = 180;
            gridColumn9.Name = "gridColumn9";
            gridColumn9.Visible = true;
            gridColumn9.VisibleIndex = 8;
            // 
            // repositoryItemMemoEdit4
            // 
            repositoryItemMemoEdit4.Appearance.Options.UseTextOptions = true;
            repositoryItemMemoEdit4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            repositoryItemMemoEdit4.Name = "repositoryItemMemoEdit4";
            // 
            // gridColumnEditKN
            // 
            gridColumnEditKN.AppearanceHeader.Options.UseTextOptions = true;
            gridColumnEditKN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumnEditKN.Caption = "Aktion";
            gridColumnEditKN.ColumnEdit = repositoryItemButtonEditKNEDIT;
            gridColumnEditKN.FieldName = "colEditKN";
            gridColumnEditKN.Name = "gridColumnEditKN";
            gridColumnEditKN.Visible = true;
            gridColumnEditKN.VisibleIndex = 10;
            // 
            // repositoryItemButtonEditKNEDIT
            // 
            repositoryItemButtonEditKNEDIT.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            repositoryItemButtonEditKNEDIT.AutoHeight = false;
            editorButtonImageOptions1.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("editorButtonImageOptions1.SvgImage");
            repositoryItemButtonEditKNEDIT.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            repositoryItemButtonEditKNEDIT.Name = "repositoryItemButtonEditKNEDIT";
            repositoryItemButtonEditKNEDIT.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repositoryItemButtonEditKNEDIT.Click += repositoryItemButtonEditKNEDIT_Click;
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItemHinweis, layoutControlItemGrid, layoutControlItemFootnote });
            layoutControlGroupMain.Name = "Root";
            layoutControlGroupMain.Size = new Size(1582, 506);
            layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemHinweis
            // 
            layoutControlItemHinweis.Control = lblHinweis;
            layoutControlItemHinweis.Location = new Point(0, 0);
            layoutControlItemHinweis.MaxSize = new Size(0, 53);
            layoutControlItemHinweis.MinSize = new Size(16, 53);
            layoutControlItemHinweis.Name = "layoutControlItemHinweis";
            layoutControlItemHinweis.Size = new Size(1562, 53);
            layoutControlItemHinweis.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItemHinweis.TextSize = new Size(0, 0);
            layoutControlItemHinweis.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            layoutControlItemGrid.Control = gridControl1;
            layoutControlItemGrid.Location = new Point(0, 53);
            layoutControlItemGrid.Name = "layoutControlItemGrid";
            layoutControlItemGrid.Size = new Size(1562, 380);
            layoutControlItemGrid.TextSize = new Size(0, 0);
            layoutControlItemGrid.TextVisible = false;
            // 
            // layoutControlItemFootnote
            // 
            layoutControlItemFootnote.Control = lblFootnote;
            layoutControlItemFootnote.Location = new Point(0, 433);
            layoutControlItemFootnote.MaxSize = new Size(0, 53);
            layoutControlItemFootnote.MinSize = new Size(16, 53);
            layoutControlItemFootnote.Name = "layoutControlItemFootnote";
            layoutControlItemFootnote.Size = new Size(1562, 53);
            layoutControlItemFootnote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItemFootnote.TextSize = new Size(0, 0);
            layoutControlItemFootnote.TextVisible = false;
            // 
            // UcEQIndicatorGridView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControlMain);
            Name = "UcEQIndicatorGridView";
            Size = new Size(1582, 506);
            ((System.ComponentModel.ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemHinweis).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemFootnote).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit5).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit6).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit7).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit3).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit8).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit4).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditKNEDIT).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemHinweis;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFootnote;
        private DevExpress.XtraEditors.LabelControl lblHinweis;
        private DevExpress.XtraEditors.LabelControl lblFootnote;
        private OncoBox2.Features._Shared.Controls.CustomGridControl gridControl1;
        private OncoBox2.Features._Shared.Controls.CustomGridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEditKN;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private RepositoryItemMemoEdit repositoryItemMemoEdit3;
        private RepositoryItemMemoEdit repositoryItemMemoEdit4;
        private RepositoryItemMemoEdit repositoryItemMemoEdit5;
        private RepositoryItemMemoEdit repositoryItemMemoEdit6;
        private RepositoryItemMemoEdit repositoryItemMemoEdit7;
        private RepositoryItemMemoEdit repositoryItemMemoEdit8;
        private RepositoryItemButtonEdit repositoryItemButtonEditKNEDIT;
    }
}
