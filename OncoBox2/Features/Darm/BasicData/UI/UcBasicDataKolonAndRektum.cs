/*
 * Shows colon and rectum basic-data case counts in a read-only banded grid, with a count button
 * and a total of surgical procedures below it. The constructor maps grid columns to fields by
 * position, binds the grid to a list held in the view model, and fills the procedures box once
 * from storage. UpdateData copies the filter into the shared view model, has BasicDataService
 * refill it, then rebinds the grid and refreshes the button count. Double-clicking a count cell or
 * clicking the button opens a modal flyout listing the matching cases. A custom draw handler
 * paints chosen cells gray, chosen by row position and field name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm._Shared.UserControls.PatientList;
using OncoBox2.Features.Darm.BasicData.Models;
using OncoBox2.Features.Darm.BasicData.Services;

namespace OncoBox2.Features.Darm.BasicData.UI
{
    public class UcBasicDataKolonAndRektum : XtraUserControl
    {
        /// <summary>
        /// Shared state for the control: it carries the filter into BasicDataService and holds the
        /// computed lists that the grid, the flyouts and the button read.
        /// </summary>
        private readonly ViewModel _view;
        private readonly BasicDataService _basicDataService;
        private readonly Language _currentLanguage;
        private readonly DarmStorageService _storageService;

        /// <summary>
        /// Row handles that ShouldGrayCell tests. They are positions in the bound list, so they
        /// must match the order in which the service fills that list.
        /// </summary>
        private const int RowHistorieWatchAndWait = 7;
        private const int RowFernmetastase = 8;
        
        public UcBasicDataKolonAndRektum(
            BasicDataService basicDataService,
            DarmStorageService storageService,
            int indicatorYear,
            Language language)
        {
            InitializeComponent();
            _basicDataService = basicDataService;
            _storageService = storageService;
            _currentLanguage = language;
            // Must be created before InitUpperDataGrid, which binds the grid to a list inside
            // _view.BasicData.
            _view = new ViewModel(indicatorYear: indicatorYear);

            InitUpperDataGrid();
            // A missing count on either side adds as 0; for example, null and 12 show "12". This
            // runs only here, so UpdateData never refreshes this box.
            textEdit_OPEingriffe.Text = (
                _storageService.LoadNumberSurgicalProceduresKolon().GetValueOrDefault() +
                _storageService.LoadNumberSurgicalProceduresRektum().GetValueOrDefault()).ToString();
            textEdit_OPEingriffe.ReadOnly = true;

            gridViewUpper.DoubleClick += gridViewUpper_DoubleClick;

           FormHelper.AddCopyFunctionalityToGrid(gridViewUpper, false);
        }

        /// <summary>
        /// Updates the data in the user control, based on the current filter settings.
        /// </summary>
        public void UpdateData(FilterSettings filter)
        {
            _view.Filter.FromDate = filter.FromDate;
            _view.Filter.ToDate = filter.ToDate;
            _view.Filter.OnlyDocumentationDone = filter.OnlyDocumentationDone;
            // The grid is detached while the service rebuilds the view model and attached again
            // afterwards. Reassigning the data source makes the grid rebind even if the list
            // instance has not changed.
            gridControlUpper.DataSource = null;
            _basicDataService.UpdateViewModel(_view);
            gridControlUpper.DataSource = _view.BasicData.BasicKolonAndRektumUpperDataBindingList;
            // The button shows the count, and clicking it opens the same collection, so the
            // number and the list always come from the same data.
            btn_OperativeExpertiseKolonAndRektumCases.Text = _view.BasicData.OperativeExpertiseKolonAndRektumCases.Count().ToString();
        }

        /// <summary>
        /// Reacts only to a left double-click that lands on a data cell. It passes that cell's row
        /// handle and column field name on to the flyout.
        /// </summary>
        private void gridViewUpper_DoubleClick(object sender, EventArgs e)
        {
            // Double-click handler
            if (e is not DXMouseEventArgs ea) return;
            var view = sender as GridView;
            if (view == null) return;
            if (ea.Button != MouseButtons.Left) return; // doppelter Linksklick o. Ä.

            // Clicks on band headers or empty space give InRowCell false and are ignored.
            var hit = view.CalcHitInfo(ea.Location);
            if (hit.InRowCell && hit.Column != null)
            {
                ShowFlyOutUpper(view, hit.RowHandle, hit.Column.FieldName);
            }
        }

        /// <summary>
        /// The column's field name is the key into the row's BasicDataUpper dictionary. For
        /// example, a double-click on a "Tve" cell looks up BasicDataUpper["Tve"]. Nothing opens
        /// for the description column, for rows that are not BDUpperRow, for keys that are missing,
        /// or for null or empty case lists.
        /// </summary>
        private void ShowFlyOutUpper(GridView view, int rowHandle, string fieldName)
        {
            if (fieldName == "DescriptionText") return;

            var row = view.GetRow(rowHandle) as BDUpperRow;
            if (row != null && row.BasicDataUpper.TryGetValue(fieldName, out var matchingCases))
            {
                if (matchingCases == null || matchingCases.Count == 0) return;
                ShowPatientList(matchingCases, row.ShowOnlyPatientId);
            }
        }

        /// <summary>
        /// Builds a message-box flyout with one OK command and a caption in the current language.
        /// When onlyPatientId is true, the case ID and case category columns are hidden.
        /// FlyoutDialog.Show blocks until OK, so the list control is disposed only after the dialog
        /// closes.
        /// </summary>
        private void ShowPatientList(List<CaseOverview> matchingCases, bool onlyPatientId = false)
        {
            var act = new FlyoutAction
            {
                Caption = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
                Description = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
                Commands = { new FlyoutCommand { Text = "OK", Result = DialogResult.OK } }
            };
            var props = new FlyoutProperties { Style = FlyoutStyle.MessageBox };

            var patientListOptions = new OncoBox2.Features.Darm._Shared.UserControls.PatientList.PatientListOptions();
            patientListOptions.Cases = matchingCases ?? new List<CaseOverview>();
            patientListOptions.ShowCaseID = !onlyPatientId;
            patientListOptions.ShowCaseCategory = !onlyPatientId;
            using var patientList = new UcPatientList(patientListOptions);
            FlyoutDialog.Show(FindForm(), patientList, act, props);
        }

        /// <summary>
        /// Field names are assigned by column position. elementNames must therefore follow the
        /// order in which InitializeComponent adds columns to gridViewUpper: description, the six
        /// primary columns, the neoadjuvant column, then the total.
        /// </summary>
        private void InitUpperDataGrid()
        {
            // Set grid columns.
            string[] elementNames = { "DescriptionText", "Resection", "Tve", "Emergency", "Endoscopic",
                "Palliative", "WatchAndWait", "NeoadjuvantPreopSystemic", "Gesamt"};

            // Fails at construction instead of binding fields to the wrong columns, for example
            // after a tenth column is added without extending the array.
            if (elementNames.Length != gridViewUpper.Columns.Count)
                throw new Exception("Column count mismatch in Basic Data Gesamt grid initialization.");


            for (var i = 0; i < gridViewUpper.Columns.Count; i++)
            {
                var col = gridViewUpper.Columns[i];

                if (i != 0)
                    col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

                col.FieldName = elementNames[i];
            }

            // Set data source and focused colors.
            gridControlUpper.DataSource = _view.BasicData.BasicKolonAndRektumUpperDataBindingList;
            // Replaces the designer's near-white focus colors with the shared selection color.
            // Turning off EnableAppearanceHideSelection keeps selected cells colored after the
            // grid loses focus.
            var focusedColor = FormHelper.SelectionColor;
            gridViewUpper.Appearance.FocusedCell.BackColor = focusedColor;
            gridViewUpper.Appearance.FocusedRow.BackColor = focusedColor;
            gridViewUpper.Appearance.SelectedRow.BackColor = focusedColor;
            gridViewUpper.OptionsSelection.EnableAppearanceHideSelection = false;
            // The separator list is cleared here and set again at the end of the method, at row
            // handle 5, with a custom height of 15.
            gridViewUpper.RowSeparatorHandles = Array.Empty<int>();
            
            for (var i = 0; i < gridViewUpper.Columns.Count; i++)
            {
                var col = gridViewUpper.Columns[i];
                // Users cannot resize columns. Data columns are fixed at 60 and the description
                // column at exactly 142, because its minimum and maximum are equal.
                col.OptionsColumn.AllowSize = false;

                // Set vertical center alignment for all columns.
                col.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;

                if (i != 0)
                    col!.Width = 60;
            }
            colDescription!.Width = 142;
            colDescription!.MinWidth = 142;
            colDescription!.MaxWidth = 142;
            gbPreopSystemicTherapyLeaf.MinWidth = 60;
            gbTotal.MinWidth = 80;

            gridViewUpper.RowHeight = 30;
            // The handler is attached once here; ShouldGrayCell decides the gray cells.
            gridViewUpper.CustomDrawCell += gridViewUpper_CustomDrawCell;
            gridViewUpper.CustomRowSeparatorHeight = 15;
            gridViewUpper.RowSeparatorHandles = new int[] { 5 };
        }

        /// <summary>
        /// Worked cases: (7, "Palliative") is gray, (7, "Resection") is not, (8, "Tve") is gray,
        /// (8, "Gesamt") is not. Negative handles and the description column are never gray.
        /// </summary>
        private static bool ShouldGrayCell(int rowHandle, string fieldName)
        {
            // GroupRow and NewItemRow aren't gray.
             if (rowHandle < 0)
                return false;

            // first cell is never gray
            if (fieldName == "DescriptionText")
                return false;

            // Spalten-weise
            if (rowHandle == RowHistorieWatchAndWait)
            {
                if (fieldName == "Endoscopic"
                 || fieldName == "Palliative"
                 || fieldName == "WatchAndWait"
                 || fieldName == "NeoadjuvantPreopSystemic")
                    return true;
            }

            if (rowHandle == RowFernmetastase)
            {
                if (fieldName != "Gesamt")
                    return true;
            }

            return false;
        }

        // this handles gray colored cell rendering
        void gridViewUpper_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Cells that are not gray fall through to the default skin drawing.
            if (!ShouldGrayCell(e.RowHandle, e.Column.FieldName))
            {
                return;
            }

            // Because the event is marked handled, default drawing is skipped entirely, so a gray
            // cell shows no value text, only the fill.
            e.Cache.FillRectangle(Color.LightGray, e.Bounds);
            // mark as handled so DevExpress won't redraw the theme via skins
            e.Handled = true;
        }

        private void btn_OperativeExpertiseKolonAndRektumCases_Click(object sender, EventArgs e)
        {
            // onlyPatientId keeps its default of false, so this list shows the case ID and
            // category columns.
            ShowPatientList(_view.BasicData.OperativeExpertiseKolonAndRektumCases);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: the order of the Columns.AddRange call on gridViewUpper is the order
        /// InitUpperDataGrid relies on. Band nesting (Operativ &gt; Elektiv/Notfall, Nicht operativ
        /// &gt; three leaves) builds the multi-row header, because column headers themselves are
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControlMain = new LayoutControl();
            gridControlUpper = new CustomGridControl();
            gridViewUpper = new CustomBandedGridView();
            gbCenterCasesKolonAndRektum = new GridBand();
            colDescription = new BandedGridColumn();
            repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            gbOperative = new GridBand();
            gbElective = new GridBand();
            gbResection = new GridBand();
            colPrimary1 = new BandedGridColumn();
            gbTve = new GridBand();
            gbTveLeaf = new GridBand();
            colPrimary2 = new BandedGridColumn();
            gbEmergency = new GridBand();
            gbEmergencyLeaf = new GridBand();
            colPrimary3 = new BandedGridColumn();
            gbEndoscopic = new GridBand();
            gbEndoscopicLeaf = new GridBand();
            colPrimary4 = new BandedGridColumn();
            gbNonOperative = new GridBand();
            gbPalliative = new GridBand();
            colPrimary5 = new BandedGridColumn();
            gbWatchAndWait = new GridBand();
            gbWatchAndWaitLeaf = new GridBand();
            colPrimary6 = new BandedGridColumn();
            gbPreopSystemicTherapyGroup = new GridBand();
            gbPreopSystemicTherapyLeaf = new GridBand();
            colPrimary7 = new BandedGridColumn();
            gbPreopSystemicTherapy = new GridBand();
            colNichtZuzuordnen = new BandedGridColumn();
            gbTotal = new GridBand();
            colTotal = new BandedGridColumn();
            repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            labelControl2 = new LabelControl();
            btn_OperativeExpertiseKolonAndRektumCases = new SimpleButton();
            textEdit_OPEingriffe = new TextEdit();
            layoutControlGroupMain = new LayoutControlGroup();
            layoutControlItemGrid = new LayoutControlItem();
            emptySpaceItem4 = new EmptySpaceItem();
            layoutControlItemCenterCases = new LayoutControlItem();
            emptySpaceItem8 = new EmptySpaceItem();
            layoutControlItemOPEingriffe = new LayoutControlItem();
            emptySpaceItem9 = new EmptySpaceItem();
            emptySpaceItem6 = new EmptySpaceItem();
            layoutControlItemFootnote = new LayoutControlItem();
            ((ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)gridControlUpper).BeginInit();
            ((ISupportInitialize)gridViewUpper).BeginInit();
            ((ISupportInitialize)repositoryItemMemoEdit1).BeginInit();
            ((ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
            ((ISupportInitialize)textEdit_OPEingriffe.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroupMain).BeginInit();
            ((ISupportInitialize)layoutControlItemGrid).BeginInit();
            ((ISupportInitialize)emptySpaceItem4).BeginInit();
            ((ISupportInitialize)layoutControlItemCenterCases).BeginInit();
            ((ISupportInitialize)emptySpaceItem8).BeginInit();
            ((ISupportInitialize)layoutControlItemOPEingriffe).BeginInit();
            ((ISupportInitialize)emptySpaceItem9).BeginInit();
            ((ISupportInitialize)emptySpaceItem6).BeginInit();
            ((ISupportInitialize)layoutControlItemFootnote).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.Controls.Add(gridControlUpper);
            layoutControlMain.Controls.Add(labelControl2);
            layoutControlMain.Controls.Add(btn_OperativeExpertiseKolonAndRektumCases);
            layoutControlMain.Controls.Add(textEdit_OPEingriffe);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroupMain;
            layoutControlMain.Size = new Size(1058, 851);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "layoutControlMain";
            // 
            // gridControlUpper
            // 
            gridControlUpper.Location = new Point(12, 12);
            gridControlUpper.MainView = gridViewUpper;
            gridControlUpper.Name = "gridControlUpper";
            gridControlUpper.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemButtonEdit1, repositoryItemMemoEdit1 });
            gridControlUpper.Size = new Size(1034, 647);
            gridControlUpper.TabIndex = 0;
            gridControlUpper.ViewCollection.AddRange(new BaseView[] { gridViewUpper });
            // 
            // gridViewUpper
            // 
            gridViewUpper.Appearance.FocusedCell.BackColor = Color.FromArgb(248, 248, 248);
            gridViewUpper.Appearance.FocusedCell.Options.UseBackColor = true;
            gridViewUpper.Appearance.FocusedRow.BackColor = Color.FromArgb(248, 248, 248);
            gridViewUpper.Appearance.FocusedRow.Options.UseBackColor = true;
            gridViewUpper.Appearance.OddRow.BackColor = Color.FromArgb(237, 247, 250);
            gridViewUpper.Appearance.OddRow.Options.UseBackColor = true;
            gridViewUpper.Appearance.SelectedRow.BackColor = Color.FromArgb(248, 248, 248);
            gridViewUpper.Appearance.SelectedRow.Options.UseBackColor = true;
            gridViewUpper.Bands.AddRange(new GridBand[] { gbCenterCasesKolonAndRektum, gbOperative, gbEndoscopic, gbNonOperative, gbTotal });
            gridViewUpper.Columns.AddRange(new BandedGridColumn[] { colDescription, colPrimary1, colPrimary2, colPrimary3, colPrimary4, colPrimary5, colPrimary6, colNichtZuzuordnen, colTotal });
            gridViewUpper.CustomRowSeparatorHeight = 15;
            gridViewUpper.GridControl = gridControlUpper;
            gridViewUpper.Name = "gridViewUpper";
            gridViewUpper.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            gridViewUpper.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            gridViewUpper.OptionsBehavior.Editable = false;
            gridViewUpper.OptionsBehavior.ReadOnly = true;
            gridViewUpper.OptionsCustomization.AllowColumnMoving = false;
            gridViewUpper.OptionsCustomization.AllowFilter = false;
            gridViewUpper.OptionsCustomization.AllowGroup = false;
            gridViewUpper.OptionsCustomization.AllowMergedGrouping = DefaultBoolean.False;
            gridViewUpper.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewUpper.OptionsCustomization.AllowSort = false;
            gridViewUpper.OptionsCustomization.UseAdvancedCustomizationForm = DefaultBoolean.False;
            gridViewUpper.OptionsFind.AllowFindPanel = false;
            gridViewUpper.OptionsSelection.MultiSelect = true;
            gridViewUpper.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            gridViewUpper.OptionsView.AllowHtmlDrawHeaders = true;
            gridViewUpper.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
            gridViewUpper.OptionsView.EnableAppearanceOddRow = true;
            gridViewUpper.OptionsView.RowAutoHeight = true;
            gridViewUpper.OptionsView.ShowColumnHeaders = false;
            gridViewUpper.OptionsView.ShowGroupPanel = false;
            gridViewUpper.OptionsView.ShowIndicator = false;
            // 
            // gbCenterCasesKolonAndRektum
            // 
            gbCenterCasesKolonAndRektum.AppearanceHeader.FontStyleDelta = FontStyle.Bold;
            gbCenterCasesKolonAndRektum.AppearanceHeader.Options.UseFont = true;
            gbCenterCasesKolonAndRektum.AppearanceHeader.Options.UseTextOptions = true;
            gbCenterCasesKolonAndRektum.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbCenterCasesKolonAndRektum.Caption = "<b>Zentrumsfälle Gesamt</b><br>Def. gemäß EB";
            gbCenterCasesKolonAndRektum.Columns.Add(colDescription);
            gbCenterCasesKolonAndRektum.Name = "gbCenterCasesKolonAndRektum";
            gbCenterCasesKolonAndRektum.VisibleIndex = 0;
            gbCenterCasesKolonAndRektum.Width = 142;
            // 
            // colDescription
            // 
            colDescription.Caption = "Zentrumsfälle Gesamt";
            colDescription.ColumnEdit = repositoryItemMemoEdit1;
            colDescription.FieldName = "DescriptionText";
            colDescription.Name = "colDescription";
            colDescription.OptionsColumn.AllowEdit = false;
            colDescription.Visible = true;
            colDescription.Width = 142;
            // 
            // repositoryItemMemoEdit1
            // 
            repositoryItemMemoEdit1.AllowHtmlDraw = DefaultBoolean.True;
            repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // gbOperative
            // 
            gbOperative.AppearanceHeader.Options.UseTextOptions = true;
            gbOperative.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbOperative.Caption = "Operativ";
            gbOperative.Children.AddRange(new GridBand[] { gbElective, gbEmergency });
            gbOperative.Name = "gbOperative";
            gbOperative.VisibleIndex = 1;
            gbOperative.Width = 220;
            // 
            // gbElective
            // 
            gbElective.AppearanceHeader.Options.UseTextOptions = true;
            gbElective.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbElective.Caption = "Elektiv";
            gbElective.Children.AddRange(new GridBand[] { gbResection, gbTveLeaf });
            gbElective.Name = "gbElective";
            gbElective.VisibleIndex = 0;
            gbElective.Width = 160;
            // 
            // gbResection
            // 
            gbResection.AppearanceHeader.Options.UseTextOptions = true;
            gbResection.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbResection.Caption = "Resektion";
            gbResection.Columns.Add(colPrimary1);
            gbResection.Name = "gbResection";
            gbResection.VisibleIndex = 0;
            gbResection.Width = 60;
            // 
            // colPrimary1
            // 
            colPrimary1.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colPrimary1.FieldName = "Resection";
            colPrimary1.Name = "colPrimary1";
            colPrimary1.Visible = true;
            colPrimary1.Width = 60;
            // 
            // gbTve
            // 
            gbTve.Name = "gbTve";
            // 
            // gbTveLeaf
            // 
            gbTveLeaf.AppearanceHeader.Options.UseTextOptions = true;
            gbTveLeaf.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbTveLeaf.Caption = "Transanale<br>Vollwandexzision<br>(TVE)";
            gbTveLeaf.Columns.Add(colPrimary2);
            gbTveLeaf.Name = "gbTveLeaf";
            gbTveLeaf.RowCount = 3;
            gbTveLeaf.VisibleIndex = 1;
            gbTveLeaf.Width = 100;
            // 
            // colPrimary2
            // 
            colPrimary2.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colPrimary2.FieldName = "Tve";
            colPrimary2.Name = "colPrimary2";
            colPrimary2.Visible = true;
            colPrimary2.Width = 100;
            // 
            // gbEmergency
            // 
            gbEmergency.AppearanceHeader.Options.UseTextOptions = true;
            gbEmergency.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbEmergency.Caption = "Notfall";
            gbEmergency.Columns.Add(colPrimary3);
            gbEmergency.Name = "gbEmergency";
            gbEmergency.VisibleIndex = 1;
            gbEmergency.Width = 60;
            // 
            // gbEmergencyLeaf
            // 
            gbEmergencyLeaf.Name = "gbEmergencyLeaf";
            // 
            // colPrimary3
            // 
            colPrimary3.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary3.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colPrimary3.FieldName = "Emergency";
            colPrimary3.Name = "colPrimary3";
            colPrimary3.Visible = true;
            colPrimary3.Width = 60;
            // 
            // gbEndoscopic
            // 
            gbEndoscopic.AppearanceHeader.Options.UseTextOptions = true;
            gbEndoscopic.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbEndoscopic.Caption = "Endoskopisch<br>(außer TVE)";
            gbEndoscopic.Columns.Add(colPrimary4);
            gbEndoscopic.Name = "gbEndoscopic";
            gbEndoscopic.VisibleIndex = 2;
            gbEndoscopic.Width = 60;
            // 
            // gbEndoscopicLeaf
            // 
            gbEndoscopicLeaf.Name = "gbEndoscopicLeaf";
            // 
            // colPrimary4
            // 
            colPrimary4.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary4.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colPrimary4.FieldName = "Endoscopic";
            colPrimary4.Name = "colPrimary4";
            colPrimary4.Visible = true;
            colPrimary4.Width = 60;
            // 
            // gbNonOperative
            // 
            gbNonOperative.AppearanceHeader.Options.UseTextOptions = true;
            gbNonOperative.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbNonOperative.Caption = "Nicht operativ";
            gbNonOperative.Children.AddRange(new GridBand[] { gbPalliative, gbWatchAndWaitLeaf, gbPreopSystemicTherapyLeaf });
            gbNonOperative.Name = "gbNonOperative";
            gbNonOperative.VisibleIndex = 3;
            gbNonOperative.Width = 180;
            // 
            // gbPalliative
            // 
            gbPalliative.AppearanceHeader.Options.UseTextOptions = true;
            gbPalliative.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbPalliative.Caption = "palliativ";
            gbPalliative.Columns.Add(colPrimary5);
            gbPalliative.Name = "gbPalliative";
            gbPalliative.VisibleIndex = 0;
            gbPalliative.Width = 60;
            // 
            // colPrimary5
            // 
            colPrimary5.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary5.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colPrimary5.FieldName = "Palliative";
            colPrimary5.Name = "colPrimary5";
            colPrimary5.Visible = true;
            colPrimary5.Width = 60;
            // 
            // gbWatchAndWait
            // 
            gbWatchAndWait.Name = "gbWatchAndWait";
            // 
            // gbWatchAndWaitLeaf
            // 
            gbWatchAndWaitLeaf.AppearanceHeader.Options.UseTextOptions = true;
            gbWatchAndWaitLeaf.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbWatchAndWaitLeaf.Caption = "Watch and<br>Wait (nicht<br>endoskopisch<br>kurativ)";
            gbWatchAndWaitLeaf.Columns.Add(colPrimary6);
            gbWatchAndWaitLeaf.Name = "gbWatchAndWaitLeaf";
            gbWatchAndWaitLeaf.VisibleIndex = 1;
            gbWatchAndWaitLeaf.Width = 60;
            // 
            // colPrimary6
            // 
            colPrimary6.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary6.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colPrimary6.FieldName = "WatchAndWait";
            colPrimary6.Name = "colPrimary6";
            colPrimary6.Visible = true;
            colPrimary6.Width = 60;
            // 
            // gbPreopSystemicTherapyGroup
            // 
            gbPreopSystemicTherapyGroup.Name = "gbPreopSystemicTherapyGroup";
            // 
            // gbPreopSystemicTherapyLeaf
            // 
            gbPreopSystemicTherapyLeaf.AppearanceHeader.Options.UseTextOptions = true;
            gbPreopSystemicTherapyLeaf.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbPreopSystemicTherapyLeaf.Caption = "Fälle mit<br>neoadjuvanter<br>o. präoperativer<br>systemischer<br>Therapie";
            gbPreopSystemicTherapyLeaf.Columns.Add(colNichtZuzuordnen);
            gbPreopSystemicTherapyLeaf.Name = "gbPreopSystemicTherapyLeaf";
            gbPreopSystemicTherapyLeaf.VisibleIndex = 2;
            gbPreopSystemicTherapyLeaf.Width = 60;
            // 
            // colPrimary7
            // 
            colPrimary7.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary7.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colPrimary7.Name = "colPrimary7";
            colPrimary7.Visible = true;
            colPrimary7.Width = 78;
            // 
            // gbPreopSystemicTherapy
            // 
            gbPreopSystemicTherapy.Name = "gbPreopSystemicTherapy";
            // 
            // colNichtZuzuordnen
            // 
            colNichtZuzuordnen.Caption = "Fälle mit neoadjuvanter o. präoperativer systemischer Therapie";
            colNichtZuzuordnen.FieldName = "NeoadjuvantPreopSystemic";
            colNichtZuzuordnen.Name = "colNichtZuzuordnen";
            colNichtZuzuordnen.Visible = true;
            colNichtZuzuordnen.Width = 60;
            // 
            // gbTotal
            // 
            gbTotal.AppearanceHeader.FontStyleDelta = FontStyle.Bold;
            gbTotal.AppearanceHeader.Options.UseFont = true;
            gbTotal.AppearanceHeader.Options.UseTextOptions = true;
            gbTotal.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbTotal.Caption = "Gesamt";
            gbTotal.Columns.Add(colTotal);
            gbTotal.Name = "gbTotal";
            gbTotal.VisibleIndex = 4;
            gbTotal.Width = 80;
            // 
            // colTotal
            // 
            colTotal.Caption = "Gesamt";
            colTotal.FieldName = "Gesamt";
            colTotal.Name = "colTotal";
            colTotal.Visible = true;
            colTotal.Width = 80;
            // 
            // repositoryItemButtonEdit1
            // 
            repositoryItemButtonEdit1.AllowHtmlDraw = DefaultBoolean.True;
            repositoryItemButtonEdit1.AutoHeight = false;
            repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // labelControl2
            // 
            labelControl2.AllowHtmlString = true;
            labelControl2.Appearance.Options.UseTextOptions = true;
            labelControl2.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            labelControl2.Location = new Point(12, 785);
            labelControl2.Name = "labelControl2";
            labelControl2.Padding = new System.Windows.Forms.Padding(5, 5, 0, 10);
            labelControl2.Size = new Size(928, 54);
            labelControl2.StyleController = layoutControlMain;
            labelControl2.TabIndex = 1;
            labelControl2.Text = "<b>Hinweis:</b>\r\nAnmerkungen zur Zählweise der Fälle in den Basisdaten sind den Fußnoten im Datenblatt und der OncoBox-Spezifikation zu entnehmen.\r\n(1) 5-401.11/13; 5-402.10-13; 5-404.00-03; 5-406.10-13; 5-407.00-03; 5-870.90/1; 5-870.a0-ax; 5-872.0-y; 5-874.0-2; 5-874.4-y; 5-877.0; 5-877.10-1x; 5-877.1x; 5-877.20-2x; 5-877.x/y";
            // 
            // btn_OperativeExpertiseKolonAndRektumCases
            // 
            btn_OperativeExpertiseKolonAndRektumCases.Anchor = AnchorStyles.Right;
            btn_OperativeExpertiseKolonAndRektumCases.Location = new Point(339, 673);
            btn_OperativeExpertiseKolonAndRektumCases.MaximumSize = new Size(60, 0);
            btn_OperativeExpertiseKolonAndRektumCases.Name = "btn_CenterCases";
            btn_OperativeExpertiseKolonAndRektumCases.Size = new Size(60, 22);
            btn_OperativeExpertiseKolonAndRektumCases.StyleController = layoutControlMain;
            btn_OperativeExpertiseKolonAndRektumCases.TabIndex = 4;
            btn_OperativeExpertiseKolonAndRektumCases.Text = "0";
            btn_OperativeExpertiseKolonAndRektumCases.Click += btn_OperativeExpertiseKolonAndRektumCases_Click;
            // 
            // textEdit_OPEingriffe
            // 
            textEdit_OPEingriffe.EditValue = 0m;
            textEdit_OPEingriffe.Location = new Point(339, 699);
            textEdit_OPEingriffe.MaximumSize = new Size(60, 0);
            textEdit_OPEingriffe.Name = "textEdit_OPEingriffe";
            textEdit_OPEingriffe.Properties.Appearance.Options.UseTextOptions = true;
            textEdit_OPEingriffe.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            textEdit_OPEingriffe.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            textEdit_OPEingriffe.Properties.MaskSettings.Set("mask", "0####;");
            textEdit_OPEingriffe.Size = new Size(60, 20);
            textEdit_OPEingriffe.StyleController = layoutControlMain;
            textEdit_OPEingriffe.TabIndex = 5;
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] { layoutControlItemGrid, emptySpaceItem4, layoutControlItemCenterCases, emptySpaceItem8, layoutControlItemOPEingriffe, emptySpaceItem9, emptySpaceItem6, layoutControlItemFootnote });
            layoutControlGroupMain.Name = "Root";
            layoutControlGroupMain.Size = new Size(1058, 851);
            layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            layoutControlItemGrid.Control = gridControlUpper;
            layoutControlItemGrid.Location = new Point(0, 0);
            layoutControlItemGrid.Name = "layoutControlItemGrid";
            layoutControlItemGrid.Size = new Size(1038, 651);
            layoutControlItemGrid.TextSize = new Size(0, 0);
            layoutControlItemGrid.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new Point(0, 651);
            emptySpaceItem4.MaxSize = new Size(0, 10);
            emptySpaceItem4.MinSize = new Size(10, 10);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new Size(1038, 10);
            emptySpaceItem4.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // layoutControlItemCenterCases
            // 
            layoutControlItemCenterCases.AppearanceItemCaption.FontStyleDelta = FontStyle.Bold;
            layoutControlItemCenterCases.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItemCenterCases.ContentHorzAlignment = HorzAlignment.Far;
            layoutControlItemCenterCases.Control = btn_OperativeExpertiseKolonAndRektumCases;
            layoutControlItemCenterCases.Location = new Point(0, 661);
            layoutControlItemCenterCases.Name = "layoutControlItemCenterCases";
            layoutControlItemCenterCases.Size = new Size(405, 26);
            layoutControlItemCenterCases.Text = "Operative Expertise Gesamt - Anzahl Resektionen Gesamt";
            layoutControlItemCenterCases.TextSize = new Size(315, 13);
            // 
            // emptySpaceItem8
            // 
            emptySpaceItem8.AllowHotTrack = false;
            emptySpaceItem8.Location = new Point(405, 661);
            emptySpaceItem8.Name = "emptySpaceItem8";
            emptySpaceItem8.Size = new Size(633, 26);
            emptySpaceItem8.TextSize = new Size(0, 0);
            // 
            // layoutControlItemOPEingriffe
            // 
            layoutControlItemOPEingriffe.AppearanceItemCaption.FontStyleDelta = FontStyle.Bold;
            layoutControlItemOPEingriffe.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItemOPEingriffe.ContentHorzAlignment = HorzAlignment.Far;
            layoutControlItemOPEingriffe.Control = textEdit_OPEingriffe;
            layoutControlItemOPEingriffe.Location = new Point(0, 687);
            layoutControlItemOPEingriffe.Name = "layoutControlItemOPEingriffe";
            layoutControlItemOPEingriffe.Size = new Size(391, 26);
            layoutControlItemOPEingriffe.Text = "Anzahl operative Eingriffe entsp. MM-Regelung G-BA (1)";
            layoutControlItemOPEingriffe.TextSize = new Size(315, 13);
            // 
            // emptySpaceItem9
            // 
            emptySpaceItem9.AllowHotTrack = false;
            emptySpaceItem9.Location = new Point(391, 687);
            emptySpaceItem9.Name = "emptySpaceItem9";
            emptySpaceItem9.Size = new Size(647, 26);
            emptySpaceItem9.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            emptySpaceItem6.Location = new Point(0, 713);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new Size(1038, 60);
            emptySpaceItem6.TextSize = new Size(0, 0);
            // 
            // layoutControlItemFootnote
            // 
            layoutControlItemFootnote.Control = labelControl2;
            layoutControlItemFootnote.Location = new Point(0, 773);
            layoutControlItemFootnote.Name = "layoutControlItemFootnote";
            layoutControlItemFootnote.Size = new Size(1038, 58);
            layoutControlItemFootnote.TextSize = new Size(0, 0);
            layoutControlItemFootnote.TextVisible = false;
            // 
            // UcBasicDataKolonAndRektum
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControlMain);
            Name = "UcBasicDataKolonAndRektum";
            Size = new Size(1058, 851);
            ((ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)gridControlUpper).EndInit();
            ((ISupportInitialize)gridViewUpper).EndInit();
            ((ISupportInitialize)repositoryItemMemoEdit1).EndInit();
            ((ISupportInitialize)repositoryItemButtonEdit1).EndInit();
            ((ISupportInitialize)textEdit_OPEingriffe.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroupMain).EndInit();
            ((ISupportInitialize)layoutControlItemGrid).EndInit();
            ((ISupportInitialize)emptySpaceItem4).EndInit();
            ((ISupportInitialize)layoutControlItemCenterCases).EndInit();
            ((ISupportInitialize)emptySpaceItem8).EndInit();
            ((ISupportInitialize)layoutControlItemOPEingriffe).EndInit();
            ((ISupportInitialize)emptySpaceItem9).EndInit();
            ((ISupportInitialize)emptySpaceItem6).EndInit();
            ((ISupportInitialize)layoutControlItemFootnote).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private IContainer components;
        private LayoutControl layoutControlMain;
        private CustomGridControl gridControlUpper;
        /// <summary>
        /// Its Columns order is fixed by InitializeComponent and checked against elementNames in
        /// InitUpperDataGrid.
        /// </summary>
        private CustomBandedGridView gridViewUpper;
        private GridBand gbCenterCasesKolonAndRektum;
        private BandedGridColumn colDescription;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private GridBand gbOperative;
        private GridBand gbElective;
        private GridBand gbResection;
        private BandedGridColumn colPrimary1;
        private GridBand gbTve;
        private GridBand gbTveLeaf;
        private BandedGridColumn colPrimary2;
        private GridBand gbEmergency;
        private GridBand gbEmergencyLeaf;
        private BandedGridColumn colPrimary3;
        private GridBand gbEndoscopic;
        private GridBand gbEndoscopicLeaf;
        private BandedGridColumn colPrimary4;
        private GridBand gbNonOperative;
        private GridBand gbPalliative;
        private BandedGridColumn colPrimary5;
        private GridBand gbWatchAndWait;
        private GridBand gbWatchAndWaitLeaf;
        private BandedGridColumn colPrimary6;
        private GridBand gbPreopSystemicTherapyGroup;
        private GridBand gbPreopSystemicTherapyLeaf;
        private BandedGridColumn colPrimary7;
        private GridBand gbPreopSystemicTherapy;
        private BandedGridColumn colNichtZuzuordnen;
        private GridBand gbTotal;
        private BandedGridColumn colTotal;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private LabelControl labelControl2;
        /// <summary>
        /// Its text is overwritten with the case count on each UpdateData; "0" from the designer
        /// shows until then.
        /// </summary>
        private SimpleButton btn_OperativeExpertiseKolonAndRektumCases;
        /// <summary>
        /// Read-only after construction; its numeric mask only formats the summed count set in the
        /// constructor.
        /// </summary>
        private TextEdit textEdit_OPEingriffe;
        private LayoutControlGroup layoutControlGroupMain;
        private LayoutControlItem layoutControlItemGrid;
        private EmptySpaceItem emptySpaceItem4;
        private LayoutControlItem layoutControlItemCenterCases;
        private EmptySpaceItem emptySpaceItem8;
        private LayoutControlItem layoutControlItemOPEingriffe;
        private EmptySpaceItem emptySpaceItem9;
        private EmptySpaceItem emptySpaceItem6;
        private LayoutControlItem layoutControlItemFootnote;
    }
}
