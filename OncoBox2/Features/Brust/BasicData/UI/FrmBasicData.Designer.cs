namespace OncoBox2.Features.Brust.BasicData.UI
{
    partial class FrmBasicData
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBasicData));
            defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(components);
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            btn_PatWithNewRezidiv = new DevExpress.XtraEditors.SimpleButton();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            gridControlMiddle = new OncoBox2.Features._Shared.Controls.CustomGridControl();
            gridViewMiddle = new OncoBox2.Features._Shared.Controls.CustomGridView();
            gridColDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            btn_CenterCases = new DevExpress.XtraEditors.SimpleButton();
            gridControlUpper = new OncoBox2.Features._Shared.Controls.CustomGridControl();
            gridViewUpper = new OncoBox2.Features._Shared.Controls.CustomBandedGridView();
            gbDesc = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colDescription = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            gbTopPrimary = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb_Tis = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb_Tis_u = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gb_T1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb_T1_u = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gb_T2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb_T2_u = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gb_T3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb_T3_u = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gb_T4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb_T4_u = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gb_Nplus = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb_Nplus_u = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gb_M1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb_M1_u = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gbNichtZuzuordnen = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colNichtZuzuordnen = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gbAll = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colTotal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            lblTotalCases = new DevExpress.XtraEditors.LabelControl();
            rbCustomFilter = new System.Windows.Forms.RadioButton();
            rbCertPeriodFilter = new System.Windows.Forms.RadioButton();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            cbOnlyDocumentationDone = new DevExpress.XtraEditors.CheckEdit();
            toolTipController1 = new DevExpress.Utils.ToolTipController(components);
            labelControl15 = new DevExpress.XtraEditors.LabelControl();
            dateEditBis = new DevExpress.XtraEditors.DateEdit();
            dateEditVon = new DevExpress.XtraEditors.DateEdit();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            lblMatchingPatients = new DevExpress.XtraEditors.LabelControl();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            lblMatchingCases = new DevExpress.XtraEditors.LabelControl();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            simpleSeparator2 = new DevExpress.XtraLayout.SimpleSeparator();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            btn_Save = new DevExpress.XtraEditors.SimpleButton();
            textEdit_OPEingriffe = new DevExpress.XtraEditors.TextEdit();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel1).BeginInit();
            splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel2).BeginInit();
            splitContainerControl1.Panel2.SuspendLayout();
            splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControl2).BeginInit();
            layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbOnlyDocumentationDone.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBis.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBis.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditVon.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditVon.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem13).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem14).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem15).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem16).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem22).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem27).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem28).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleSeparator1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)simpleSeparator2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem17).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl3).BeginInit();
            layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlMiddle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewMiddle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControlUpper).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewUpper).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem18).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem23).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem20).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem24).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem21).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEdit_OPEingriffe.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem19).BeginInit();
            SuspendLayout();
            // 
            // splitContainerControl1
            // 
            splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerControl1.IsSplitterFixed = true;
            splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            splitContainerControl1.Panel1.Controls.Add(layoutControl1);
            splitContainerControl1.Panel1.Padding = new System.Windows.Forms.Padding(2);
            splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            splitContainerControl1.Panel2.Controls.Add(layoutControl3);
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new System.Drawing.Size(1328, 851);
            splitContainerControl1.SplitterPosition = 260;
            splitContainerControl1.TabIndex = 0;
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(groupControl1);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(2, 2);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new System.Drawing.Size(256, 847);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(layoutControl2);
            groupControl1.Location = new System.Drawing.Point(12, 12);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(232, 823);
            groupControl1.TabIndex = 0;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
            Root.Name = "Root";
            Root.Size = new System.Drawing.Size(256, 847);
            Root.TextVisible = false;
            // 
            // layoutControl3
            // 
            layoutControl3.Controls.Add(btn_PatWithNewRezidiv);
            layoutControl3.Controls.Add(gridControlMiddle);
            layoutControl3.Controls.Add(btn_CenterCases);
            layoutControl3.Controls.Add(gridControlUpper);
            layoutControl3.Controls.Add(labelControl2);
            layoutControl3.Controls.Add(btn_Save);
            layoutControl3.Controls.Add(textEdit_OPEingriffe);
            layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl3.Location = new System.Drawing.Point(0, 0);
            layoutControl3.Name = "layoutControl3";
            layoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(811, 354, 650, 400);
            layoutControl3.Root = layoutControlGroup2;
            layoutControl3.Size = new System.Drawing.Size(1058, 851);
            layoutControl3.TabIndex = 5;
            layoutControl3.Text = "layoutControl3";
            // 
            // btn_PatWithNewRezidiv
            // 
            btn_PatWithNewRezidiv.Location = new System.Drawing.Point(774, 667);
            btn_PatWithNewRezidiv.MaximumSize = new System.Drawing.Size(60, 0);
            btn_PatWithNewRezidiv.Name = "btn_PatWithNewRezidiv";
            btn_PatWithNewRezidiv.Size = new System.Drawing.Size(60, 22);
            btn_PatWithNewRezidiv.StyleController = layoutControl3;
            btn_PatWithNewRezidiv.TabIndex = 3;
            btn_PatWithNewRezidiv.Text = "simpleButton2";
            btn_PatWithNewRezidiv.Click += btn_PatWithNewRezidiv_Click;
            // 
            // labelControl2
            // 
            labelControl2.AllowHtmlString = true;
            labelControl2.Appearance.Options.UseTextOptions = true;
            labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelControl2.Location = new System.Drawing.Point(12, 785);
            labelControl2.Name = "labelControl2";
            labelControl2.Padding = new System.Windows.Forms.Padding(5, 5, 0, 10);
            labelControl2.Size = new System.Drawing.Size(928, 54);
            labelControl2.StyleController = layoutControl3;
            labelControl2.TabIndex = 1;
            labelControl2.Text = resources.GetString("labelControl2.Text");
            // 
            // gridControlMiddle
            // 
            gridControlMiddle.Location = new System.Drawing.Point(12, 553);
            gridControlMiddle.MainView = gridViewMiddle;
            gridControlMiddle.MaximumSize = new System.Drawing.Size(0, 100);
            gridControlMiddle.MinimumSize = new System.Drawing.Size(0, 100);
            gridControlMiddle.Name = "gridControlMiddle";
            gridControlMiddle.Size = new System.Drawing.Size(1034, 100);
            gridControlMiddle.TabIndex = 2;
            gridControlMiddle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewMiddle });
            // 
            // gridViewMiddle
            // 
            gridViewMiddle.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            gridViewMiddle.Appearance.FocusedCell.Options.UseBackColor = true;
            gridViewMiddle.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            gridViewMiddle.Appearance.FocusedRow.Options.UseBackColor = true;
            gridViewMiddle.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(237, 247, 250);
            gridViewMiddle.Appearance.OddRow.Options.UseBackColor = true;
            gridViewMiddle.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            gridViewMiddle.Appearance.SelectedRow.Options.UseBackColor = true;
            gridViewMiddle.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColDesc, gridColumn8, gridColumn3, gridColumn4 });
            gridViewMiddle.CustomRowSeparatorHeight = 15;
            gridViewMiddle.GridControl = gridControlMiddle;
            gridViewMiddle.Name = "gridViewMiddle";
            gridViewMiddle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            gridViewMiddle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            gridViewMiddle.OptionsBehavior.Editable = false;
            gridViewMiddle.OptionsBehavior.ReadOnly = true;
            gridViewMiddle.OptionsCustomization.AllowColumnMoving = false;
            gridViewMiddle.OptionsCustomization.AllowFilter = false;
            gridViewMiddle.OptionsCustomization.AllowGroup = false;
            gridViewMiddle.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.True;
            gridViewMiddle.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewMiddle.OptionsCustomization.AllowSort = false;
            gridViewMiddle.OptionsCustomization.UseAdvancedCustomizationForm = DevExpress.Utils.DefaultBoolean.True;
            gridViewMiddle.OptionsFind.AllowFindPanel = false;
            gridViewMiddle.OptionsSelection.MultiSelect = true;
            gridViewMiddle.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            gridViewMiddle.OptionsView.AllowHtmlDrawHeaders = true;
            gridViewMiddle.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            gridViewMiddle.OptionsView.EnableAppearanceOddRow = true;
            gridViewMiddle.OptionsView.ShowGroupPanel = false;
            gridViewMiddle.OptionsView.ShowIndicator = false;
            gridViewMiddle.RowSeparatorHandles = new int[] { 2, 4 };
            // 
            // gridColDesc
            // 
            gridColDesc.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gridColDesc.AppearanceCell.Options.UseFont = true;
            gridColDesc.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gridColDesc.AppearanceHeader.Options.UseFont = true;
            gridColDesc.Caption = "Erkrankung";
            gridColDesc.FieldName = "description";
            gridColDesc.Name = "gridColDesc";
            gridColDesc.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            gridColDesc.OptionsColumn.ShowInCustomizationForm = false;
            gridColDesc.OptionsColumn.ShowInExpressionEditor = false;
            gridColDesc.Visible = true;
            gridColDesc.VisibleIndex = 0;
            gridColDesc.Width = 230;
            // 
            // gridColumn8
            // 
            gridColumn8.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gridColumn8.AppearanceHeader.Options.UseFont = true;
            gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn8.Caption = "Patientinnen (Frauen)";
            gridColumn8.Name = "gridColumn8";
            gridColumn8.Visible = true;
            gridColumn8.VisibleIndex = 1;
            gridColumn8.Width = 38;
            // 
            // gridColumn3
            // 
            gridColumn3.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gridColumn3.AppearanceHeader.Options.UseFont = true;
            gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn3.Caption = "Patienten (Männer)";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn4
            // 
            gridColumn4.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gridColumn4.AppearanceHeader.Options.UseFont = true;
            gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn4.Caption = "Primärfälle gesamt";
            gridColumn4.Name = "gridColumn4";
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 3;
            // 
            // btn_CenterCases
            // 
            btn_CenterCases.Anchor = System.Windows.Forms.AnchorStyles.Right;
            btn_CenterCases.Location = new System.Drawing.Point(774, 693);
            btn_CenterCases.MaximumSize = new System.Drawing.Size(60, 0);
            btn_CenterCases.Name = "btn_CenterCases";
            btn_CenterCases.Size = new System.Drawing.Size(60, 22);
            btn_CenterCases.StyleController = layoutControl3;
            btn_CenterCases.TabIndex = 4;
            btn_CenterCases.Text = "simpleButton2";
            btn_CenterCases.Click += btn_CenterCases_Click;
            // 
            // gridControlUpper
            // 
            gridControlUpper.Location = new System.Drawing.Point(12, 12);
            gridControlUpper.MainView = gridViewUpper;
            gridControlUpper.Name = "gridControlUpper";
            gridControlUpper.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemButtonEdit1, repositoryItemMemoEdit1 });
            gridControlUpper.Size = new System.Drawing.Size(1034, 527);
            gridControlUpper.TabIndex = 0;
            gridControlUpper.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewUpper });
            // 
            // gridViewUpper
            // 
            gridViewUpper.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            gridViewUpper.Appearance.FocusedCell.Options.UseBackColor = true;
            gridViewUpper.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            gridViewUpper.Appearance.FocusedRow.Options.UseBackColor = true;
            gridViewUpper.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(237, 247, 250);
            gridViewUpper.Appearance.OddRow.Options.UseBackColor = true;
            gridViewUpper.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            gridViewUpper.Appearance.SelectedRow.Options.UseBackColor = true;
            gridViewUpper.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gbDesc, gbTopPrimary, gbAll });
            gridViewUpper.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] { colDescription, colPrimary1, colPrimary2, colPrimary3, colPrimary4, colPrimary5, colPrimary6, colPrimary7, colNichtZuzuordnen, colTotal });
            gridViewUpper.CustomRowSeparatorHeight = 15;
            gridViewUpper.GridControl = gridControlUpper;
            gridViewUpper.Name = "gridViewUpper";
            gridViewUpper.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            gridViewUpper.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            gridViewUpper.OptionsBehavior.Editable = false;
            gridViewUpper.OptionsBehavior.ReadOnly = true;
            gridViewUpper.OptionsCustomization.AllowColumnMoving = false;
            gridViewUpper.OptionsCustomization.AllowFilter = false;
            gridViewUpper.OptionsCustomization.AllowGroup = false;
            gridViewUpper.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.True;
            gridViewUpper.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewUpper.OptionsCustomization.AllowSort = false;
            gridViewUpper.OptionsCustomization.UseAdvancedCustomizationForm = DevExpress.Utils.DefaultBoolean.True;
            gridViewUpper.OptionsFind.AllowFindPanel = false;
            gridViewUpper.OptionsSelection.MultiSelect = true;
            gridViewUpper.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            gridViewUpper.OptionsView.AllowHtmlDrawHeaders = true;
            gridViewUpper.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            gridViewUpper.OptionsView.EnableAppearanceOddRow = true;
            gridViewUpper.OptionsView.RowAutoHeight = true;
            gridViewUpper.OptionsView.ShowColumnHeaders = false;
            gridViewUpper.OptionsView.ShowGroupPanel = false;
            gridViewUpper.OptionsView.ShowIndicator = false;
            // 
            // gbDesc
            // 
            gbDesc.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gbDesc.AppearanceHeader.Options.UseFont = true;
            gbDesc.AppearanceHeader.Options.UseTextOptions = true;
            gbDesc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbDesc.Caption = "Primärfälle Mammakarzinom<br>Def. gemäß EB 1.2.0;  automatischer Übertrag \"Anzahl/ Zähler/ Nenner\" in den Kennzahlenbogen ";
            gbDesc.Columns.Add(colDescription);
            gbDesc.Name = "gbDesc";
            gbDesc.VisibleIndex = 0;
            gbDesc.Width = 146;
            // 
            // colDescription
            // 
            colDescription.Caption = " Primärfälle Mammakarzinom";
            colDescription.ColumnEdit = repositoryItemMemoEdit1;
            colDescription.FieldName = "description";
            colDescription.Name = "colDescription";
            colDescription.Visible = true;
            colDescription.Width = 146;
            // 
            // repositoryItemMemoEdit1
            // 
            repositoryItemMemoEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // gbTopPrimary
            // 
            gbTopPrimary.AppearanceHeader.Options.UseTextOptions = true;
            gbTopPrimary.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbTopPrimary.Caption = "Primärfälle bei Männern und Frauen 1)";
            gbTopPrimary.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gb_Tis, gb_T1, gb_T2, gb_T3, gb_T4, gb_Nplus, gb_M1, gbNichtZuzuordnen });
            gbTopPrimary.Name = "gbTopPrimary";
            gbTopPrimary.VisibleIndex = 1;
            gbTopPrimary.Width = 661;
            // 
            // gb_Tis
            // 
            gb_Tis.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gb_Tis.AppearanceHeader.Options.UseFont = true;
            gb_Tis.AppearanceHeader.Options.UseTextOptions = true;
            gb_Tis.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_Tis.Caption = "Tis";
            gb_Tis.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gb_Tis_u });
            gb_Tis.Name = "gb_Tis";
            gb_Tis.VisibleIndex = 0;
            gb_Tis.Width = 78;
            // 
            // gb_Tis_u
            // 
            gb_Tis_u.AppearanceHeader.Options.UseTextOptions = true;
            gb_Tis_u.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_Tis_u.Caption = "sub Tis";
            gb_Tis_u.Columns.Add(colPrimary1);
            gb_Tis_u.Name = "gb_Tis_u";
            gb_Tis_u.VisibleIndex = 0;
            gb_Tis_u.Width = 78;
            // 
            // colPrimary1
            // 
            colPrimary1.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPrimary1.Name = "colPrimary1";
            colPrimary1.Visible = true;
            colPrimary1.Width = 78;
            // 
            // gb_T1
            // 
            gb_T1.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gb_T1.AppearanceHeader.Options.UseFont = true;
            gb_T1.AppearanceHeader.Options.UseTextOptions = true;
            gb_T1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_T1.Caption = "T1";
            gb_T1.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gb_T1_u });
            gb_T1.Name = "gb_T1";
            gb_T1.VisibleIndex = 1;
            gb_T1.Width = 78;
            // 
            // gb_T1_u
            // 
            gb_T1_u.AppearanceHeader.Options.UseTextOptions = true;
            gb_T1_u.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_T1_u.Caption = "sub ib";
            gb_T1_u.Columns.Add(colPrimary2);
            gb_T1_u.Name = "gb_T1_u";
            gb_T1_u.VisibleIndex = 0;
            gb_T1_u.Width = 78;
            // 
            // colPrimary2
            // 
            colPrimary2.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPrimary2.Name = "colPrimary2";
            colPrimary2.Visible = true;
            colPrimary2.Width = 78;
            // 
            // gb_T2
            // 
            gb_T2.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gb_T2.AppearanceHeader.Options.UseFont = true;
            gb_T2.AppearanceHeader.Options.UseTextOptions = true;
            gb_T2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_T2.Caption = "T2";
            gb_T2.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gb_T2_u });
            gb_T2.Name = "gb_T2";
            gb_T2.VisibleIndex = 2;
            gb_T2.Width = 78;
            // 
            // gb_T2_u
            // 
            gb_T2_u.AppearanceHeader.Options.UseTextOptions = true;
            gb_T2_u.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_T2_u.Caption = "sub iia";
            gb_T2_u.Columns.Add(colPrimary3);
            gb_T2_u.Name = "gb_T2_u";
            gb_T2_u.VisibleIndex = 0;
            gb_T2_u.Width = 78;
            // 
            // colPrimary3
            // 
            colPrimary3.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPrimary3.Name = "colPrimary3";
            colPrimary3.Visible = true;
            colPrimary3.Width = 78;
            // 
            // gb_T3
            // 
            gb_T3.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gb_T3.AppearanceHeader.Options.UseFont = true;
            gb_T3.AppearanceHeader.Options.UseTextOptions = true;
            gb_T3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_T3.Caption = "T3";
            gb_T3.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gb_T3_u });
            gb_T3.Name = "gb_T3";
            gb_T3.VisibleIndex = 3;
            gb_T3.Width = 78;
            // 
            // gb_T3_u
            // 
            gb_T3_u.AppearanceHeader.Options.UseTextOptions = true;
            gb_T3_u.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_T3_u.Caption = "sub iib";
            gb_T3_u.Columns.Add(colPrimary4);
            gb_T3_u.CustomizationCaption = "sub iib";
            gb_T3_u.Name = "gb_T3_u";
            gb_T3_u.VisibleIndex = 0;
            gb_T3_u.Width = 78;
            // 
            // colPrimary4
            // 
            colPrimary4.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPrimary4.Name = "colPrimary4";
            colPrimary4.Visible = true;
            colPrimary4.Width = 78;
            // 
            // gb_T4
            // 
            gb_T4.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gb_T4.AppearanceHeader.Options.UseFont = true;
            gb_T4.AppearanceHeader.Options.UseTextOptions = true;
            gb_T4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_T4.Caption = "T4";
            gb_T4.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gb_T4_u });
            gb_T4.Name = "gb_T4";
            gb_T4.VisibleIndex = 4;
            gb_T4.Width = 78;
            // 
            // gb_T4_u
            // 
            gb_T4_u.AppearanceHeader.Options.UseTextOptions = true;
            gb_T4_u.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_T4_u.Caption = "sub iiia";
            gb_T4_u.Columns.Add(colPrimary5);
            gb_T4_u.Name = "gb_T4_u";
            gb_T4_u.VisibleIndex = 0;
            gb_T4_u.Width = 78;
            // 
            // colPrimary5
            // 
            colPrimary5.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPrimary5.Name = "colPrimary5";
            colPrimary5.Visible = true;
            colPrimary5.Width = 78;
            // 
            // gb_Nplus
            // 
            gb_Nplus.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gb_Nplus.AppearanceHeader.Options.UseFont = true;
            gb_Nplus.AppearanceHeader.Options.UseTextOptions = true;
            gb_Nplus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_Nplus.Caption = "N+";
            gb_Nplus.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gb_Nplus_u });
            gb_Nplus.Name = "gb_Nplus";
            gb_Nplus.VisibleIndex = 5;
            gb_Nplus.Width = 78;
            // 
            // gb_Nplus_u
            // 
            gb_Nplus_u.AppearanceHeader.Options.UseTextOptions = true;
            gb_Nplus_u.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_Nplus_u.Caption = "sub iiib";
            gb_Nplus_u.Columns.Add(colPrimary6);
            gb_Nplus_u.Name = "gb_Nplus_u";
            gb_Nplus_u.VisibleIndex = 0;
            gb_Nplus_u.Width = 78;
            // 
            // colPrimary6
            // 
            colPrimary6.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPrimary6.Name = "colPrimary6";
            colPrimary6.Visible = true;
            colPrimary6.Width = 78;
            // 
            // gb_M1
            // 
            gb_M1.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gb_M1.AppearanceHeader.Options.UseFont = true;
            gb_M1.AppearanceHeader.Options.UseTextOptions = true;
            gb_M1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_M1.Caption = "M1";
            gb_M1.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gb_M1_u });
            gb_M1.Name = "gb_M1";
            gb_M1.VisibleIndex = 6;
            gb_M1.Width = 78;
            // 
            // gb_M1_u
            // 
            gb_M1_u.AppearanceHeader.Options.UseTextOptions = true;
            gb_M1_u.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gb_M1_u.Caption = "sub iiic";
            gb_M1_u.Columns.Add(colPrimary7);
            gb_M1_u.Name = "gb_M1_u";
            gb_M1_u.VisibleIndex = 0;
            gb_M1_u.Width = 78;
            // 
            // colPrimary7
            // 
            colPrimary7.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPrimary7.Name = "colPrimary7";
            colPrimary7.Visible = true;
            colPrimary7.Width = 78;
            // 
            // gbNichtZuzuordnen
            // 
            gbNichtZuzuordnen.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gbNichtZuzuordnen.AppearanceHeader.Options.UseFont = true;
            gbNichtZuzuordnen.AppearanceHeader.Options.UseTextOptions = true;
            gbNichtZuzuordnen.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbNichtZuzuordnen.Caption = "nicht zuzuordnen";
            gbNichtZuzuordnen.Columns.Add(colNichtZuzuordnen);
            gbNichtZuzuordnen.Name = "gbNichtZuzuordnen";
            gbNichtZuzuordnen.VisibleIndex = 7;
            gbNichtZuzuordnen.Width = 115;
            // 
            // colNichtZuzuordnen
            // 
            colNichtZuzuordnen.Caption = "nicht zuzuordnen";
            colNichtZuzuordnen.Name = "colNichtZuzuordnen";
            colNichtZuzuordnen.Visible = true;
            colNichtZuzuordnen.Width = 115;
            // 
            // gbAll
            // 
            gbAll.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gbAll.AppearanceHeader.Options.UseFont = true;
            gbAll.AppearanceHeader.Options.UseTextOptions = true;
            gbAll.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbAll.Caption = "Gesamt";
            gbAll.Columns.Add(colTotal);
            gbAll.Name = "gbAll";
            gbAll.VisibleIndex = 2;
            gbAll.Width = 98;
            // 
            // colTotal
            // 
            colTotal.Caption = "Gesamt";
            colTotal.Name = "colTotal";
            colTotal.Visible = true;
            colTotal.Width = 98;
            // 
            // repositoryItemButtonEdit1
            // 
            repositoryItemButtonEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            repositoryItemButtonEdit1.AutoHeight = false;
            repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // layoutControl2
            // 
            layoutControl2.Controls.Add(lblTotalCases);
            layoutControl2.Controls.Add(rbCustomFilter);
            layoutControl2.Controls.Add(rbCertPeriodFilter);
            layoutControl2.Controls.Add(simpleButton1);
            layoutControl2.Controls.Add(cbOnlyDocumentationDone);
            layoutControl2.Controls.Add(labelControl15);
            layoutControl2.Controls.Add(dateEditBis);
            layoutControl2.Controls.Add(dateEditVon);
            layoutControl2.Controls.Add(labelControl11);
            layoutControl2.Controls.Add(lblMatchingPatients);
            layoutControl2.Controls.Add(labelControl9);
            layoutControl2.Controls.Add(lblMatchingCases);
            layoutControl2.Controls.Add(labelControl7);
            layoutControl2.Controls.Add(labelControl6);
            layoutControl2.Controls.Add(labelControl4);
            layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl2.Location = new System.Drawing.Point(2, 23);
            layoutControl2.Name = "layoutControl2";
            layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(544, 367, 650, 400);
            layoutControl2.Root = layoutControlGroup1;
            layoutControl2.Size = new System.Drawing.Size(228, 798);
            layoutControl2.TabIndex = 0;
            layoutControl2.Text = "layoutControl2";
            // 
            // lblTotalCases
            // 
            lblTotalCases.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            lblTotalCases.Appearance.Options.UseFont = true;
            lblTotalCases.Appearance.Options.UseTextOptions = true;
            lblTotalCases.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            lblTotalCases.Location = new System.Drawing.Point(168, 18);
            lblTotalCases.MaximumSize = new System.Drawing.Size(48, 0);
            lblTotalCases.MinimumSize = new System.Drawing.Size(48, 0);
            lblTotalCases.Name = "lblTotalCases";
            lblTotalCases.Size = new System.Drawing.Size(48, 16);
            lblTotalCases.StyleController = layoutControl2;
            lblTotalCases.TabIndex = 1;
            lblTotalCases.Text = "0";
            // 
            // rbCustomFilter
            // 
            rbCustomFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            rbCustomFilter.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            rbCustomFilter.Location = new System.Drawing.Point(12, 156);
            rbCustomFilter.Name = "rbCustomFilter";
            rbCustomFilter.Size = new System.Drawing.Size(204, 25);
            rbCustomFilter.TabIndex = 1;
            rbCustomFilter.Text = "Individueller Filter";
            rbCustomFilter.UseVisualStyleBackColor = true;
            rbCustomFilter.Click += RbFilter_Click;
            // 
            // rbCertPeriodFilter
            // 
            rbCertPeriodFilter.Checked = true;
            rbCertPeriodFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            rbCertPeriodFilter.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            rbCertPeriodFilter.Location = new System.Drawing.Point(12, 126);
            rbCertPeriodFilter.Name = "rbCertPeriodFilter";
            rbCertPeriodFilter.Size = new System.Drawing.Size(204, 25);
            rbCertPeriodFilter.TabIndex = 0;
            rbCertPeriodFilter.TabStop = true;
            rbCertPeriodFilter.Text = "Zertifizierungsgrundlage";
            rbCertPeriodFilter.UseVisualStyleBackColor = true;
            rbCertPeriodFilter.Click += RbFilter_Click;
            // 
            // simpleButton1
            // 
            simpleButton1.ImageOptions.SvgImage = DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/dashboards/clearfilter.svg");
            simpleButton1.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            simpleButton1.Location = new System.Drawing.Point(12, 318);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(204, 22);
            simpleButton1.StyleController = layoutControl2;
            simpleButton1.TabIndex = 5;
            simpleButton1.Text = "Filter zurücksetzen";
            simpleButton1.Click += SimpleButton1_Click;
            // 
            // cbOnlyDocumentationDone
            // 
            cbOnlyDocumentationDone.Location = new System.Drawing.Point(12, 284);
            cbOnlyDocumentationDone.Name = "cbOnlyDocumentationDone";
            cbOnlyDocumentationDone.Properties.Caption = "abgeschlossen";
            cbOnlyDocumentationDone.Size = new System.Drawing.Size(204, 20);
            cbOnlyDocumentationDone.StyleController = layoutControl2;
            cbOnlyDocumentationDone.TabIndex = 4;
            cbOnlyDocumentationDone.ToolTip = "Die Angabe, ob die Dokumentation eines Falles offen oder abgeschlossen ist, kann " +
    "über ein XML-Datenfeld vom Tumordokumentationssystem an die OncoBox übermittelt " +
    "werden.";
            cbOnlyDocumentationDone.ToolTipController = toolTipController1;
            cbOnlyDocumentationDone.EditValueChanged += On_FilterValueChanged;
            // 
            // toolTipController1
            // 
            toolTipController1.InitialDelay = 10;
            // 
            // labelControl15
            // 
            labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            labelControl15.Appearance.Options.UseFont = true;
            labelControl15.Location = new System.Drawing.Point(12, 261);
            labelControl15.Name = "labelControl15";
            labelControl15.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            labelControl15.Size = new System.Drawing.Size(99, 19);
            labelControl15.StyleController = layoutControl2;
            labelControl15.TabIndex = 1;
            labelControl15.Text = "Falldokumentation";
            // 
            // dateEditBis
            // 
            dateEditBis.EditValue = null;
            dateEditBis.Location = new System.Drawing.Point(42, 237);
            dateEditBis.Name = "dateEditBis";
            dateEditBis.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            dateEditBis.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) } );
            dateEditBis.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) } );
            dateEditBis.Size = new System.Drawing.Size(174, 20);
            dateEditBis.StyleController = layoutControl2;
            dateEditBis.TabIndex = 3;
            dateEditBis.EditValueChanged += On_FilterValueChanged;
            dateEditBis.KeyPress += dateEditBis_KeyPress;
            // 
            // dateEditVon
            // 
            dateEditVon.EditValue = null;
            dateEditVon.Location = new System.Drawing.Point(42, 213);
            dateEditVon.Name = "dateEditVon";
            dateEditVon.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            dateEditVon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) } );
            dateEditVon.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) } );
            dateEditVon.Size = new System.Drawing.Size(174, 20);
            dateEditVon.StyleController = layoutControl2;
            dateEditVon.TabIndex = 2;
            dateEditVon.EditValueChanged += On_FilterValueChanged;
            dateEditVon.KeyPress += dateEditVon_KeyPress;
            // 
            // labelControl11
            // 
            labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            labelControl11.Appearance.Options.UseFont = true;
            labelControl11.Location = new System.Drawing.Point(12, 185);
            labelControl11.Name = "labelControl11";
            labelControl11.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            labelControl11.Size = new System.Drawing.Size(91, 24);
            labelControl11.StyleController = layoutControl2;
            labelControl11.TabIndex = 1;
            labelControl11.Text = "Fälle im Zeitraum";
            // 
            // lblMatchingPatients
            // 
            lblMatchingPatients.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblMatchingPatients.Appearance.Options.UseFont = true;
            lblMatchingPatients.Appearance.Options.UseTextOptions = true;
            lblMatchingPatients.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            lblMatchingPatients.Location = new System.Drawing.Point(168, 94);
            lblMatchingPatients.MaximumSize = new System.Drawing.Size(48, 0);
            lblMatchingPatients.MinimumSize = new System.Drawing.Size(48, 0);
            lblMatchingPatients.Name = "lblMatchingPatients";
            lblMatchingPatients.Size = new System.Drawing.Size(48, 13);
            lblMatchingPatients.StyleController = layoutControl2;
            lblMatchingPatients.TabIndex = 1;
            lblMatchingPatients.Text = "0";
            // 
            // labelControl9
            // 
            labelControl9.Location = new System.Drawing.Point(12, 94);
            labelControl9.Name = "labelControl9";
            labelControl9.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            labelControl9.Size = new System.Drawing.Size(98, 13);
            labelControl9.StyleController = layoutControl2;
            labelControl9.TabIndex = 1;
            labelControl9.Text = "Treffer Patienten";
            // 
            // lblMatchingCases
            // 
            lblMatchingCases.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblMatchingCases.Appearance.Options.UseFont = true;
            lblMatchingCases.Appearance.Options.UseTextOptions = true;
            lblMatchingCases.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            lblMatchingCases.Location = new System.Drawing.Point(168, 77);
            lblMatchingCases.MaximumSize = new System.Drawing.Size(48, 0);
            lblMatchingCases.MinimumSize = new System.Drawing.Size(48, 0);
            lblMatchingCases.Name = "lblMatchingCases";
            lblMatchingCases.Size = new System.Drawing.Size(48, 13);
            lblMatchingCases.StyleController = layoutControl2;
            lblMatchingCases.TabIndex = 1;
            lblMatchingCases.Text = "0";
            // 
            // labelControl7
            // 
            labelControl7.Location = new System.Drawing.Point(12, 77);
            labelControl7.Name = "labelControl7";
            labelControl7.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            labelControl7.Size = new System.Drawing.Size(74, 13);
            labelControl7.StyleController = layoutControl2;
            labelControl7.TabIndex = 1;
            labelControl7.Text = "Treffer Fälle";
            // 
            // labelControl6
            // 
            labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            labelControl6.Appearance.Options.UseFont = true;
            labelControl6.Location = new System.Drawing.Point(12, 45);
            labelControl6.Name = "labelControl6";
            labelControl6.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            labelControl6.Size = new System.Drawing.Size(30, 28);
            labelControl6.StyleController = layoutControl2;
            labelControl6.TabIndex = 1;
            labelControl6.Text = "Filter";
            // 
            // labelControl4
            // 
            labelControl4.AllowHtmlString = true;
            labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl4.Location = new System.Drawing.Point(12, 12);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(152, 28);
            labelControl4.StyleController = layoutControl2;
            labelControl4.TabIndex = 1;
            labelControl4.Text = "Fälle in XML (ohne Filter)";
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem7, emptySpaceItem2, layoutControlItem9, layoutControlItem10, layoutControlItem11, layoutControlItem12, layoutControlItem13, layoutControlItem14, layoutControlItem15, layoutControlItem16, layoutControlItem22, layoutControlItem27, layoutControlItem28, simpleSeparator1, layoutControlItem3, emptySpaceItem1, layoutControlItem6, simpleSeparator2, emptySpaceItem3, layoutControlItem17 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(228, 798);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = labelControl4;
            layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            layoutControlItem7.MaxSize = new System.Drawing.Size(0, 32);
            layoutControlItem7.MinSize = new System.Drawing.Size(16, 32);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(156, 32);
            layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 296);
            emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 10);
            emptySpaceItem2.MinSize = new System.Drawing.Size(106, 10);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(208, 10);
            emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = labelControl6;
            layoutControlItem9.Location = new System.Drawing.Point(0, 33);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new System.Drawing.Size(208, 32);
            layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = labelControl7;
            layoutControlItem10.Location = new System.Drawing.Point(0, 65);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new System.Drawing.Size(102, 17);
            layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            layoutControlItem11.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem11.Control = lblMatchingCases;
            layoutControlItem11.Location = new System.Drawing.Point(102, 65);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new System.Drawing.Size(106, 17);
            layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            layoutControlItem12.Control = labelControl9;
            layoutControlItem12.Location = new System.Drawing.Point(0, 82);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Size = new System.Drawing.Size(102, 17);
            layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            layoutControlItem13.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem13.Control = lblMatchingPatients;
            layoutControlItem13.Location = new System.Drawing.Point(102, 82);
            layoutControlItem13.Name = "layoutControlItem13";
            layoutControlItem13.Size = new System.Drawing.Size(106, 17);
            layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            layoutControlItem14.Control = labelControl11;
            layoutControlItem14.Location = new System.Drawing.Point(0, 173);
            layoutControlItem14.Name = "layoutControlItem14";
            layoutControlItem14.Size = new System.Drawing.Size(208, 28);
            layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            layoutControlItem15.Control = dateEditVon;
            layoutControlItem15.Location = new System.Drawing.Point(0, 201);
            layoutControlItem15.Name = "layoutControlItem15";
            layoutControlItem15.Size = new System.Drawing.Size(208, 24);
            layoutControlItem15.Text = "von";
            layoutControlItem15.TextSize = new System.Drawing.Size(18, 13);
            // 
            // layoutControlItem16
            // 
            layoutControlItem16.Control = dateEditBis;
            layoutControlItem16.Location = new System.Drawing.Point(0, 225);
            layoutControlItem16.Name = "layoutControlItem16";
            layoutControlItem16.Size = new System.Drawing.Size(208, 24);
            layoutControlItem16.Text = "bis";
            layoutControlItem16.TextSize = new System.Drawing.Size(18, 13);
            // 
            // layoutControlItem22
            // 
            layoutControlItem22.Control = labelControl15;
            layoutControlItem22.Location = new System.Drawing.Point(0, 249);
            layoutControlItem22.Name = "layoutControlItem22";
            layoutControlItem22.Size = new System.Drawing.Size(208, 23);
            layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem27
            // 
            layoutControlItem27.Control = cbOnlyDocumentationDone;
            layoutControlItem27.Location = new System.Drawing.Point(0, 272);
            layoutControlItem27.Name = "layoutControlItem27";
            layoutControlItem27.Size = new System.Drawing.Size(208, 24);
            layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem27.TextVisible = false;
            // 
            // layoutControlItem28
            // 
            layoutControlItem28.Control = simpleButton1;
            layoutControlItem28.Location = new System.Drawing.Point(0, 306);
            layoutControlItem28.Name = "layoutControlItem28";
            layoutControlItem28.Size = new System.Drawing.Size(208, 26);
            layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem28.TextVisible = false;
            // 
            // simpleSeparator1
            // 
            simpleSeparator1.AllowHotTrack = false;
            simpleSeparator1.Location = new System.Drawing.Point(0, 32);
            simpleSeparator1.Name = "simpleSeparator1";
            simpleSeparator1.Size = new System.Drawing.Size(208, 1);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = rbCertPeriodFilter;
            layoutControlItem3.Location = new System.Drawing.Point(0, 114);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(208, 29);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 99);
            emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 15);
            emptySpaceItem1.MinSize = new System.Drawing.Size(10, 10);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(208, 15);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = rbCustomFilter;
            layoutControlItem6.Location = new System.Drawing.Point(0, 144);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(208, 29);
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // simpleSeparator2
            // 
            simpleSeparator2.AllowHotTrack = false;
            simpleSeparator2.Location = new System.Drawing.Point(0, 143);
            simpleSeparator2.Name = "simpleSeparator2";
            simpleSeparator2.Size = new System.Drawing.Size(208, 1);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new System.Drawing.Point(0, 332);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(208, 446);
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem17
            // 
            layoutControlItem17.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem17.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutControlItem17.Control = lblTotalCases;
            layoutControlItem17.Location = new System.Drawing.Point(156, 0);
            layoutControlItem17.Name = "layoutControlItem17";
            layoutControlItem17.Size = new System.Drawing.Size(52, 32);
            layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = groupControl1;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(236, 827);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem18, emptySpaceItem4, layoutControlItem5, layoutControlItem23, layoutControlItem20, emptySpaceItem6, layoutControlItem24, emptySpaceItem5, layoutControlItem21, emptySpaceItem7, emptySpaceItem8, emptySpaceItem9 });
            layoutControlGroup2.Name = "Root";
            layoutControlGroup2.Size = new System.Drawing.Size(1058, 851);
            layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = gridControlUpper;
            layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(1038, 531);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            layoutControlItem18.Control = gridControlMiddle;
            layoutControlItem18.Location = new System.Drawing.Point(0, 541);
            layoutControlItem18.Name = "layoutControlItem18";
            layoutControlItem18.Size = new System.Drawing.Size(1038, 104);
            layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem18.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new System.Drawing.Point(0, 531);
            emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 10);
            emptySpaceItem4.MinSize = new System.Drawing.Size(10, 10);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new System.Drawing.Size(1038, 10);
            emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = labelControl2;
            layoutControlItem5.Location = new System.Drawing.Point(0, 773);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(1038, 58);
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            layoutControlItem23.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
            layoutControlItem23.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem23.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem23.Control = btn_PatWithNewRezidiv;
            layoutControlItem23.Location = new System.Drawing.Point(0, 655);
            layoutControlItem23.Name = "layoutControlItem23";
            layoutControlItem23.Size = new System.Drawing.Size(840, 26);
            layoutControlItem23.Text = "Pat. mit neuaufgetretenem (Lokal-) Rezidiv und/ oder Fernmetastasen (ohne primär " +
    "M1 Pat.)";
            layoutControlItem23.TextSize = new System.Drawing.Size(750, 13);
            // 
            // layoutControlItem20
            // 
            layoutControlItem20.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
            layoutControlItem20.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem20.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem20.Control = btn_CenterCases;
            layoutControlItem20.Location = new System.Drawing.Point(0, 681);
            layoutControlItem20.Name = "layoutControlItem20";
            layoutControlItem20.Size = new System.Drawing.Size(840, 26);
            layoutControlItem20.Text = "Anzahl Zentrumsfälle (= Primärfälle + Pat. mit neuaufgetretenem (Lokal-) Rezidiv " +
    "und/ oder Fernmetastasen (ohne primär M1 Pat.))";
            layoutControlItem20.TextSize = new System.Drawing.Size(750, 13);
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            emptySpaceItem6.Location = new System.Drawing.Point(0, 733);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new System.Drawing.Size(1038, 40);
            emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem24
            // 
            layoutControlItem24.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
            layoutControlItem24.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem24.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem24.Control = textEdit_OPEingriffe;
            layoutControlItem24.Location = new System.Drawing.Point(0, 707);
            layoutControlItem24.Name = "layoutControlItem24";
            layoutControlItem24.Size = new System.Drawing.Size(826, 26);
            layoutControlItem24.Text = "Anzahl operative Eingriffe entsp. MM-Regelung G-BA (1)";
            layoutControlItem24.TextSize = new System.Drawing.Size(750, 13);
            // 
            // emptySpaceItem5
            // 
            emptySpaceItem5.AllowHotTrack = false;
            emptySpaceItem5.Location = new System.Drawing.Point(0, 645);
            emptySpaceItem5.MaxSize = new System.Drawing.Size(0, 10);
            emptySpaceItem5.MinSize = new System.Drawing.Size(104, 10);
            emptySpaceItem5.Name = "emptySpaceItem5";
            emptySpaceItem5.Size = new System.Drawing.Size(1038, 10);
            emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem21
            // 
            layoutControlItem21.Control = btn_Save;
            layoutControlItem21.Location = new System.Drawing.Point(826, 707);
            layoutControlItem21.Name = "layoutControlItem21";
            layoutControlItem21.Size = new System.Drawing.Size(100, 26);
            layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem21.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.AllowHotTrack = false;
            emptySpaceItem7.Location = new System.Drawing.Point(840, 655);
            emptySpaceItem7.Name = "emptySpaceItem7";
            emptySpaceItem7.Size = new System.Drawing.Size(198, 26);
            emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            emptySpaceItem8.AllowHotTrack = false;
            emptySpaceItem8.Location = new System.Drawing.Point(840, 681);
            emptySpaceItem8.Name = "emptySpaceItem8";
            emptySpaceItem8.Size = new System.Drawing.Size(198, 26);
            emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem9
            // 
            emptySpaceItem9.AllowHotTrack = false;
            emptySpaceItem9.Location = new System.Drawing.Point(926, 707);
            emptySpaceItem9.Name = "emptySpaceItem9";
            emptySpaceItem9.Size = new System.Drawing.Size(112, 26);
            emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // btn_Save
            // 
            btn_Save.Location = new System.Drawing.Point(838, 719);
            btn_Save.MaximumSize = new System.Drawing.Size(100, 0);
            btn_Save.Name = "btn_Save";
            btn_Save.Size = new System.Drawing.Size(96, 22);
            btn_Save.StyleController = layoutControl3;
            btn_Save.TabIndex = 6;
            btn_Save.Text = "Speichern";
            btn_Save.Click += btn_Save_Click;
            // 
            // textEdit_OPEingriffe
            // 
            textEdit_OPEingriffe.EditValue = 0m;
            textEdit_OPEingriffe.Location = new System.Drawing.Point(774, 719);
            textEdit_OPEingriffe.MaximumSize = new System.Drawing.Size(60, 0);
            textEdit_OPEingriffe.Name = "textEdit_OPEingriffe";
            textEdit_OPEingriffe.Properties.Appearance.Options.UseTextOptions = true;
            textEdit_OPEingriffe.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textEdit_OPEingriffe.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            textEdit_OPEingriffe.Properties.MaskSettings.Set("mask", "0####;");
            textEdit_OPEingriffe.Size = new System.Drawing.Size(60, 20);
            textEdit_OPEingriffe.StyleController = layoutControl3;
            textEdit_OPEingriffe.TabIndex = 5;
            textEdit_OPEingriffe.Leave += textEdit_OPEingriffe_Leave;
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem8.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutControlItem8.Control = lblTotalCases;
            layoutControlItem8.Location = new System.Drawing.Point(130, 0);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(54, 32);
            layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem4.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutControlItem4.Control = lblTotalCases;
            layoutControlItem4.Location = new System.Drawing.Point(130, 0);
            layoutControlItem4.Name = "layoutControlItem8";
            layoutControlItem4.Size = new System.Drawing.Size(54, 32);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            layoutControlItem19.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
            layoutControlItem19.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItem19.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem19.Control = btn_PatWithNewRezidiv;
            layoutControlItem19.Location = new System.Drawing.Point(0, 665);
            layoutControlItem19.Name = "layoutControlItem23";
            layoutControlItem19.Size = new System.Drawing.Size(932, 26);
            layoutControlItem19.Text = "Pat. mit neuaufgetretenem (Lokal-) Rezidiv und/ oder Fernmetastasen (ohne primär " +
    "M1 Pat.)";
            layoutControlItem19.TextSize = new System.Drawing.Size(750, 13);
            // 
            // FrmBasicData
            // 
            Appearance.BackColor = System.Drawing.SystemColors.ButtonFace;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1328, 851);
            Controls.Add(splitContainerControl1);
            Name = "FrmBasicData";
            Text = "BasicData";
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel1).EndInit();
            splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel2).EndInit();
            splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControl2).EndInit();
            layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cbOnlyDocumentationDone.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBis.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBis.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditVon.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditVon.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem11).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem12).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem13).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem14).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem15).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem16).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem22).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem27).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem28).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleSeparator1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)simpleSeparator2).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem17).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl3).EndInit();
            layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControlMiddle).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewMiddle).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControlUpper).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewUpper).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem18).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem23).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem20).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem24).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem21).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEdit_OPEingriffe.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem19).EndInit();
            ResumeLayout(false);
        }

        #endregion

		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraLayout.LayoutControlGroup Root;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControl layoutControl3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private OncoBox2.Features._Shared.Controls.CustomGridControl gridControlUpper;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControl layoutControl2;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.CheckEdit cbOnlyDocumentationDone;
		private DevExpress.XtraEditors.LabelControl labelControl15;
		private DevExpress.XtraEditors.DateEdit dateEditBis;
		private DevExpress.XtraEditors.DateEdit dateEditVon;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.LabelControl lblMatchingPatients;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraEditors.LabelControl lblMatchingCases;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl lblTotalCases;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
		private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private OncoBox2.Features._Shared.Controls.CustomBandedGridView gridViewUpper;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDescription;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary1;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary2;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary3;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary4;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary5;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary6;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary7;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colNichtZuzuordnen;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTotal;
		private System.Windows.Forms.RadioButton rbCertPeriodFilter;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private System.Windows.Forms.RadioButton rbCustomFilter;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.Utils.ToolTipController toolTipController1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private OncoBox2.Features._Shared.Controls.CustomGridControl gridControlMiddle;
        private OncoBox2.Features._Shared.Controls.CustomGridView gridViewMiddle;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDesc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbDesc;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbTopPrimary;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_Tis;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_Tis_u;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_T1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_T1_u;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_T2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_T2_u;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_T3;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_T3_u;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_T4;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_T4_u;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_Nplus;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_Nplus_u;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_M1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gb_M1_u;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbNichtZuzuordnen;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbAll;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.SimpleButton btn_PatWithNewRezidiv;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraEditors.SimpleButton btn_CenterCases;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraEditors.SimpleButton btn_Save;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraEditors.TextEdit textEdit_OPEingriffe;
	}
}
