using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace OncoBox2.Features.Darm.MatrixEQ.EQClinical.UI
{
    partial class UcEQClinicalView
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemHinweis;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFootnote;
        private LabelControl lblHinweis;
        private LabelControl lblFootnote;
        private Features._Shared.Controls.CustomGridControl gridControl1;
        private OncoBox2.Features._Shared.Controls.CustomBandedGridView gridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbA;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbB;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbC;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbD;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbNichtPrimaerfaelle;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbE;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbF;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbG;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbH;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbI;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbJ;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbL;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbK_empty;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbN;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand15;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbP;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand6;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand7;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbP_empty;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand8;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand9;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand10;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand11;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand12;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand13;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand14;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand16;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand17;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand18;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand19;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbLast_empty;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colA;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colB;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colC;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colD;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colE;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colF;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colG;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colH;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colI;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colJ;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colL;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colM;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colN;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colO;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colP;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colQ;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colS;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colT;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colU;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colV;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colW;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colX;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colY;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colZ;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAA;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAB;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAC;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAD;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcEQClinicalView));
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemHinweis = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFootnote = new DevExpress.XtraLayout.LayoutControlItem();
            this.lblHinweis = new DevExpress.XtraEditors.LabelControl();
            this.lblFootnote = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new OncoBox2.Features._Shared.Controls.CustomGridControl();
            this.gridView1 = new OncoBox2.Features._Shared.Controls.CustomBandedGridView();
            this.gbA = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colA = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbB = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colB = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbC = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colC = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbD = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colD = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbNichtPrimaerfaelle = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gbE = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colE = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbF = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colF = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbG = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colG = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbH = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colH = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbI = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colI = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbJ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colJ = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbL = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colL = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbK_empty = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colM = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbN = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colN = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand15 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colO = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbP = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colP = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colQ = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand7 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colS = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbP_empty = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand8 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colT = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand9 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colU = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand10 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colV = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand11 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colW = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand12 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand13 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colX = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand14 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colY = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand16 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colZ = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand17 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colAA = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand18 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colAB = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand19 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colAC = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colAD = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbLast_empty = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHinweis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFootnote)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTipController1
            // 
            this.toolTipController1.InitialDelay = 10;
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.Controls.Add(this.lblHinweis);
            this.layoutControlMain.Controls.Add(this.gridControl1);
            this.layoutControlMain.Controls.Add(this.lblFootnote);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(1271, 428);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControlMain";
            // 
            // lblHinweis
            // 
            this.lblHinweis.AllowHtmlString = true;
            this.lblHinweis.Appearance.Options.UseTextOptions = true;
            this.lblHinweis.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblHinweis.Location = new System.Drawing.Point(12, 12);
            this.lblHinweis.Name = "lblHinweis";
            this.lblHinweis.Padding = new System.Windows.Forms.Padding(5);
            this.lblHinweis.Size = new System.Drawing.Size(1247, 88);
            this.lblHinweis.StyleController = this.layoutControlMain;
            this.lblHinweis.TabIndex = 1;
            this.lblHinweis.Text = resources.GetString("lblHinweis.Text");
            // 
            // lblFootnote
            // 
            this.lblFootnote.AllowHtmlString = true;
            this.lblFootnote.Appearance.Options.UseTextOptions = true;
            this.lblFootnote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblFootnote.Location = new System.Drawing.Point(12, 328);
            this.lblFootnote.Name = "lblFootnote";
            this.lblFootnote.Padding = new System.Windows.Forms.Padding(5);
            this.lblFootnote.Size = new System.Drawing.Size(1247, 88);
            this.lblFootnote.StyleController = this.layoutControlMain;
            this.lblFootnote.TabIndex = 2;
            this.lblFootnote.Text = resources.GetString("lblFootnote.Text");
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 104);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1247, 220);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(237, 247, 250);
            this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gbA,
            this.gbB,
            this.gbC,
            this.gbD,
            this.gbNichtPrimaerfaelle,
            this.gbJ,
            this.gbK_empty,
            this.gbL,
            this.gridBand4,
            this.gbN,
            this.gridBand15,
            this.gbP,
            this.gridBand6,
            this.gbP_empty,
            this.gridBand7,
            this.gridBand8,
            this.gridBand9,
            this.gridBand10,
            this.gridBand11,
            this.gridBand12,
            this.gridBand18,
            this.gridBand19,
            this.gridBand1,
            this.gbLast_empty});
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colA,
            this.colB,
            this.colC,
            this.colD,
            this.colE,
            this.colF,
            this.colG,
            this.colH,
            this.colI,
            this.colJ,
            this.colL,
            this.colM,
            this.colN,
            this.colO,
            this.colP,
            this.colQ,
            this.colS,
            this.colT,
            this.colU,
            this.colV,
            this.colW,
            this.colX,
            this.colY,
            this.colZ,
            this.colAA,
            this.colAB,
            this.colAC,
            this.colAD});
            this.gridView1.CustomRowSeparatorHeight = 0;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsCustomization.UseAdvancedCustomizationForm = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsFind.AllowFindPanel = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridView1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // gbA
            // 
            this.gbA.Caption = "A";
            this.gbA.Columns.Add(this.colA);
            this.gbA.Name = "gbA";
            this.gbA.OptionsBand.AllowMove = false;
            this.gbA.OptionsBand.AllowSize = false;
            this.gbA.VisibleIndex = 0;
            this.gbA.Width = 39;
            // 
            // colA
            // 
            this.colA.Caption = "Follow-Up Stichtagsbetrachtung";
            this.colA.FieldName = "FollowUpStichtagsbetrachtung";
            this.colA.Name = "colA";
            this.colA.Visible = true;
            this.colA.Width = 39;
            // 
            // gbB
            // 
            this.gbB.Caption = "B";
            this.gbB.Columns.Add(this.colB);
            this.gbB.Name = "gbB";
            this.gbB.VisibleIndex = 1;
            this.gbB.Width = 39;
            // 
            // colB
            // 
            this.colB.AppearanceHeader.Options.UseTextOptions = true;
            this.colB.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colB.Caption = "colB";
            this.colB.Name = "colB";
            this.colB.Visible = true;
            this.colB.Width = 39;
            // 
            // gbC
            // 
            this.gbC.Caption = "C";
            this.gbC.Columns.Add(this.colC);
            this.gbC.Name = "gbC";
            this.gbC.VisibleIndex = 2;
            this.gbC.Width = 72;
            // 
            // colC
            // 
            this.colC.AppearanceHeader.Options.UseTextOptions = true;
            this.colC.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colC.Caption = "colC";
            this.colC.Name = "colC";
            this.colC.Visible = true;
            this.colC.Width = 72;
            // 
            // gbD
            // 
            this.gbD.Caption = "D";
            this.gbD.Columns.Add(this.colD);
            this.gbD.Name = "gbD";
            this.gbD.VisibleIndex = 3;
            this.gbD.Width = 39;
            // 
            // colD
            // 
            this.colD.AppearanceHeader.Options.UseTextOptions = true;
            this.colD.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colD.Caption = "colD";
            this.colD.Name = "colD";
            this.colD.Visible = true;
            this.colD.Width = 39;
            // 
            // gbNichtPrimaerfaelle
            // 
            this.gbNichtPrimaerfaelle.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gbNichtPrimaerfaelle.AppearanceHeader.Options.UseFont = true;
            this.gbNichtPrimaerfaelle.AppearanceHeader.Options.UseTextOptions = true;
            this.gbNichtPrimaerfaelle.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gbNichtPrimaerfaelle.Caption = "Primärfälle";
            this.gbNichtPrimaerfaelle.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gbE,
            this.gbF,
            this.gbG,
            this.gbH,
            this.gbI});
            this.gbNichtPrimaerfaelle.Name = "gbNichtPrimaerfaelle";
            this.gbNichtPrimaerfaelle.VisibleIndex = 4;
            this.gbNichtPrimaerfaelle.Width = 195;
            // 
            // gbE
            // 
            this.gbE.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gbE.AppearanceHeader.Options.UseFont = true;
            this.gbE.AppearanceHeader.Options.UseTextOptions = true;
            this.gbE.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gbE.Caption = "E";
            this.gbE.Columns.Add(this.colE);
            this.gbE.Name = "gbE";
            this.gbE.VisibleIndex = 0;
            this.gbE.Width = 39;
            // 
            // colE
            // 
            this.colE.AppearanceHeader.Options.UseTextOptions = true;
            this.colE.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colE.Caption = "colE";
            this.colE.Name = "colE";
            this.colE.Visible = true;
            this.colE.Width = 39;
            // 
            // gbF
            // 
            this.gbF.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gbF.AppearanceHeader.Options.UseFont = true;
            this.gbF.AppearanceHeader.Options.UseTextOptions = true;
            this.gbF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gbF.Caption = "F";
            this.gbF.Columns.Add(this.colF);
            this.gbF.Name = "gbF";
            this.gbF.VisibleIndex = 1;
            this.gbF.Width = 39;
            // 
            // colF
            // 
            this.colF.AppearanceHeader.Options.UseTextOptions = true;
            this.colF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colF.Caption = "colF";
            this.colF.Name = "colF";
            this.colF.Visible = true;
            this.colF.Width = 39;
            // 
            // gbG
            // 
            this.gbG.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gbG.AppearanceHeader.Options.UseFont = true;
            this.gbG.AppearanceHeader.Options.UseTextOptions = true;
            this.gbG.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gbG.Caption = "G";
            this.gbG.Columns.Add(this.colG);
            this.gbG.Name = "gbG";
            this.gbG.VisibleIndex = 2;
            this.gbG.Width = 39;
            // 
            // colG
            // 
            this.colG.AppearanceHeader.Options.UseTextOptions = true;
            this.colG.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colG.Caption = "colG";
            this.colG.Name = "colG";
            this.colG.Visible = true;
            this.colG.Width = 39;
            // 
            // gbH
            // 
            this.gbH.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gbH.AppearanceHeader.Options.UseFont = true;
            this.gbH.AppearanceHeader.Options.UseTextOptions = true;
            this.gbH.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gbH.Caption = "H";
            this.gbH.Columns.Add(this.colH);
            this.gbH.Name = "gbH";
            this.gbH.VisibleIndex = 3;
            this.gbH.Width = 39;
            // 
            // colH
            // 
            this.colH.AppearanceHeader.Options.UseTextOptions = true;
            this.colH.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colH.Caption = "colH";
            this.colH.Name = "colH";
            this.colH.Visible = true;
            this.colH.Width = 39;
            // 
            // gbI
            // 
            this.gbI.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gbI.AppearanceHeader.Options.UseFont = true;
            this.gbI.AppearanceHeader.Options.UseTextOptions = true;
            this.gbI.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gbI.Caption = "I";
            this.gbI.Columns.Add(this.colI);
            this.gbI.Name = "gbI";
            this.gbI.VisibleIndex = 4;
            this.gbI.Width = 39;
            // 
            // colI
            // 
            this.colI.AppearanceHeader.Options.UseTextOptions = true;
            this.colI.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colI.Caption = "colI";
            this.colI.Name = "colI";
            this.colI.Visible = true;
            this.colI.Width = 39;
            // 
            // gbJ
            // 
            this.gbJ.Caption = "J";
            this.gbJ.Columns.Add(this.colJ);
            this.gbJ.Name = "gbJ";
            this.gbJ.VisibleIndex = 5;
            this.gbJ.Width = 39;
            // 
            // colJ
            // 
            this.colJ.AppearanceHeader.Options.UseTextOptions = true;
            this.colJ.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colJ.Caption = "colJ";
            this.colJ.Name = "colJ";
            this.colJ.Visible = true;
            this.colJ.Width = 39;
            // 
            // gbL
            // 
            this.gbL.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gbL.AppearanceHeader.Options.UseFont = true;
            this.gbL.AppearanceHeader.Options.UseTextOptions = true;
            this.gbL.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gbL.Caption = "L";
            this.gbL.Columns.Add(this.colL);
            this.gbL.Name = "gbL";
            this.gbL.VisibleIndex = 7;
            this.gbL.Width = 46;
            // 
            // colL
            // 
            this.colL.Caption = "colL";
            this.colL.Name = "colL";
            this.colL.Visible = true;
            this.colL.Width = 46;
            // 
            // gbK_empty
            // 
            this.gbK_empty.Name = "gbK_empty";
            this.gbK_empty.VisibleIndex = 6;
            this.gbK_empty.Width = 10;
            // 
            // gridBand4
            // 
            this.gridBand4.Caption = "M";
            this.gridBand4.Columns.Add(this.colM);
            this.gridBand4.Name = "gridBand4";
            this.gridBand4.VisibleIndex = 8;
            this.gridBand4.Width = 58;
            // 
            // colM
            // 
            this.colM.Caption = "colM";
            this.colM.Name = "colM";
            this.colM.Visible = true;
            this.colM.Width = 58;
            // 
            // gbN
            // 
            this.gbN.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gbN.AppearanceHeader.Options.UseFont = true;
            this.gbN.AppearanceHeader.Options.UseTextOptions = true;
            this.gbN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gbN.Caption = "N";
            this.gbN.Columns.Add(this.colN);
            this.gbN.Name = "gbN";
            this.gbN.VisibleIndex = 9;
            this.gbN.Width = 59;
            // 
            // colN
            // 
            this.colN.Caption = "colN";
            this.colN.Name = "colN";
            this.colN.Visible = true;
            this.colN.Width = 59;
            // 
            // gridBand15
            // 
            this.gridBand15.Caption = "O";
            this.gridBand15.Columns.Add(this.colO);
            this.gridBand15.Name = "gridBand15";
            this.gridBand15.VisibleIndex = 10;
            this.gridBand15.Width = 37;
            // 
            // colO
            // 
            this.colO.Caption = "colO";
            this.colO.Name = "colO";
            this.colO.Visible = true;
            this.colO.Width = 37;
            // 
            // gbP
            // 
            this.gbP.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gbP.AppearanceHeader.Options.UseFont = true;
            this.gbP.AppearanceHeader.Options.UseTextOptions = true;
            this.gbP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gbP.Caption = "P";
            this.gbP.Columns.Add(this.colP);
            this.gbP.Name = "gbP";
            this.gbP.VisibleIndex = 11;
            this.gbP.Width = 37;
            // 
            // colP
            // 
            this.colP.Caption = "colP";
            this.colP.Name = "colP";
            this.colP.Visible = true;
            this.colP.Width = 37;
            // 
            // gridBand6
            // 
            this.gridBand6.Caption = "Q";
            this.gridBand6.Columns.Add(this.colQ);
            this.gridBand6.Name = "gridBand6";
            this.gridBand6.VisibleIndex = 12;
            this.gridBand6.Width = 50;
            // 
            // colQ
            // 
            this.colQ.Caption = "colQ";
            this.colQ.Name = "colQ";
            this.colQ.Visible = true;
            this.colQ.Width = 50;
            // 
            // gridBand7
            // 
            this.gridBand7.Caption = "S";
            this.gridBand7.Columns.Add(this.colS);
            this.gridBand7.Name = "gridBand7";
            this.gridBand7.VisibleIndex = 14;
            this.gridBand7.Width = 75;
            // 
            // colS
            // 
            this.colS.Caption = "colS";
            this.colS.Name = "colS";
            this.colS.Visible = true;
            // 
            // gbP_empty
            // 
            this.gbP_empty.Name = "gbP_empty";
            this.gbP_empty.VisibleIndex = 13;
            this.gbP_empty.Width = 10;
            // 
            // gridBand8
            // 
            this.gridBand8.Caption = "T";
            this.gridBand8.Columns.Add(this.colT);
            this.gridBand8.Name = "gridBand8";
            this.gridBand8.VisibleIndex = 15;
            this.gridBand8.Width = 75;
            // 
            // colT
            // 
            this.colT.Caption = "colT";
            this.colT.Name = "colT";
            this.colT.Visible = true;
            // 
            // gridBand9
            // 
            this.gridBand9.Caption = "U";
            this.gridBand9.Columns.Add(this.colU);
            this.gridBand9.Name = "gridBand9";
            this.gridBand9.VisibleIndex = 16;
            this.gridBand9.Width = 75;
            // 
            // colU
            // 
            this.colU.Caption = "colU";
            this.colU.Name = "colU";
            this.colU.Visible = true;
            // 
            // gridBand10
            // 
            this.gridBand10.Caption = "V";
            this.gridBand10.Columns.Add(this.colV);
            this.gridBand10.Name = "gridBand10";
            this.gridBand10.VisibleIndex = 17;
            this.gridBand10.Width = 75;
            // 
            // colV
            // 
            this.colV.Caption = "colV";
            this.colV.Name = "colV";
            this.colV.Visible = true;
            // 
            // gridBand11
            // 
            this.gridBand11.Caption = "W";
            this.gridBand11.Columns.Add(this.colW);
            this.gridBand11.Name = "gridBand11";
            this.gridBand11.VisibleIndex = 18;
            this.gridBand11.Width = 75;
            // 
            // colW
            // 
            this.colW.Caption = "colW";
            this.colW.Name = "colW";
            this.colW.Visible = true;
            // 
            // gridBand12
            // 
            this.gridBand12.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand12.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand12.Caption = "Mehrfachnennung möglich";
            this.gridBand12.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand13,
            this.gridBand14,
            this.gridBand16,
            this.gridBand17});
            this.gridBand12.Name = "gridBand12";
            this.gridBand12.VisibleIndex = 19;
            this.gridBand12.Width = 300;
            // 
            // gridBand13
            // 
            this.gridBand13.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gridBand13.AppearanceHeader.Options.UseFont = true;
            this.gridBand13.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand13.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand13.Caption = "X";
            this.gridBand13.Columns.Add(this.colX);
            this.gridBand13.Name = "gridBand13";
            this.gridBand13.VisibleIndex = 0;
            this.gridBand13.Width = 75;
            // 
            // colX
            // 
            this.colX.Caption = "colX";
            this.colX.Name = "colX";
            this.colX.Visible = true;
            // 
            // gridBand14
            // 
            this.gridBand14.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gridBand14.AppearanceHeader.Options.UseFont = true;
            this.gridBand14.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand14.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand14.Caption = "Y";
            this.gridBand14.Columns.Add(this.colY);
            this.gridBand14.Name = "gridBand14";
            this.gridBand14.VisibleIndex = 1;
            this.gridBand14.Width = 75;
            // 
            // colY
            // 
            this.colY.Caption = "colY";
            this.colY.Name = "colY";
            this.colY.Visible = true;
            // 
            // gridBand16
            // 
            this.gridBand16.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gridBand16.AppearanceHeader.Options.UseFont = true;
            this.gridBand16.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand16.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand16.Caption = "Z";
            this.gridBand16.Columns.Add(this.colZ);
            this.gridBand16.Name = "gridBand16";
            this.gridBand16.VisibleIndex = 2;
            this.gridBand16.Width = 75;
            // 
            // colZ
            // 
            this.colZ.Caption = "colZ";
            this.colZ.Name = "colZ";
            this.colZ.Visible = true;
            // 
            // gridBand17
            // 
            this.gridBand17.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gridBand17.AppearanceHeader.Options.UseFont = true;
            this.gridBand17.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand17.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand17.Caption = "AA";
            this.gridBand17.Columns.Add(this.colAA);
            this.gridBand17.Name = "gridBand17";
            this.gridBand17.VisibleIndex = 3;
            this.gridBand17.Width = 75;
            // 
            // colAA
            // 
            this.colAA.Caption = "colAA";
            this.colAA.Name = "colAA";
            this.colAA.Visible = true;
            // 
            // gridBand18
            // 
            this.gridBand18.Caption = "AB";
            this.gridBand18.Columns.Add(this.colAB);
            this.gridBand18.Name = "gridBand18";
            this.gridBand18.VisibleIndex = 20;
            this.gridBand18.Width = 75;
            // 
            // colAB
            // 
            this.colAB.Caption = "colAB";
            this.colAB.Name = "colAB";
            this.colAB.Visible = true;
            // 
            // gridBand19
            // 
            this.gridBand19.Caption = "AC";
            this.gridBand19.Columns.Add(this.colAC);
            this.gridBand19.Name = "gridBand19";
            this.gridBand19.VisibleIndex = 21;
            this.gridBand19.Width = 75;
            // 
            // colAC
            // 
            this.colAC.Caption = "colAC";
            this.colAC.Name = "colAC";
            this.colAC.Visible = true;
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "AD";
            this.gridBand1.Columns.Add(this.colAD);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.VisibleIndex = 22;
            this.gridBand1.Width = 75;
            // 
            // colAD
            // 
            this.colAD.Caption = "colAD";
            this.colAD.Name = "colAD";
            this.colAD.Visible = true;
            // 
            // gbLast_empty
            // 
            this.gbLast_empty.Name = "gbLast_empty";
            this.gbLast_empty.VisibleIndex = 23;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemHinweis,
            this.layoutControlItemGrid,
            this.layoutControlItemFootnote});
            this.layoutControlGroupMain.Name = "Root";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(1271, 428);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemHinweis
            // 
            this.layoutControlItemHinweis.Control = this.lblHinweis;
            this.layoutControlItemHinweis.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemHinweis.MaxSize = new System.Drawing.Size(0, 92);
            this.layoutControlItemHinweis.MinSize = new System.Drawing.Size(16, 92);
            this.layoutControlItemHinweis.Name = "layoutControlItemHinweis";
            this.layoutControlItemHinweis.Size = new System.Drawing.Size(1251, 92);
            this.layoutControlItemHinweis.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemHinweis.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemHinweis.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.gridControl1;
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 92);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(1251, 224);
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGrid.TextVisible = false;
            // 
            // layoutControlItemFootnote
            // 
            this.layoutControlItemFootnote.Control = this.lblFootnote;
            this.layoutControlItemFootnote.Location = new System.Drawing.Point(0, 316);
            this.layoutControlItemFootnote.MaxSize = new System.Drawing.Size(0, 92);
            this.layoutControlItemFootnote.MinSize = new System.Drawing.Size(16, 92);
            this.layoutControlItemFootnote.Name = "layoutControlItemFootnote";
            this.layoutControlItemFootnote.Size = new System.Drawing.Size(1251, 92);
            this.layoutControlItemFootnote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemFootnote.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFootnote.TextVisible = false;
            // 
            // UcEQClinicalView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "UcEQClinicalView";
            this.Size = new System.Drawing.Size(1271, 428);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHinweis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFootnote)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
