using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using OncoBox2.Features._Shared.Controls;

namespace OncoBox2.Features.Lunge.Indicators.UI;

partial class UcIndicatorView
{
    /// <summary>
    /// The header (title, previous/next), and three pages: the indicator with its numerator,
    /// denominator and not-in-numerator lists, rate, target and the two texts; the cooperation
    /// partners of an expertise indicator; the studies of Kn07. Every layout group is a table, so
    /// the lists UpdateUI adds land in the rows and columns it names.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        toolTipController1 = new DevExpress.Utils.ToolTipController(components);
        panelControl1 = new PanelControl();
        lblTitle = new Label();
        btnPrevIndicator = new SimpleButton();
        btnNextIndicator = new SimpleButton();
        mainTabControl = new XtraTabControl();
        tabPageIndicator = new XtraTabPage();
        tabPageExtra = new XtraTabPage();
        tabPageKN7Studies = new XtraTabPage();
        SuspendLayout();

        // Header
        panelControl1.Dock = DockStyle.Top;
        panelControl1.Height = 44;
        lblTitle.Dock = DockStyle.Fill;
        lblTitle.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
        lblTitle.TextAlign = ContentAlignment.MiddleLeft;
        btnPrevIndicator.Text = "< Vorherige Kennzahl";
        btnPrevIndicator.Dock = DockStyle.Right;
        btnPrevIndicator.Width = 150;
        btnPrevIndicator.Click += btnPrevIndicator_Click;
        btnNextIndicator.Text = "Nächste Kennzahl >";
        btnNextIndicator.Dock = DockStyle.Right;
        btnNextIndicator.Width = 150;
        btnNextIndicator.Click += btnNextIndicator_Click;
        panelControl1.Controls.Add(lblTitle);
        panelControl1.Controls.Add(btnPrevIndicator);
        panelControl1.Controls.Add(btnNextIndicator);

        // Numerator and denominator: descriptions, values, and the lists SetupNumerator and
        // SetupDenominator put into row 2.
        lblNumeratorDesc = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Vertical };
        lblDenominatorDesc = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Vertical };
        tbNumerator = new TextEdit();
        tbNumerator.TextChanged += tbNumerator_TextChanged;
        tbNumerator.ToolTipController = toolTipController1;
        tbDenominator = new TextEdit { ReadOnly = true };
        layoutControl6 = NewLayout(out layoutGroupTop, [Col(SizeType.Percent, 50), Col(SizeType.Percent, 50)], [Row(SizeType.Absolute, 60), Row(SizeType.Absolute, 30), Row(SizeType.Percent, 100)]);
        layoutControlItemNumeratorText = AddItem(layoutGroupTop, lblNumeratorDesc, 0, 0);
        layoutControlItemDenominatorText = AddItem(layoutGroupTop, lblDenominatorDesc, 0, 1);
        layoutControlItemNumeratorValue = AddItem(layoutGroupTop, tbNumerator, 1, 0);
        layoutControlItemNumeratorValue.TextVisible = true;
        layoutControlItemNumeratorValue.AllowHtmlStringInCaption = true;
        layoutControlItemDenominatorValue = AddItem(layoutGroupTop, tbDenominator, 1, 1);
        layoutControlItemDenominatorValue.Text = "<b><u>Nenner:</u></b>";
        layoutControlItemDenominatorValue.TextVisible = true;
        layoutControlItemDenominatorValue.AllowHtmlStringInCaption = true;

        // Not in numerator: the value, and the list SetupNotNumerator puts into row 1.
        tbNotNumerator = new TextEdit { ReadOnly = true };
        layoutControl7 = NewLayout(out layoutGroupBottom, [Col(SizeType.Percent, 100)], [Row(SizeType.Absolute, 30), Row(SizeType.Percent, 100)]);
        layoutControlItemNotNumeratorValue = AddItem(layoutGroupBottom, tbNotNumerator, 0, 0);
        layoutControlItemNotNumeratorValue.Text = "<b><u>Nicht im Zähler:</u></b>";
        layoutControlItemNotNumeratorValue.TextVisible = true;
        layoutControlItemNotNumeratorValue.AllowHtmlStringInCaption = true;

        layoutControl5 = NewLayout(out layoutControlGroupLeft, [Col(SizeType.Percent, 100)], [Row(SizeType.Percent, 60), Row(SizeType.Percent, 40)]);
        layoutControlItem8 = AddItem(layoutControlGroupLeft, layoutControl6, 0, 0);
        layoutControlItem13 = AddItem(layoutControlGroupLeft, layoutControl7, 1, 0);

        // Rate, target, plausibility and data quality.
        lblQuote = new LabelControl();
        labelControl3 = new LabelControl { Text = "Sollvorgabe:" };
        lblTarget = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Vertical };
        lblPlausability = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Vertical };
        lblDataQuality = new LabelControl { AutoSizeMode = LabelAutoSizeMode.None };
        layoutControl8 = NewLayout(out layoutControlGroup6, [Col(SizeType.Percent, 100)], [Row(SizeType.Absolute, 30), Row(SizeType.Absolute, 24), Row(SizeType.Percent, 50), Row(SizeType.Percent, 50), Row(SizeType.Absolute, 30)]);
        layoutControlItem10 = AddItem(layoutControlGroup6, lblQuote, 0, 0, "Quote:");
        layoutControlItem11 = AddItem(layoutControlGroup6, labelControl3, 1, 0);
        layoutControlItem12 = AddItem(layoutControlGroup6, lblTarget, 2, 0);
        layoutControlItem14 = AddItem(layoutControlGroup6, lblPlausability, 3, 0, "Plausibilität:");
        layoutControlItem15 = AddItem(layoutControlGroup6, lblDataQuality, 4, 0, "Datenqualität:");

        // The two texts, each with its character count.
        memoCause = new MemoEdit();
        memoCause.TextChanged += memoCause_TextChanged;
        lblCharsCause = new SimpleLabelItem();
        layoutControl3 = NewLayout(out layoutControlGroup2, [Col(SizeType.Percent, 100)], [Row(SizeType.Percent, 100), Row(SizeType.Absolute, 20)]);
        layoutControlItem2 = AddItem(layoutControlGroup2, memoCause, 0, 0, "Begründung / Ursache:");
        layoutControlGroup2.Items.Add(lblCharsCause);
        lblCharsCause.OptionsTableLayoutItem.RowIndex = 1;

        memoPlan = new MemoEdit();
        memoPlan.TextChanged += memoCause_TextChanged;
        lblCharsPlan = new SimpleLabelItem();
        layoutControl4 = NewLayout(out layoutControlGroup3, [Col(SizeType.Percent, 100)], [Row(SizeType.Percent, 100), Row(SizeType.Absolute, 20)]);
        layoutControlItem6 = AddItem(layoutControlGroup3, memoPlan, 0, 0, "Eingeleitete / geplante Aktionen:");
        layoutControlGroup3.Items.Add(lblCharsPlan);
        lblCharsPlan.OptionsTableLayoutItem.RowIndex = 1;

        layoutControl2 = NewLayout(out layoutControlGroupRight, [Col(SizeType.Percent, 100)], [Row(SizeType.Percent, 40), Row(SizeType.Percent, 30), Row(SizeType.Percent, 30)]);
        layoutControlItem9 = AddItem(layoutControlGroupRight, layoutControl8, 0, 0);
        layoutControlItem3 = AddItem(layoutControlGroupRight, layoutControl3, 1, 0);
        layoutControlItem4 = AddItem(layoutControlGroupRight, layoutControl4, 2, 0);

        layoutControl1 = NewLayout(out Root, [Col(SizeType.Percent, 55), Col(SizeType.Percent, 45)], [Row(SizeType.Percent, 100)]);
        layoutControlItem7 = AddItem(Root, layoutControl5, 0, 0);
        layoutControlItem1 = AddItem(Root, layoutControl2, 0, 1);
        layoutControl1.Dock = DockStyle.Fill;
        tabPageIndicator.Text = "Kennzahl";
        tabPageIndicator.Controls.Add(layoutControl1);

        // Cooperation partners of an expertise indicator; SetupSubindicatorGrid binds the columns.
        gridControlCooperationPartners = new CustomGridControl { Dock = DockStyle.Fill };
        ((ISupportInitialize)gridControlCooperationPartners).BeginInit();
        gridViewCooperationPartners = new CustomGridView();
        gridControlCooperationPartners.MainView = gridViewCooperationPartners;
        repositoryItemMemoEdit1 = new RepositoryItemMemoEdit { WordWrap = true };
        repositoryItemMemoEdit2 = new RepositoryItemMemoEdit { WordWrap = true };
        repositoryItemTextEdit1 = new RepositoryItemTextEdit();
        gridColumn1 = NewColumn("Leistungserbringer / Kooperationspartner", false);
        colClinic = NewColumn("Klinik", true);
        colStreetNo = NewColumn("Straße / Nr.", true);
        colZipCode = NewColumn("PLZ", true);
        colPlace = NewColumn("Ort", true);
        colNumerator = NewColumn("Zähler", true);
        colDenominator = NewColumn("Nenner", true);
        colQuote = NewColumn("Quote", false);
        gridColumn9 = NewColumn("Datenqualität", false);
        gridColumn10 = NewColumn("Begründung / Ursache", true);
        gridColumn10.ColumnEdit = repositoryItemMemoEdit1;
        gridColumn11 = NewColumn("Eingeleitete / geplante Aktionen", true);
        gridColumn11.ColumnEdit = repositoryItemMemoEdit2;
        colNumerator.ColumnEdit = colDenominator.ColumnEdit = repositoryItemTextEdit1;
        gridViewCooperationPartners.Columns.AddRange([gridColumn1, colClinic, colStreetNo, colZipCode, colPlace, colNumerator, colDenominator, colQuote, gridColumn9, gridColumn10, gridColumn11]);
        gridViewCooperationPartners.OptionsBehavior.AutoPopulateColumns = false;
        gridViewCooperationPartners.OptionsView.ShowGroupPanel = false;
        gridViewCooperationPartners.OptionsView.RowAutoHeight = true;
        ((ISupportInitialize)gridControlCooperationPartners).EndInit();
        tabPageExtra.Text = "Leistungserbringer/Kooperationspartner";
        tabPageExtra.Controls.Add(gridControlCooperationPartners);

        // Studies of Kn07; SetupStudyListGrid binds the columns.
        gridControlStudyList = new CustomGridControl { Dock = DockStyle.Fill };
        ((ISupportInitialize)gridControlStudyList).BeginInit();
        bandedGridViewStudyList = new BandedGridView();
        gridControlStudyList.MainView = bandedGridViewStudyList;
        colPartner = NewBandedColumn("Verantwortlicher Kooperationspartner");
        colNameOfStudy = NewBandedColumn("Name der Studie");
        colIncludedAtOwnLocation = NewBandedColumn("Eingeschlossen am eigenen Standort");
        colIncludedAtOtherLocation = NewBandedColumn("Eingeschlossen an anderem Standort");
        colIncludedFromOtherCenter = NewBandedColumn("Eingeschlossen von anderem Zentrum");
        colIncludedAtOtherCenter = NewBandedColumn("Eingeschlossen an anderem Zentrum");
        gridBandEmpty = new GridBand { Caption = " " };
        gridBand2 = new GridBand { Caption = "Anzahl Patienten" };
        gridBandEmpty.Columns.Add(colPartner);
        gridBandEmpty.Columns.Add(colNameOfStudy);
        gridBand2.Columns.Add(colIncludedAtOwnLocation);
        gridBand2.Columns.Add(colIncludedAtOtherLocation);
        gridBand2.Columns.Add(colIncludedFromOtherCenter);
        gridBand2.Columns.Add(colIncludedAtOtherCenter);
        bandedGridViewStudyList.Bands.Add(gridBandEmpty);
        bandedGridViewStudyList.Bands.Add(gridBand2);
        bandedGridViewStudyList.Columns.AddRange([colPartner, colNameOfStudy, colIncludedAtOwnLocation, colIncludedAtOtherLocation, colIncludedFromOtherCenter, colIncludedAtOtherCenter]);
        bandedGridViewStudyList.OptionsBehavior.AutoPopulateColumns = false;
        bandedGridViewStudyList.OptionsView.ShowGroupPanel = false;
        ((ISupportInitialize)gridControlStudyList).EndInit();
        tabPageKN7Studies.Text = "Liste der Studien";
        tabPageKN7Studies.Controls.Add(gridControlStudyList);

        mainTabControl.Dock = DockStyle.Fill;
        mainTabControl.TabPages.AddRange([tabPageIndicator, tabPageExtra, tabPageKN7Studies]);
        toolTipController1.GetActiveObjectInfo += toolTipController1_GetActiveObjectInfo;

        Controls.Add(mainTabControl);
        Controls.Add(panelControl1);
        Name = "UcIndicatorView";
        Size = new Size(1200, 700);
        ResumeLayout(false);
    }

    private static LayoutControl NewLayout(out LayoutControlGroup group, ColumnDefinition[] columns, RowDefinition[] rows)
    {
        group = new LayoutControlGroup { LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table, GroupBordersVisible = false };
        group.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(columns);
        group.OptionsTableLayoutGroup.RowDefinitions.AddRange(rows);
        var layout = new LayoutControl { Dock = DockStyle.Fill, Root = group };
        return layout;
    }

    private static ColumnDefinition Col(SizeType type, double width) => new() { SizeType = type, Width = width };

    private static RowDefinition Row(SizeType type, double height) => new() { SizeType = type, Height = height };

    private static LayoutControlItem AddItem(LayoutControlGroup group, Control control, int row, int column, string text = "")
    {
        var item = new LayoutControlItem { Control = control, Text = text, TextVisible = text.Length > 0 };
        item.OptionsTableLayoutItem.RowIndex = row;
        item.OptionsTableLayoutItem.ColumnIndex = column;
        group.Items.Add(item);
        return item;
    }

    private static GridColumn NewColumn(string caption, bool editable)
    {
        var column = new GridColumn { Caption = caption, Visible = true };
        column.OptionsColumn.AllowEdit = editable;
        return column;
    }

    private static BandedGridColumn NewBandedColumn(string caption) => new() { Caption = caption, Visible = true };
}
