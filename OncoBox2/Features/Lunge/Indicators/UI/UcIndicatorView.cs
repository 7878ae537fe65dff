/*
 * Shows one indicator, taken from a row of a caller-supplied GridView, as an editable view. It can
 * step to the neighbouring visible rows and shows numerator and denominator fields, target and
 * plausibility texts, and extra grid pages for expertise sub-indicators or a study list. The
 * constructor binds the grid columns and handlers once. UpdateUI then reads the row's
 * IndicatorModel, picks the visible tab pages from the indicator's runtime type, and refreshes
 * each section in a fixed order. Edits in either grid write values back into the indicator
 * objects, recompute the model and refresh the labels.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge.Indicators.Models;
using OncoBox2.Features.Lunge.Indicators.Services;

namespace OncoBox2.Features.Lunge.Indicators.UI;

public partial class UcIndicatorView : XtraUserControl
{
    /// <summary>
    /// Read once at construction and used for every translated text, so a later language switch is
    /// not reflected in an open view.
    /// </summary>
    private readonly Language _currentLanguage;
    /// <summary>
    /// The caller's grid is both the source of the IndicatorModel rows and the order used for
    /// previous/next navigation.
    /// </summary>
    private readonly GridView _grid;
    /// <summary>
    /// Handle of the row currently shown. CurrentRow exposes it to the caller.
    /// </summary>
    private int _rowHandle;
    /// <summary>
    /// Neighbour handles are recomputed by UpdateNavigation on every UpdateUI and may be invalid at
    /// either end of the visible rows.
    /// </summary>
    private int _nextRowHandle;
    private int _prevRowHandle;
    /// <summary>
    /// Null when the current row is not an IndicatorModel. UpdateUI then shows the "No data"
    /// overlay and stops before any section reads it.
    /// </summary>
    private IndicatorModel _model;
    private KeyIndicatorBase _indicator;
    private LayoutControlItem _numeratorItem;
    private LayoutControlItem _denominatorItem;
    private LayoutControlItem _notNumeratorItem;
    /// <summary>
    /// Set to true at the start of UpdateUI and back to false on both of its exits.
    /// </summary>
    private bool _updatingUI;
    private IndicatorService _indicatorService;
    /// <summary>
    /// Bound list behind the cooperation-partner grid. Its edit handler returns at once while this
    /// is still null, that is, before any expertise indicator has been shown.
    /// </summary>
    private BindingList<SubindicatorModel> _subIndicators;
    /// <summary>
    /// Bound list behind the study grid. Its edit handler likewise does nothing while this is null.
    /// </summary>
    private BindingList<StudyKN07Model> _studiesKN07;

    private IContainer components;
    private XtraTabControl mainTabControl;
    private XtraTabPage tabPageIndicator;
    private XtraTabPage tabPageExtra;
    private PanelControl panelControl1;
    private Label lblTitle;
    private SimpleButton btnPrevIndicator;
    private SimpleButton btnNextIndicator;
    private LayoutControl layoutControl1;
    private LayoutControl layoutControl2;
    private LayoutControlGroup layoutControlGroupRight;
    private LayoutControlGroup Root;
    private LayoutControlItem layoutControlItem1;
    private LayoutControl layoutControl3;
    private MemoEdit memoCause;
    private LayoutControlGroup layoutControlGroup2;
    private LayoutControlItem layoutControlItem3;
    private LayoutControlItem layoutControlItem2;
    private SimpleLabelItem lblCharsCause;
    private LayoutControlItem layoutControlItem5;
    private LayoutControl layoutControl4;
    private MemoEdit memoPlan;
    private LayoutControlGroup layoutControlGroup3;
    private LayoutControlItem layoutControlItem6;
    private SimpleLabelItem lblCharsPlan;
    private LayoutControlItem layoutControlItem4;
    private LayoutControl layoutControl5;
    private LayoutControlGroup layoutControlGroupLeft;
    private LayoutControlItem layoutControlItem7;
    private LayoutControl layoutControl6;
    private TextEdit tbNumerator;
    private LayoutControlGroup layoutGroupTop;
    private LayoutControlItem layoutControlItemNumeratorValue;
    private LayoutControlItem layoutControlItem8;
    private LabelControl lblNumeratorDesc;
    private LabelControl lblDenominatorDesc;
    private LayoutControl layoutControl7;
    private TextEdit tbNotNumerator;
    private LayoutControlGroup layoutGroupBottom;
    private LayoutControlItem layoutControlItemNotNumeratorValue;
    private LayoutControlItem layoutControlItem13;
    private TextEdit tbDenominator;
    private LayoutControlItem layoutControlItemDenominatorValue;
    private LayoutControl layoutControl8;
    private LayoutControlGroup layoutControlGroup6;
    private LayoutControlItem layoutControlItem9;
    private LabelControl lblQuote;
    private LabelControl labelControl3;
    private LabelControl lblPlausability;
    private LabelControl lblTarget;
    private LayoutControlItem layoutControlItem10;
    private EmptySpaceItem emptySpaceItem1;
    private LayoutControlItem layoutControlItem11;
    private LayoutControlItem layoutControlItem12;
    private LayoutControlItem layoutControlItem14;
    private LabelControl lblDataQuality;
    private LayoutControlItem layoutControlItem15;
    private LayoutControlItem layoutControlItemDenominatorText;
    private LayoutControlItem layoutControlItemNumeratorText;
    private CustomGridControl gridControlCooperationPartners;
    private CustomGridView gridViewCooperationPartners;
    private GridColumn gridColumn1;
    private GridColumn colClinic;
    private GridColumn colStreetNo;
    private GridColumn colZipCode;
    private GridColumn colPlace;
    private GridColumn colNumerator;
    private GridColumn colDenominator;
    private GridColumn gridColumn9;
    private GridColumn gridColumn10;
    private GridColumn gridColumn11;
    private GridColumn colQuote;
    private RepositoryItemMemoEdit repositoryItemMemoEdit1;
    private RepositoryItemMemoEdit repositoryItemMemoEdit3;
    private RepositoryItemTextEdit repositoryItemTextEdit1;
    private RepositoryItemMemoEdit repositoryItemMemoEdit2;
    private DevExpress.Utils.ToolTipController toolTipController1;
    private XtraTabPage tabPageKN7Studies;
    private GridColumn gridColumn2;
    private GridColumn gridColumn3;
    private GridColumn gridColumn4;
    private GridColumn gridColumn5;
    private GridColumn gridColumn6;
    private GridColumn gridColumn7;
    private GridColumn gridColumn8;
    private GridColumn gridColumn12;
    private GridColumn gridColumn13;
    private GridColumn gridColumn14;
    private GridColumn gridColumn15;
    private CustomGridControl gridControlStudyList;
    private BandedGridView bandedGridViewStudyList;
    private BandedGridColumn colPartner;
    private BandedGridColumn colNameOfStudy;
    private BandedGridColumn colIncludedAtOwnLocation;
    private BandedGridColumn colIncludedAtOtherLocation;
    private BandedGridColumn colIncludedFromOtherCenter;
    private BandedGridColumn colIncludedAtOtherCenter;
    private GridBand gridBandEmpty;
    private GridBand gridBand2;
    private RepositoryItemTextEdit repositoryItemTextEdit2;
    private RepositoryItemTextEdit repositoryItemTextEdit3;
    private RepositoryItemTextEdit repositoryItemTextEdit4;
    private RepositoryItemTextEdit repositoryItemTextEdit5;
    private RepositoryItemTextEdit repositoryItemTextEdit6;
    private RepositoryItemTextEdit repositoryItemTextEdit7;

    /// <summary>
    /// Lets the owner see which row the view currently shows.
    /// </summary>
    public int CurrentRow => _rowHandle;

    private Size PatientListMaxSize = new(350, 0);

    /// <summary>
    /// Both setup methods run before UpdateUI so that field names and event handlers are in place
    /// before any data source is assigned.
    /// </summary>
    public UcIndicatorView(GridView grid, int rowHandle, IndicatorService service)
    {
        InitializeComponent();
        FormHelper.DisableLayoutsCustomization(this);
        _currentLanguage = LanguageHelper.GetCurrentLanguage();
        _grid = grid;
        _rowHandle = rowHandle;
        _indicatorService = service;

        SetupSubindicatorGrid();
        SetupStudyListGrid();
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Paired with the ResumeLayout at the end of the method, so the many visibility and text
        // changes below are laid out once.
        _updatingUI = true;
        SuspendLayout();
        // Best-fit runs here and again after the data is rebound, so widths follow the newly
        // loaded content.
        gridViewCooperationPartners.OptionsView.BestFitMode =
            DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Smart;
        gridViewCooperationPartners.BestFitColumns();

        // GetRow returns an object. The as-cast turns any row that is not an IndicatorModel into
        // null.
        _model = _grid.GetRow(_rowHandle) as IndicatorModel;

        if (_model == null)
        {
            // The tabs and header panel are hidden and a full-size red label is laid over the
            // control, so nothing that depends on the model is shown.
            mainTabControl.SelectedTabPageIndex = 0;
            panelControl1.Visible = mainTabControl.Visible = false;
            var lbl = new Label();
            lbl.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
            lbl.ForeColor = Color.Red;
            lbl.Text = "No data";
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Dock = DockStyle.Fill;
            Controls.Add(lbl);
            lbl.BringToFront();
            MessageBox.Show(this, "Failed to load indicator data!", "Failure!", MessageBoxButtons.OK);
            _updatingUI = false;
            return;
        }

        // Derived values are recomputed before the labels below read PercentAchieved, DataQuality
        // and the colour.
        _model.UpdateValues();
        _model.BeginEdit();
        _indicator = _model.Indicator;

        // Three layouts are possible. The study indicator and expertise indicators each get their
        // own page with the tab header shown. All other indicators keep only the first page,
        // which is selected explicitly.
        if (_indicator is Kn07_ShareOfStudyPatients)
        {
            mainTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            tabPageExtra.PageVisible = false;
            tabPageKN7Studies.PageVisible = true;
        }
        else if (_indicator is KeyExpertiseIndicator)
        {
            mainTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            tabPageExtra.PageVisible = true;
            tabPageKN7Studies.PageVisible = false;
        }
        else
        {
            mainTabControl.SelectedTabPageIndex = 0;
            mainTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            tabPageExtra.PageVisible = false;
            tabPageKN7Studies.PageVisible = false;
        }

        // Navigation is computed after the model is loaded and reflects the grid's current sorting
        // and filtering.
        UpdateNavigation();

        // With a Key of 3, for example, the title reads "KN 3: " followed by the indicator name
        // translated into _currentLanguage.
        lblTitle.Text = $"KN {_model.Key}: {_indicator.Translated(_indicator.Name, _currentLanguage)}";
        SetupNumerator();
        SetupDenominator();
        SetupNotNumerator();
        UpdateLabels();
        // The sub-indicator grid must be rebuilt before RecalculateColumnVisibility, because it
        // shows or hides colDenominator and colQuote.
        UpdateSubindicatorGrid();
        UpdateMemoCharCount();
        UpdateStudyListGrid();
        RecalculateColumnVisibility();

        gridViewCooperationPartners.OptionsView.BestFitMode =
            DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Smart;
        gridViewCooperationPartners.BestFitColumns();
        ResumeLayout();
        _updatingUI = false;
    }

    /// <summary>
    /// Assigns consecutive VisibleIndex values to the visible columns in the fixed order of the
    /// array, so hidden columns leave no gaps. If colDenominator and colQuote are hidden,
    /// colNumerator gets 5 and gridColumn9, gridColumn10 and gridColumn11 get 6, 7 and 8.
    /// </summary>
    private void RecalculateColumnVisibility()
    {
        var columns = new[]
        {
            gridColumn1,
            colClinic,
            colStreetNo,
            colZipCode,
            colPlace,
            colNumerator,
            colDenominator,
            colQuote,
            gridColumn9,
            gridColumn10,
            gridColumn11
        };

        int counter = 0;
        foreach (var column in columns)
        {
            if (column.Visible)
            {
                column.VisibleIndex = counter;
                ++counter;
            }
        }
    }

    private void UpdateNavigation()
    {
        // Uses the visible index rather than the handle, so "next" and "previous" follow the rows
        // as the user currently sees them in the caller's grid.
        var rowVisibleIndex = _grid.GetVisibleIndex(_rowHandle);
        _nextRowHandle = _grid.GetVisibleRowHandle(rowVisibleIndex + 1);
        _prevRowHandle = _grid.GetVisibleRowHandle(rowVisibleIndex - 1);
        // Each button is enabled only when IsValidRowHandle accepts its neighbour's handle.
        btnPrevIndicator.Enabled = _grid.IsValidRowHandle(_prevRowHandle);
        btnNextIndicator.Enabled = _grid.IsValidRowHandle(_nextRowHandle);
    }

    /// <summary>
    /// Field names come from nameof on SubindicatorModel, so renaming a property there is caught at
    /// compile time instead of leaving a column silently empty.
    /// </summary>
    private void SetupSubindicatorGrid()
    {
        gridColumn1.FieldName = nameof(SubindicatorModel.PartnerName);
        colClinic.FieldName = nameof(SubindicatorModel.Clinic);
        colStreetNo.FieldName = nameof(SubindicatorModel.StreetAndNo);
        colZipCode.FieldName = nameof(SubindicatorModel.ZipCode);
        colPlace.FieldName = nameof(SubindicatorModel.Place);
        colNumerator.FieldName = nameof(SubindicatorModel.Numerator);
        colDenominator.FieldName = nameof(SubindicatorModel.Denominator);
        colQuote.FieldName = nameof(SubindicatorModel.PercentAchieved);
        gridColumn9.FieldName = nameof(SubindicatorModel.DataQuality);
        gridColumn10.FieldName = nameof(SubindicatorModel.Explanation);
        gridColumn11.FieldName = nameof(SubindicatorModel.PlannedActions);
        colClinic.MinWidth = 120;
        colClinic.MaxWidth = 120;
        gridColumn10.MinWidth = 210;
        gridColumn10.MaxWidth = 380;
        gridColumn11.MinWidth = 210;
        gridColumn11.MaxWidth = 380;
        // The fixed row height leaves room for the multi-line explanation and planned-action
        // columns, whose widths are kept between 210 and 380.
        gridViewCooperationPartners.RowHeight = 146;
        gridViewCooperationPartners.CellValueChanged += gridViewCooperationPartners_CellValueChanged;
        gridViewCooperationPartners.RowCellStyle += gridViewCooperationPartners_RowCellStyle;

        FormHelper.SetFlyoutSize(this, 1200, 700);
    }

    /// <summary>
    /// Colours cells per row. A DataQuality cell takes the model's colour unless its sub-indicator
    /// is optional. Denominator and PercentAchieved cells of a sub-indicator without a denominator
    /// get the grid's selected-row background.
    /// </summary>
    private void gridViewCooperationPartners_RowCellStyle(object? sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
    {
        if (e.Column.FieldName == nameof(SubindicatorModel.DataQuality))
        {
            if (gridViewCooperationPartners.GetRow(e.RowHandle) is SubindicatorModel smodel &&
                !smodel.Indicator.IsOptional)
            {
                e.Appearance.BackColor = smodel.DataQualityColor;
            }
        }
        else if (e.Column.FieldName == nameof(SubindicatorModel.Denominator) ||
                 e.Column.FieldName == nameof(SubindicatorModel.PercentAchieved))
        {
            if (gridViewCooperationPartners.GetRow(e.RowHandle) is SubindicatorModel smodel &&
                !smodel.Indicator.HasDenominator)
            {
                e.Appearance.BackColor = gridViewCooperationPartners.Appearance.SelectedRow.BackColor;
            }
        }
    }

    /// <summary>
    /// After any cell edit, every row's numerator and denominator are pushed back into its
    /// indicator and recomputed, not only the edited row.
    /// </summary>
    private void gridViewCooperationPartners_CellValueChanged(object? sender, CellValueChangedEventArgs e)
    {
        if (_subIndicators == null) return;

        SubindicatorModel nextRow = null;
        // The edited row is remembered only for clinic, street, zip code and place edits. Only
        // those edits are passed on to UpdateRelatedSubIndicators at the end.
        if (e.Column == colClinic || e.Column == colStreetNo || e.Column == colZipCode || e.Column == colPlace)
        {
            nextRow = gridViewCooperationPartners.GetRow(e.RowHandle) as SubindicatorModel;
        }

        foreach (var sub in _subIndicators)
        {
            // The denominator is written before the numerator for each sub-indicator, and
            // UpdateValues runs after both.
            sub.Indicator.SetDenominator(sub.Denominator);
            sub.Indicator.SetNumerator(sub.Numerator);
            sub.UpdateValues();
        }

        gridViewCooperationPartners.OptionsView.BestFitMode =
            DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Smart;
        gridViewCooperationPartners.BestFitColumns();

        if (_indicator == null)
        {
            return;
        }

        // The parent model is recomputed only after all sub-indicators hold the edited values. The
        // sub-rows are then recomputed once more.
        _model.UpdateValues();
        foreach (var sub in _subIndicators)
        {
            sub.UpdateValues();
        }

        // The text boxes are refreshed from the indicator's nullable values, and a missing value
        // shows as an empty field.
        tbNumerator.Text = _indicator.Numerator.HasValue ? _indicator.Numerator.Value.ToString() : String.Empty;
        tbDenominator.Text =
            _indicator.Denominator.HasValue ? _indicator.Denominator.Value.ToString() : String.Empty;
        UpdateLabels();

        if (nextRow != null)
        {
            _indicatorService.UpdateRelatedSubIndicators(nextRow.Indicator);
        }
    }

    /// <summary>
    /// Builds a fresh row list on every UpdateUI. Indicators other than expertise indicators just
    /// unbind the grid.
    /// </summary>
    private void UpdateSubindicatorGrid()
    {
        if ((_indicator as KeyExpertiseIndicator) is not { } expertiseIndicator)
        {
            gridControlCooperationPartners.DataSource = null;
            return;
        }

        var list = new List<SubindicatorModel>();

        foreach (var subIndicator in expertiseIndicator.SubIndicators)
        {
            // Rows are numbered from 1, because list.Count is still 0 when the first sub-indicator
            // is added.
            list.Add(new SubindicatorModel(list.Count + 1, subIndicator));
        }

        // The numerator column caption and the denominator and quote columns depend on
        // HasDenominator. The edit permissions follow HasNumerator and HasDenominator.
        colNumerator.Caption = _indicator.HasDenominator ? "Zähler" : "Anzahl";
        colNumerator.OptionsColumn.AllowEdit = _indicator.HasNumerator;
        colDenominator.OptionsColumn.AllowEdit = _indicator.HasDenominator;
        colDenominator.Visible = _indicator.HasDenominator;
        colQuote.Visible = _indicator.HasDenominator;

        _subIndicators = new BindingList<SubindicatorModel>(list)
        {
            AllowEdit = true
        };
        gridControlCooperationPartners.DataSource = _subIndicators;
    }

    /// <summary>
    /// Column widths are set explicitly: 230 and 228 for the two text columns and 180 for each of
    /// the four count columns. Min and max limits keep later best-fit or user resizing in range.
    /// </summary>
    private void SetupStudyListGrid()
    {
        colPartner.FieldName = nameof(StudyKN07Model.PartnerName);
        colNameOfStudy.FieldName = nameof(StudyKN07Model.NameOfStudy);
        colIncludedAtOwnLocation.FieldName = nameof(StudyKN07Model.IncludedAtOwnLocation_col3);
        colIncludedAtOtherLocation.FieldName = nameof(StudyKN07Model.IncludedAtOtherLocation_col4);
        colIncludedFromOtherCenter.FieldName = nameof(StudyKN07Model.IncludedFromOtherCenter_col5);
        colIncludedAtOtherCenter.FieldName = nameof(StudyKN07Model.IncludedAtOtherCenter_col6);
        colPartner.MinWidth = 210;
        colPartner.MaxWidth = 380;
        colPartner.Width = 230;
        colNameOfStudy.MinWidth = 210;
        colNameOfStudy.MaxWidth = 380;
        colNameOfStudy.Width = 228;
        colIncludedAtOwnLocation.MinWidth = 150;
        colIncludedAtOwnLocation.MaxWidth = 380;
        colIncludedAtOwnLocation.Width = 180;
        colIncludedAtOtherLocation.MinWidth = 150;
        colIncludedAtOtherLocation.MaxWidth = 380;
        colIncludedAtOtherLocation.Width = 180;
        colIncludedFromOtherCenter.MinWidth = 150;
        colIncludedFromOtherCenter.MaxWidth = 380;
        colIncludedFromOtherCenter.Width = 180;
        colIncludedAtOtherCenter.MinWidth = 150;
        colIncludedAtOtherCenter.MaxWidth = 380;
        colIncludedAtOtherCenter.Width = 180;
        bandedGridViewStudyList.RowHeight = 80;
        bandedGridViewStudyList.CellValueChanged += GridViewStudyList_CellValueChanged;
        FormHelper.SetFlyoutSize(this, 1200, 700);
    }

    /// <summary>
    /// A study edit passes a snapshot of all study rows to the indicator. The numerator is then
    /// written back, the model is recomputed and the labels refresh.
    /// </summary>
    private void GridViewStudyList_CellValueChanged(object? sender, CellValueChangedEventArgs e)
    {
        if (_studiesKN07 == null) return;

        if (_indicator != null)
        {
            if ((_indicator as Kn07_ShareOfStudyPatients) is { } kn07Indicator)
            {
                // ToList copies the current rows, so UpdateStudies receives a list independent of
                // the BindingList.
                kn07Indicator.UpdateStudies(_studiesKN07.ToList());
                tbNumerator.Text = _indicator.Numerator.HasValue ? _indicator.Numerator.Value.ToString() : String.Empty;
                _indicator.SetNumerator(kn07Indicator.Numerator);
                _model?.UpdateValues();
                UpdateLabels();
            }
        }
    }

    /// <summary>
    /// Only the study indicator binds a list. For all others the grid is unbound.
    /// </summary>
    private void UpdateStudyListGrid()
    {
        if ((_indicator as Kn07_ShareOfStudyPatients) is not { } kn07Indicator)
        {
            gridControlStudyList.DataSource = null;
            return;
        }

        // BindingList wraps the given list instead of copying it, so edits in the grid change the
        // indicator's own Studies entries.
        _studiesKN07 = new BindingList<StudyKN07Model>(kn07Indicator.Studies);
        _studiesKN07.AllowEdit = true;
        gridControlStudyList.DataSource = _studiesKN07;
    }

    /// <summary>
    /// Needs both _indicator and _model to be set, which holds on each path that calls it. Both
    /// memo texts are rebuilt from the indicator on every call, so text typed into them is
    /// replaced.
    /// </summary>
    private void UpdateLabels()
    {
        lblTarget.Text = _indicator.Translated(_indicator.TargetValueDescription, _currentLanguage);
        lblPlausability.Text = _indicator.Translated(_indicator.PlausabilityDescription, _currentLanguage);
        lblQuote.Text = _model.PercentAchieved;
        lblDataQuality.Text = _model.DataQuality;
        lblDataQuality.BackColor = _model.DataQualityColor;
        memoCause.Text = BuildExplaination(_indicator);
        memoPlan.Text = BuildPlannedAction(_indicator);
    }
}
