/*
 * Shows the colon basic-data table as a read-only banded grid of case counts, plus a button
 * showing the number of operative-expertise cases and a field for the number of surgical
 * procedures. The constructor builds the controls, maps grid columns to field names and loads the
 * stored procedure count through the storage service. UpdateData copies filter values into the
 * view model, lets BasicDataService refill it and rebinds the grid. Double-clicking a data cell
 * opens a flyout listing that cell's cases, and CustomDrawCell paints some cells gray by row and
 * column. The procedure count is written back when the field is left or Save is clicked, but only
 * if it parses to a number.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm.BasicData.Models;
using OncoBox2.Features.Darm.BasicData.Services;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm._Shared.UserControls.PatientList;

namespace OncoBox2.Features.Darm.BasicData.UI
{
    /// <summary>
    /// One ViewModel instance lives as long as the control and is refilled on every UpdateData
    /// call, so the grid, the button and the statistics properties all read the same state.
    /// </summary>
    public class UcBasicDataKolon : XtraUserControl
    {
        // Datenquellen
        private readonly ViewModel _view;
        /// <summary>
        /// Fills _view on each UpdateData; its static IsColonWatchAndWaitEvaluated flag also
        /// controls which cells ShouldGrayCell grays.
        /// </summary>
        private readonly BasicDataService _basicDataService;
        /// <summary>
        /// Only picks German or English captions for the hit-list flyout.
        /// </summary>
        private readonly Language _currentLanguage;

        // Services
        private readonly DarmStorageService _storageService;

        // Konstanten für die Zeilenindizes
        private const int RowHistorieWatchAndWait = 7;
        /// <summary>
        /// Both constants are row handles, which equal positions in the bound list because sorting,
        /// grouping and filtering are switched off in the designer. If the service changes the row
        /// order, different rows get grayed.
        /// </summary>
        private const int RowFernmetastase = 8;

        // Statistiken
        public int TotalCases => _view.TotalCases;
        /// <summary>
        /// These values come straight from the view model, so they reflect the last UpdateData
        /// call, or the ViewModel's initial values before the first one.
        /// </summary>
        public int MatchingCases => _view.MatchingCases;
        public int MatchingPatients => _view.MatchingPatients;

        public UcBasicDataKolon(BasicDataService basicDataService, DarmStorageService storageService, int indicatorYear, Language language)
        {
            // Must run first, because InitUpperDataGrid and the lines below use the controls it
            // creates.
            InitializeComponent();

            // Datenquellen
            _basicDataService = basicDataService;
            _storageService = storageService;
            _currentLanguage = language;
            // The view model must exist before InitUpperDataGrid, which binds the grid to its
            // BasicKolonUpperDataBindingList.
            _view = new ViewModel(indicatorYear);

            InitUpperDataGrid();

            // Lese die gespeicherte Anzahl aus der lokalen Datenbank 
            textEdit_OPEingriffe.Text = _storageService.LoadNumberSurgicalProceduresKolon().ToString();
            gridViewUpper.DoubleClick += gridViewUpper_DoubleClick;

            // Passes false as the second argument; what it changes lives in FormHelper.
            FormHelper.AddCopyFunctionalityToGrid(gridViewUpper, false);
        }

        public void UpdateData(FilterSettings filter)
        {
            _view.Filter.FromDate = filter.FromDate;
            _view.Filter.ToDate = filter.ToDate;
            _view.Filter.OnlyDocumentationDone = filter.OnlyDocumentationDone;

            // Reload data
            gridControlUpper.DataSource = null;

            // The grid is unbound while the service refills the view model, then bound to whatever
            // list BasicKolonUpperDataBindingList holds afterwards.
            _basicDataService.UpdateViewModel(_view);

            gridControlUpper.DataSource = _view.BasicData.BasicKolonUpperDataBindingList;
            // The button shows the number of operative expertise cases. Clicking it lists
            // those same cases.
            btn_OperativeExpertiseKolonCases.Text = _view.BasicData.OperativeExpertiseKolonCases.Count().ToString();
        }

        private void gridViewUpper_DoubleClick(object sender, EventArgs e)
        {
            // Returns without doing anything if the event did not come from a DevExpress grid view
            // with mouse arguments.
            if (e is not DevExpress.Utils.DXMouseEventArgs args) return;
            if (sender is not DevExpress.XtraGrid.Views.Grid.GridView view) return;

            // Sicherstellen, dass es ein Doppelklick mit der linken Maustaste ist
            if (args.Button != System.Windows.Forms.MouseButtons.Left) return;

            // nach dem klick auf eine Zelle, steht der fokus item bereits richtig
            var hit = view.CalcHitInfo(args.Location);

            // Only a real data cell opens a flyout; clicks on band headers, row separators or
            // empty space are ignored.
            if (hit.InRowCell && hit.Column != null)
            {
                ShowFlyOutUpper(view, hit.RowHandle, hit.Column.FieldName);
            }
        }

        /// <summary>
        /// The column's field name is the key into the row's BasicDataUpper dictionary. For
        /// example, a double-click in the Palliative column shows that row's
        /// BasicDataUpper["Palliative"] list. Nothing opens for the description column, for a row
        /// that is not a BDUpperRow, for a missing key, or for a null or empty list.
        /// </summary>
        private void ShowFlyOutUpper(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle, string fieldName)
        {
            if (fieldName == "DescriptionText")
                return;

            var row = view.GetRow(rowHandle) as BDUpperRow;
            if (row != null && row.BasicDataUpper.TryGetValue(fieldName, out var matchingCases))
            {
                if (matchingCases == null || !matchingCases.Any())
                    return;

                ShowPatientList(matchingCases, row.ShowOnlyPatientId);
            }
        }

        /// <summary>
        /// When onlyPatientId is true, the case-ID and case-category columns are hidden, which rows
        /// flagged ShowOnlyPatientId use. A null list is shown as an empty one.
        /// </summary>
        private void ShowPatientList(List<OncoBox2.Features.Darm._Shared.Models.CaseOverview> matchingCases, bool onlyPatientId = false)
        {
            var action = new FlyoutAction
            {
                Caption = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
                Description = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
                Commands =
                {
                    new FlyoutCommand { Text = "OK", Result = System.Windows.Forms.DialogResult.OK }
                }
            };

            var properties = new FlyoutProperties { Style = FlyoutStyle.Default };

            // Use shared patient list
            var listOptions = new PatientListOptions
            {
                Cases = matchingCases ?? new List<OncoBox2.Features.Darm._Shared.Models.CaseOverview>(),
                ShowCaseID = !onlyPatientId,
                ShowCaseCategory = !onlyPatientId,
            };

            // The patient list is disposed when this method exits, which is after
            // FlyoutDialog.Show has returned.
            using var patientListControl = new UcPatientList(listOptions);
            FlyoutDialog.Show(FindForm(), patientListControl, action, properties);
        }

        /// <summary>
        /// Sets FieldName by column position and overrides the designer's values, so the array
        /// order must match the order of gridViewUpper.Columns. Index 7 is colNichtZuzuordnen,
        /// which becomes "NeoadjuvantPreopSystemic". The count check throws if the designer's nine
        /// columns and this array ever differ.
        /// </summary>
        private void InitUpperDataGrid()
        {
            string[] fieldNamesUpper = { "DescriptionText", "Resection", "Tve", "Emergency",
                                             "Endoscopic", "Palliative", "WatchAndWait", "NeoadjuvantPreopSystemic", "Gesamt" };

            if (fieldNamesUpper.Length != gridViewUpper.Columns.Count)
            {
                throw new Exception("Column count mismatch in Basic Data Kolon grid initialization.");
            }

            for (int i = 0; i < gridViewUpper.Columns.Count; i++)
            {
                var column = gridViewUpper.Columns[i];
                // Column 0 is the description text and stays left-aligned; all count columns are
                // centered.
                if (i != 0)
                {
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                }
                column.FieldName = fieldNamesUpper[i];
            }

            gridControlUpper.DataSource = _view.BasicData.BasicKolonUpperDataBindingList;

            // Set selection color
            var selectionColor = FormHelper.SelectionColor;
            // Selection color is applied to the focused cell, focused row and selected rows.
            // Because EnableAppearanceHideSelection is off, the highlight stays visible when the
            // grid loses focus.
            gridViewUpper.Appearance.FocusedCell.BackColor = selectionColor;
            gridViewUpper.Appearance.FocusedRow.BackColor = selectionColor;
            gridViewUpper.Appearance.SelectedRow.BackColor = selectionColor;
            gridViewUpper.OptionsSelection.EnableAppearanceHideSelection = false;

            // --- THIS ADDS SPACE BETWEEN ROWS ---
            gridViewUpper.CustomRowSeparatorHeight = 15;
            gridViewUpper.RowSeparatorHandles = new[] { 5 };

            // Resizing is disabled and count columns are fixed at 60 px. The description column is
            // then pinned at exactly 142 px through equal Width, MinWidth and MaxWidth.
            for (int i = 0; i < gridViewUpper.Columns.Count; i++)
            {
                var column = gridViewUpper.Columns[i];
                column.OptionsColumn.AllowSize = false;
                column.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;

                if (i != 0)
                {
                    column.Width = 60;
                }
            }
            colDescription.Width = 142;
            colDescription.MinWidth = 142;
            colDescription.MaxWidth = 142;
            gbPreopSystemicTherapyLeaf.MinWidth = 60;
            gbTotal.MinWidth = 80;

            gridViewUpper.RowHeight = 30;

            // Hooked only here, so the graying rules in ShouldGrayCell take effect only after
            // InitUpperDataGrid has run.
            gridViewUpper.CustomDrawCell += gridViewUpper_CustomDrawCell;
        }

        // kolon-spezifische Zellen-Sperrungslogik
        private static bool ShouldGrayCell(int rowHandle, string? fieldName)
        {
            // 1. Template/header rows (negative row handle) are never grayed
            if (rowHandle < 0) return false;

            // 2. Never gray the description column (Column Index 0 / "Zeilenbeschreibung")
            if (fieldName == "DescriptionText")
                return false;

            // 3. Always gray the TVE column (Column Index 3 / "Transanale Vollwandexzision") in all rows
            if (fieldName == "Tve")
                return true;

            // 4. If watch-and-wait is not evaluated for Kolon,
            // gray the WatchAndWait column and the whole row 7 ("Fälle mit Histologie...").
            if (!BasicDataService.IsColonWatchAndWaitEvaluated)
            {
                // If we are in the WatchAndWait column, gray it out
                if (fieldName == "WatchAndWait")
                    return true;

                // If we are in the "Fälle mit Histologie..." row (Row 7 / RowHistorieWatchAndWait),
                // gray out ALL cells in that row.
                if (rowHandle == RowHistorieWatchAndWait)
                    return true;
            }

            // 5. In row 7 (Fälle mit Histologie...) these columns are always grayed
            if (rowHandle == RowHistorieWatchAndWait) // Row 7
            {
                // If watch-and-wait is not evaluated, the check above has already grayed all of
                // row 7, so this block only matters when it is evaluated. Then row 7 keeps
                // Resection, Emergency and Gesamt visible (Tve is grayed by the earlier check).
                if (fieldName == "Endoscopic" ||       // Endoscopic
                    fieldName == "Palliative" ||       // Palliative
                    fieldName == "WatchAndWait" ||     // Watch-and-wait
                    fieldName == "NeoadjuvantPreopSystemic")  // NeoadjuvantPreopSyst
                {
                    return true;
                }
            }

            // 6. In the last row (8) every column except "Gesamt" (Total) is grayed
            if (rowHandle == RowFernmetastase && // Row 8 (Distant metastasis)
                fieldName != "Gesamt")
            {
                // In row 8 only Gesamt and the description column keep their values, because the
                // description check returns earlier.
                return true;
            }

            // If none of the gray conditions were met, the cell is painted normally.
            return false;
        }

        /// <summary>
        /// Setting Handled skips the default drawing, so a grayed cell shows only the fill and none
        /// of its bound value.
        /// </summary>
        private void gridViewUpper_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (!ShouldGrayCell(e.RowHandle, e.Column.FieldName))
                return;

            e.Cache.FillRectangle(Color.LightGray, e.Bounds);
            e.Handled = true;
        }

        /// <summary>
        /// Shows all operative-expertise cases with case-ID and category columns, because
        /// onlyPatientId keeps its default of false.
        /// </summary>
        private void btn_OperativeExpertiseKolonCases_Click(object sender, EventArgs e)
        {
            ShowPatientList(_view.BasicData.OperativeExpertiseKolonCases);
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // If the text gives no number, nothing is stored and no message appears.
            if (!SaveToLocalDB(out var valueToSave))
                return;

            // Bestätigung anzeigen
            System.Windows.Forms.MessageBox.Show(this, $"Anzahl ({valueToSave}) wurde gespeichert !", "Speicherung erfolgreich abgeschlossen.",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// Clicking Save usually moves focus out of the field first, so the same value may be
        /// written twice, once here and once in btn_Save_Click.
        /// </summary>
        private void textEdit_OPEingriffe_Leave(object sender, EventArgs e)
        {
            // Speichert den Wert stillschweigend, wenn das Feld verlassen wird.
            SaveToLocalDB(out _);
        }

        /// <summary>
        /// Returns false and stores nothing when the trimmed text yields no number. On true, the
        /// out value is the number that was passed to the storage service.
        /// </summary>
        private bool SaveToLocalDB(out int? valueToSave)
        {
            // Überprüft den Wert im Textfeld und speichert ihn in der lokalen Datenbank
            valueToSave = textEdit_OPEingriffe.Text.Trim().ToNullableInt();

            if (!valueToSave.HasValue)
                return false;

            _storageService.SaveNumberSurgicalProceduresKolon(valueToSave);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only if it was assigned; the controls added to Controls are
            // disposed by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout, the grid bands and columns, the footnote, the button, the Save
        /// button and the numeric field, and wires their Click and Leave events. The FieldName
        /// values set here are overwritten by InitUpperDataGrid with the same names.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControlMain = new LayoutControl();
            gridControlUpper = new CustomGridControl();
            gridViewUpper = new CustomBandedGridView();
            gbCenterCasesColon = new GridBand();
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
            btn_OperativeExpertiseKolonCases = new SimpleButton();
            btn_Save = new SimpleButton();
            textEdit_OPEingriffe = new TextEdit();
            layoutControlGroupMain = new LayoutControlGroup();
            layoutControlItemGrid = new LayoutControlItem();
            emptySpaceItem4 = new EmptySpaceItem();
            layoutControlItemCenterCases = new LayoutControlItem();
            emptySpaceItem8 = new EmptySpaceItem();
            layoutControlItemOPEingriffe = new LayoutControlItem();
            layoutControlItemSave = new LayoutControlItem();
            emptySpaceItem9 = new EmptySpaceItem();
            emptySpaceItem6 = new EmptySpaceItem();
            layoutControlItemFootnote = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlUpper).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewUpper).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEdit_OPEingriffe.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemCenterCases).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemOPEingriffe).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemSave).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemFootnote).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.Controls.Add(gridControlUpper);
            layoutControlMain.Controls.Add(labelControl2);
            layoutControlMain.Controls.Add(btn_OperativeExpertiseKolonCases);
            layoutControlMain.Controls.Add(btn_Save);
            layoutControlMain.Controls.Add(textEdit_OPEingriffe);
            layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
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
            gridControlUpper.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewUpper });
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
            gridViewUpper.Bands.AddRange(new GridBand[] { gbCenterCasesColon, gbOperative, gbEndoscopic, gbNonOperative, gbTotal });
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
            gridViewUpper.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            gridViewUpper.OptionsView.AllowHtmlDrawHeaders = true;
            gridViewUpper.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
            gridViewUpper.OptionsView.EnableAppearanceOddRow = true;
            gridViewUpper.OptionsView.RowAutoHeight = true;
            gridViewUpper.OptionsView.ShowColumnHeaders = false;
            gridViewUpper.OptionsView.ShowGroupPanel = false;
            gridViewUpper.OptionsView.ShowIndicator = false;
            // 
            // gbCenterCasesColon
            // 
            gbCenterCasesColon.AppearanceHeader.FontStyleDelta = FontStyle.Bold;
            gbCenterCasesColon.AppearanceHeader.Options.UseFont = true;
            gbCenterCasesColon.AppearanceHeader.Options.UseTextOptions = true;
            gbCenterCasesColon.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gbCenterCasesColon.Caption = "<b>Zentrumsfälle Kolonkarzinom</b><br>Def. gemäß EB";
            gbCenterCasesColon.Columns.Add(colDescription);
            gbCenterCasesColon.Name = "gbCenterCasesColon";
            gbCenterCasesColon.VisibleIndex = 0;
            gbCenterCasesColon.Width = 142;
            // 
            // colDescription
            // 
            colDescription.Caption = "Zentrumsfälle Kolonkarzinom";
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
            repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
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
            // btn_OperativeExpertiseKolonCases
            // 
            btn_OperativeExpertiseKolonCases.Anchor = System.Windows.Forms.AnchorStyles.Right;
            btn_OperativeExpertiseKolonCases.Location = new Point(339, 673);
            btn_OperativeExpertiseKolonCases.MaximumSize = new Size(60, 0);
            btn_OperativeExpertiseKolonCases.Name = "btn_CenterCases";
            btn_OperativeExpertiseKolonCases.Size = new Size(60, 22);
            btn_OperativeExpertiseKolonCases.StyleController = layoutControlMain;
            btn_OperativeExpertiseKolonCases.TabIndex = 4;
            btn_OperativeExpertiseKolonCases.Text = "0";
            btn_OperativeExpertiseKolonCases.Click += btn_OperativeExpertiseKolonCases_Click;
            // 
            // btn_Save
            // 
            btn_Save.Location = new Point(403, 699);
            btn_Save.MaximumSize = new Size(100, 0);
            btn_Save.Name = "btn_Save";
            btn_Save.Size = new Size(100, 22);
            btn_Save.StyleController = layoutControlMain;
            btn_Save.TabIndex = 6;
            btn_Save.Text = "Speichern";
            btn_Save.Click += btn_Save_Click;
            // 
            // textEdit_OPEingriffe
            // 
            textEdit_OPEingriffe.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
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
            textEdit_OPEingriffe.Leave += textEdit_OPEingriffe_Leave;
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] { layoutControlItemGrid, emptySpaceItem4, layoutControlItemCenterCases, emptySpaceItem8, layoutControlItemOPEingriffe, layoutControlItemSave, emptySpaceItem9, emptySpaceItem6, layoutControlItemFootnote });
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
            layoutControlItemCenterCases.Control = btn_OperativeExpertiseKolonCases;
            layoutControlItemCenterCases.Location = new Point(0, 661);
            layoutControlItemCenterCases.Name = "layoutControlItemCenterCases";
            layoutControlItemCenterCases.Size = new Size(405, 26);
            layoutControlItemCenterCases.Text = "Operative Expertise Kolon - Anzahl Resektionen Kolon";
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
            // layoutControlItemSave
            // 
            layoutControlItemSave.Control = btn_Save;
            layoutControlItemSave.Location = new Point(391, 687);
            layoutControlItemSave.Name = "layoutControlItemSave";
            layoutControlItemSave.Size = new Size(104, 26);
            layoutControlItemSave.TextSize = new Size(0, 0);
            layoutControlItemSave.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            emptySpaceItem9.AllowHotTrack = false;
            emptySpaceItem9.Location = new Point(495, 687);
            emptySpaceItem9.Name = "emptySpaceItem9";
            emptySpaceItem9.Size = new Size(543, 26);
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
            // UcBasicDataKolon
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutControlMain);
            Name = "UcBasicDataKolon";
            Size = new Size(1058, 851);
            ((System.ComponentModel.ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControlUpper).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewUpper).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEdit_OPEingriffe.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemCenterCases).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemOPEingriffe).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemSave).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemFootnote).EndInit();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private LayoutControl layoutControlMain;
        private CustomGridControl gridControlUpper;
        private CustomBandedGridView gridViewUpper;
        private GridBand gbCenterCasesColon;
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
        /// The designer caption "0" is replaced on each UpdateData by the number of
        /// operative-expertise cases; clicking the button lists those cases.
        /// </summary>
        private SimpleButton btn_OperativeExpertiseKolonCases;
        private SimpleButton btn_Save;
        /// <summary>
        /// Loaded from the storage service in the constructor and written back by SaveToLocalDB.
        /// </summary>
        private TextEdit textEdit_OPEingriffe;
        private LayoutControlGroup layoutControlGroupMain;
        private LayoutControlItem layoutControlItemGrid;
        private EmptySpaceItem emptySpaceItem4;
        private LayoutControlItem layoutControlItemCenterCases;
        private EmptySpaceItem emptySpaceItem8;
        private LayoutControlItem layoutControlItemOPEingriffe;
        private LayoutControlItem layoutControlItemSave;
        private EmptySpaceItem emptySpaceItem9;
        private EmptySpaceItem emptySpaceItem6;
        private LayoutControlItem layoutControlItemFootnote;
    }
}
