namespace OncoBox2.Features.Darm.CaseProfile.UI
{
    partial class UcCaseProfile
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcCaseProfile));
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlUCCaseProfile = new DevExpress.XtraLayout.LayoutControl();
            this.lblFollowUp = new DevExpress.XtraEditors.LabelControl();
            this.memoEditHelp = new DevExpress.XtraEditors.MemoEdit();
            this.vGridControlBottom = new DevExpress.XtraVerticalGrid.VGridControl();
            this.vGridControlMiddle = new DevExpress.XtraVerticalGrid.VGridControl();
            this.gridControlFollowUp = new OncoBox2.Features._Shared.Controls.CustomGridControl();
            this.gridViewFollowUp = new OncoBox2.Features._Shared.Controls.CustomGridView();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemMemoEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.vGridControlRight = new DevExpress.XtraVerticalGrid.VGridControl();
            this.vGridControlLeft = new DevExpress.XtraVerticalGrid.VGridControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemLeftGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFUPGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRightGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMiddleGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBottomLeftGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemInfoText = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlUCCaseProfile)).BeginInit();
            this.layoutControlUCCaseProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditHelp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControlBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControlMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFollowUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFollowUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControlRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControlLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLeftGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFUPGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRightGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMiddleGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBottomLeftGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInfoText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 607);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(807, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlUCCaseProfile
            // 
            this.layoutControlUCCaseProfile.Controls.Add(this.lblFollowUp);
            this.layoutControlUCCaseProfile.Controls.Add(this.memoEditHelp);
            this.layoutControlUCCaseProfile.Controls.Add(this.vGridControlBottom);
            this.layoutControlUCCaseProfile.Controls.Add(this.vGridControlMiddle);
            this.layoutControlUCCaseProfile.Controls.Add(this.gridControlFollowUp);
            this.layoutControlUCCaseProfile.Controls.Add(this.vGridControlRight);
            this.layoutControlUCCaseProfile.Controls.Add(this.vGridControlLeft);
            this.layoutControlUCCaseProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlUCCaseProfile.Location = new System.Drawing.Point(0, 0);
            this.layoutControlUCCaseProfile.Name = "layoutControlUCCaseProfile";
            this.layoutControlUCCaseProfile.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3161, 508, 650, 400);
            this.layoutControlUCCaseProfile.Root = this.Root;
            this.layoutControlUCCaseProfile.Size = new System.Drawing.Size(1200, 860);
            this.layoutControlUCCaseProfile.TabIndex = 0;
            this.layoutControlUCCaseProfile.Text = "layoutControl1";
            // 
            // lblFollowUp
            // 
            this.lblFollowUp.Location = new System.Drawing.Point(12, 509);
            this.lblFollowUp.Name = "lblFollowUp";
            this.lblFollowUp.Size = new System.Drawing.Size(63, 13);
            this.lblFollowUp.StyleController = this.layoutControlUCCaseProfile;
            this.lblFollowUp.TabIndex = 1;
            this.lblFollowUp.Text = "labelControl1";
            // 
            // memoEditHelp
            // 
            this.memoEditHelp.EditValue = resources.GetString("memoEditHelp.EditValue");
            this.memoEditHelp.Location = new System.Drawing.Point(406, 697);
            this.memoEditHelp.Name = "memoEditHelp";
            this.memoEditHelp.Size = new System.Drawing.Size(782, 141);
            this.memoEditHelp.StyleController = this.layoutControlUCCaseProfile;
            this.memoEditHelp.TabIndex = 6;
            // 
            // vGridControlBottom
            // 
            this.vGridControlBottom.Location = new System.Drawing.Point(12, 697);
            this.vGridControlBottom.Name = "vGridControlBottom";
            this.vGridControlBottom.Size = new System.Drawing.Size(390, 141);
            this.vGridControlBottom.TabIndex = 5;
            // 
            // vGridControlMiddle
            // 
            this.vGridControlMiddle.Location = new System.Drawing.Point(406, 12);
            this.vGridControlMiddle.Name = "vGridControlMiddle";
            this.vGridControlMiddle.Size = new System.Drawing.Size(388, 493);
            this.vGridControlMiddle.TabIndex = 2;
            // 
            // gridControlFollowUp
            // 
            this.gridControlFollowUp.Location = new System.Drawing.Point(12, 526);
            this.gridControlFollowUp.MainView = this.gridViewFollowUp;
            this.gridControlFollowUp.Name = "gridControlFollowUp";
            this.gridControlFollowUp.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemMemoEdit1,
            this.repositoryItemMemoEdit2,
            this.repositoryItemMemoEdit3});
            this.gridControlFollowUp.Size = new System.Drawing.Size(1176, 167);
            this.gridControlFollowUp.TabIndex = 4;
            this.gridControlFollowUp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFollowUp});
            // 
            // gridViewFollowUp
            // 
            this.gridViewFollowUp.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.gridViewFollowUp.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewFollowUp.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.gridViewFollowUp.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewFollowUp.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(237, 247, 250);
            this.gridViewFollowUp.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewFollowUp.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.gridViewFollowUp.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewFollowUp.CustomRowSeparatorHeight = 15;
            this.gridViewFollowUp.GridControl = this.gridControlFollowUp;
            this.gridViewFollowUp.Name = "gridViewFollowUp";
            this.gridViewFollowUp.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFollowUp.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFollowUp.OptionsBehavior.Editable = false;
            this.gridViewFollowUp.OptionsBehavior.ReadOnly = true;
            this.gridViewFollowUp.OptionsCustomization.AllowFilter = false;
            this.gridViewFollowUp.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFollowUp.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewFollowUp.OptionsCustomization.UseAdvancedCustomizationForm = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFollowUp.OptionsSelection.MultiSelect = true;
            this.gridViewFollowUp.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridViewFollowUp.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridViewFollowUp.OptionsView.ColumnAutoWidth = false;
            this.gridViewFollowUp.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewFollowUp.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewFollowUp.OptionsView.RowAutoHeight = true;
            this.gridViewFollowUp.OptionsView.ShowGroupPanel = false;
            this.gridViewFollowUp.OptionsView.ShowIndicator = false;
            this.gridViewFollowUp.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // repositoryItemMemoEdit3
            // 
            this.repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
            // 
            // vGridControlRight
            // 
            this.vGridControlRight.Location = new System.Drawing.Point(798, 12);
            this.vGridControlRight.Name = "vGridControlRight";
            this.vGridControlRight.Size = new System.Drawing.Size(390, 493);
            this.vGridControlRight.TabIndex = 3;
            // 
            // vGridControlLeft
            // 
            this.vGridControlLeft.Location = new System.Drawing.Point(12, 12);
            this.vGridControlLeft.Name = "vGridControlLeft";
            this.vGridControlLeft.Size = new System.Drawing.Size(390, 493);
            this.vGridControlLeft.TabIndex = 0;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemLeftGrid,
            this.layoutControlItemFUPGrid,
            this.layoutControlItemRightGrid,
            this.layoutControlItemMiddleGrid,
            this.layoutControlItemBottomLeftGrid,
            this.layoutControlItemInfoText,
            this.layoutControlItem4,
            this.emptySpaceItem2});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(1200, 860);
            this.Root.TextVisible = false;
            // 
            // layoutControlItemLeftGrid
            // 
            this.layoutControlItemLeftGrid.Control = this.vGridControlLeft;
            this.layoutControlItemLeftGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemLeftGrid.Name = "layoutControlItemLeftGrid";
            this.layoutControlItemLeftGrid.Size = new System.Drawing.Size(394, 497);
            this.layoutControlItemLeftGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLeftGrid.TextVisible = false;
            // 
            // layoutControlItemFUPGrid
            // 
            this.layoutControlItemFUPGrid.Control = this.gridControlFollowUp;
            this.layoutControlItemFUPGrid.Location = new System.Drawing.Point(0, 514);
            this.layoutControlItemFUPGrid.Name = "layoutControlItemFUPGrid";
            this.layoutControlItemFUPGrid.Size = new System.Drawing.Size(1180, 171);
            this.layoutControlItemFUPGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFUPGrid.TextVisible = false;
            // 
            // layoutControlItemRightGrid
            // 
            this.layoutControlItemRightGrid.Control = this.vGridControlRight;
            this.layoutControlItemRightGrid.Location = new System.Drawing.Point(786, 0);
            this.layoutControlItemRightGrid.Name = "layoutControlItemRightGrid";
            this.layoutControlItemRightGrid.Size = new System.Drawing.Size(394, 497);
            this.layoutControlItemRightGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRightGrid.TextVisible = false;
            // 
            // layoutControlItemMiddleGrid
            // 
            this.layoutControlItemMiddleGrid.Control = this.vGridControlMiddle;
            this.layoutControlItemMiddleGrid.Location = new System.Drawing.Point(394, 0);
            this.layoutControlItemMiddleGrid.Name = "layoutControlItemMiddleGrid";
            this.layoutControlItemMiddleGrid.Size = new System.Drawing.Size(392, 497);
            this.layoutControlItemMiddleGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMiddleGrid.TextVisible = false;
            // 
            // layoutControlItemBottomLeftGrid
            // 
            this.layoutControlItemBottomLeftGrid.Control = this.vGridControlBottom;
            this.layoutControlItemBottomLeftGrid.Location = new System.Drawing.Point(0, 685);
            this.layoutControlItemBottomLeftGrid.Name = "layoutControlItemBottomLeftGrid";
            this.layoutControlItemBottomLeftGrid.Size = new System.Drawing.Size(394, 145);
            this.layoutControlItemBottomLeftGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBottomLeftGrid.TextVisible = false;
            // 
            // layoutControlItemInfoText
            // 
            this.layoutControlItemInfoText.Control = this.memoEditHelp;
            this.layoutControlItemInfoText.Location = new System.Drawing.Point(394, 685);
            this.layoutControlItemInfoText.Name = "layoutControlItemInfoText";
            this.layoutControlItemInfoText.Size = new System.Drawing.Size(786, 145);
            this.layoutControlItemInfoText.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemInfoText.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.lblFollowUp;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 497);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(1180, 17);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 830);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(1180, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // UcCaseProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.layoutControlUCCaseProfile);
            this.Name = "UcCaseProfile";
            this.Size = new System.Drawing.Size(1200, 860);
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlUCCaseProfile)).EndInit();
            this.layoutControlUCCaseProfile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditHelp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControlBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControlMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFollowUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFollowUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControlRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControlLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLeftGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFUPGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRightGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMiddleGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBottomLeftGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInfoText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControlUCCaseProfile;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraVerticalGrid.VGridControl vGridControlLeft;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLeftGrid;
        private DevExpress.XtraVerticalGrid.VGridControl vGridControlRight;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRightGrid;
        private OncoBox2.Features._Shared.Controls.CustomGridControl gridControlFollowUp;
        private OncoBox2.Features._Shared.Controls.CustomGridView gridViewFollowUp;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFUPGrid;
        private DevExpress.XtraVerticalGrid.VGridControl vGridControlMiddle;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMiddleGrid;
        private DevExpress.XtraVerticalGrid.VGridControl vGridControlBottom;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBottomLeftGrid;
        private DevExpress.XtraEditors.MemoEdit memoEditHelp;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInfoText;
        private DevExpress.XtraEditors.LabelControl lblFollowUp;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    }
}
