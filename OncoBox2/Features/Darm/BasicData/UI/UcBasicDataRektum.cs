/*
 * Shows rectal-cancer basic data as a read-only banded grid, with a button that shows a case count
 * and a numeric field for the number of surgical procedures. The constructor creates the view
 * model for the indicator year, maps the grid columns to fixed field names and loads the stored
 * procedure count. UpdateData copies the filter into the view model, lets BasicDataService refill
 * it and then rebinds the grid and the count button. Double-clicking a data cell looks up the case
 * list that the row keeps under that column's field name and shows it in a popup flyout. The
 * procedure count is written through DarmStorageService when Save is clicked or when the editor
 * loses focus.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors.Mask;
using OncoBox2.Core;
using OncoBox2.Features._Shared;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm.BasicData.Models;
using OncoBox2.Features.Darm.BasicData.Services;
using OncoBox2.Features.Darm._Shared.UserControls.PatientList;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;

namespace OncoBox2.Features.Darm.BasicData.UI
{
    public partial class UcBasicDataRektum : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Shared by grid binding, UpdateData and the flyouts: it holds the filter and the result
        /// collections the grid and the button read from.
        /// </summary>
        private readonly ViewModel _view;
        private readonly BasicDataService _basicDataService;
        private readonly Core.Language _currentLanguage;
        private readonly DarmStorageService _storageService;

        /// <summary>
        /// Order matters here: InitializeComponent creates the columns that InitUpperDataGrid
        /// configures, and _view must exist before InitUpperDataGrid binds the grid to its binding
        /// list.
        /// </summary>
        public UcBasicDataRektum(
            BasicDataService basicDataService,
            DarmStorageService storageService,
            int indicatorYear,
            Language language)
        {
            InitializeComponent();
            _basicDataService = basicDataService;
            _storageService = storageService;
            _currentLanguage = language;

            _view = new ViewModel(indicatorYear);

            InitUpperDataGrid();

            // Zelle
            textEdit_OPEingriffe.Text = _storageService.LoadNumberSurgicalProceduresRektum().ToString();

            // ----------------------------- Events -----------------------------
            gridViewUpper.DoubleClick += gridViewUpper_DoubleClick;

            // ----------------------------- Context Menu -----------------------------
            FormHelper.AddCopyFunctionalityToGrid(this.gridViewUpper, false);
        }

        /// <summary>
        /// Only FromDate, ToDate and OnlyDocumentationDone are taken from the filter, so other
        /// FilterSettings properties have no effect here.
        /// </summary>
        public void UpdateData(FilterSettings filter)
        {
            // 1) Update filter in ViewModel
            _view.Filter.FromDate = filter.FromDate;
            _view.Filter.ToDate = filter.ToDate;
            _view.Filter.OnlyDocumentationDone = filter.OnlyDocumentationDone;

            // 2) Clear DataSource to force a complete repopulation of the table
            gridControlUpper.DataSource = null;

            // 3) Let BasicDataService update the view model
            _basicDataService.UpdateViewModel(_view);

            // 4) Setting updated DataSource
            gridControlUpper.DataSource = _view.BasicData.BasicRektumUpperDataBindingList;

            // 5) Refresh dependent content
            btn_OperativeExpertiseRektumCases.Text = _view.BasicData.OperativeExpertiseRektumCases.Count().ToString();
        }

        /// <summary>
        /// Reacts only to a left-button double click that hits a data cell with a column; clicks on
        /// band headers or empty grid area give InRowCell false and are ignored.
        /// </summary>
        private void gridViewUpper_DoubleClick(object sender, EventArgs e)
        {
            DXMouseEventArgs ea = e as DXMouseEventArgs;
            if (ea == null) return;

            GridView view = sender as GridView;
            if (view == null) return;

            if (ea.Button != MouseButtons.Left) return;

            GridHitInfo info = view.CalcHitInfo(ea.Location);

            if (info.InRowCell && info.Column != null) ShowFlyOutUpper(view, info.RowHandle, info.Column.FieldName);
        }

        /// <summary>
        /// Shows nothing when the row is not a BDUpperRow, when its BasicDataUpper dictionary has
        /// no entry for the field name, or when that entry is null or empty.
        /// </summary>
        private void ShowFlyOutUpper(GridView? view, int rowHandle, String fieldName)
        {
            // Only Button column shows patient list
            if (fieldName == "DescriptionText") return;

            // ---------------- Lookup content stored in the row --------------- 
            var matchingRow = view.GetRow(rowHandle) as BDUpperRow;
            if (matchingRow != null && matchingRow.BasicDataUpper.TryGetValue(fieldName, out var matchingCases))
            {
                // There must be something inside the List
                if (matchingCases == null || !matchingCases.Any()) return;

                // The row's ShowOnlyPatientId flag is passed on so that case ID and case category
                // columns are hidden for that row.
                ShowPatientList(matchingCases, matchingRow.ShowOnlyPatientId);
            }
        }

        /// <summary>
        /// Opens a modal popup flyout with a single OK command; the call blocks until the flyout
        /// closes, and the using block then disposes the patient list control.
        /// </summary>
        private void ShowPatientList(List<CaseOverview> matchingCases, Boolean onlyPatientId = false)
        {
            // ---------------- Setting flyout ---------------- 
            FlyoutAction flyoutAction = new FlyoutAction()
            {
                Caption = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
                Description = _currentLanguage == Language.German ? "Trefferliste" : "Hit list"
            };
            // The returned dialog result is not evaluated, so OK only closes the popup.
            flyoutAction.Commands.Add(new FlyoutCommand() { Text = "OK", Result = DialogResult.OK });

            FlyoutProperties flyoutProperties = new FlyoutProperties()
            {
                Style = FlyoutStyle.Popup
            };

            PatientListOptions plOpt = new PatientListOptions();

            // A null list becomes an empty one so the patient list always receives a collection.
            plOpt.Cases = matchingCases ?? new List<CaseOverview>();
            plOpt.ShowCaseID = !onlyPatientId;
            plOpt.ShowCaseCategory = !onlyPatientId;

            using (UcPatientList ucPatientList = new UcPatientList(plOpt))
            {
                DevExpress.XtraBars.Docking2010.Customization.FlyoutDialog.Show(FindForm(), ucPatientList, flyoutAction, flyoutProperties);
            }
        }

        /// <summary>
        /// Field names are assigned by position, so this array must follow the column order given
        /// to Columns.AddRange in InitializeComponent; for example, index 7 is colNichtZuzuordnen
        /// and gets "NeoadjuvantPreopSystemic". A count mismatch throws, but a reordering with the
        /// same count would silently bind the wrong data.
        /// </summary>
        private void InitUpperDataGrid()
        {
            // "DescriptionText", "Resection", "Tve", "Emergency", "Endoscopic", "Palliative", "WatchAndWait", "NeoadjuvantPreopSystemic", "Gesamt"
            string[] allFieldNames = new string[]
            {
                "DescriptionText",
                "Resection",
                "Tve",
                "Emergency",
                "Endoscopic",
                "Palliative",
                "WatchAndWait",
                "NeoadjuvantPreopSystemic",
                "Gesamt",
            };
            if (allFieldNames.Length != gridViewUpper.Columns.Count)
                throw new Exception("Column count mismatch in Basic Data Rektum grid initialization.");

            // Every column except the first, the description column, gets centred cell text before
            // its field name is set.
            for (int i = 0; i < gridViewUpper.Columns.Count; i++)
            {
                BandedGridColumn column = gridViewUpper.Columns[i];

                // ---------------- Obere Datagrid - Spalten Appearance ---------------- 
                if (i != 0) column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

                // ---------------- Obere Datagrid - Spalten Datenzuordnung ---------------- 
                column.FieldName = allFieldNames[i];
            }

            // ---------------- Obere Datagrid - Einstellungen ---------------- 

            gridControlUpper.DataSource = _view.BasicData.BasicRektumUpperDataBindingList;

            // Obere Datagrid - Farbe für neu erstellt Zeilen (statt grün)
            Color selectionColor = FormHelper.SelectionColor;
            // These values replace the designer's focus and selection colours with the shared
            // selection colour.
            gridViewUpper.Appearance.FocusedCell.BackColor = selectionColor;
            gridViewUpper.Appearance.FocusedRow.BackColor = selectionColor;
            gridViewUpper.Appearance.SelectedRow.BackColor = selectionColor;
            // Keeps the selection colour visible when the grid loses focus.
            gridViewUpper.OptionsSelection.EnableAppearanceHideSelection = false;

            // Obere Datagrid - RowSeperators
            gridViewUpper.RowSeparatorHandles = Array.Empty<int>();

            // Obere Datagrid - einzelne Spaltenbreiten anpassen
            for (int i = 0; i < gridViewUpper.Columns.Count; i++)
            {
                // Users cannot resize columns; every column except the description column is
                // forced to width 60, which also replaces the designer width of 100 for the TVE
                // column.
                BandedGridColumn column = gridViewUpper.Columns[i];
                column.OptionsColumn.AllowSize = false;
                column.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;

                // Standardwidth für alle Spalten
                if (i != 0) column.Width = 60;
            }

            // Obere Datagrid - Beschriftungsspalte
            colDescription.Width = 142;
            // Setting both the minimum and the maximum width to the same value pins the
            // description column at 142 pixels.
            colDescription.MinWidth = colDescription.Width;
            colDescription.MaxWidth = colDescription.Width;

            // Beschriftung breite anpassen
            this.gbPreopSystemicTherapyLeaf.MinWidth = 60;
            // Band minimums keep the multi-line captions of these two bands from being squeezed.
            this.gbTotal.MinWidth = 80;

            // Obere Datagrid - Row Höhe
            gridViewUpper.RowHeight = 30;

            // Grid Customization - Zelle Cutomization (Graue Zellen)
            gridViewUpper.CustomDrawCell += gridViewUpper_CustomDrawCell;

            // Grid Customization - Seperate Zeile mit Abstand
            gridViewUpper.CustomRowSeparatorHeight = 15;
            // Draws a single 15-pixel gap after row handle 5, separating the rows up to the last
            // primary row from the rows below.
            gridViewUpper.RowSeparatorHandles = new int[] { RowLastPrimary };
        }

        /// <summary>
        /// Row handles are positions in the bound list, so these constants assume the service fills
        /// the rows in a fixed order; inserting a row above them shifts which cells are greyed.
        /// </summary>
        private const int RowLastPrimary = 5;
        private const int RowHistorieWatchAndWait = 7;
        private const int RowFernmetastase = 8;

        /// <summary>
        /// Decides per cell whether it is painted grey. For example, row 6 in WatchAndWait is grey
        /// (after the last primary row); row 7 in Endoscopic is grey; row 8 is grey in all columns
        /// except Gesamt; row 2 in WatchAndWait stays normal. Negative handles, which are not data
        /// rows, are never greyed.
        /// </summary>
        private static bool ShouldGrayCell(int rowHandle, string fieldName)
        {
            // Nur Daten-Rows
            if (rowHandle < 0) return false;

            // Beschriftungsspalte immer normal
            if (fieldName == "DescriptionText") return false;

            // Spalte WatchAndWait bei den Zeilen nach den Primärfällen => grau
            if (fieldName == "WatchAndWait" && rowHandle > RowLastPrimary) return true;

            // Historie/WatchAndWait Expertise
            if (rowHandle == RowHistorieWatchAndWait)
            {
                if (fieldName == "Endoscopic" || fieldName == "Palliative" || fieldName == "WatchAndWait" || fieldName == "NeoadjuvantPreopSystemic") return true;
            }

            // Fernmetastasen: grau für jede Spalte außer Gesamt
            if (rowHandle == RowFernmetastase && fieldName != "Gesamt") return true;

            return false;
        }

        /// <summary>
        /// Because Handled is set, the grid skips its default drawing, so a greyed cell shows only
        /// the grey fill and no value.
        /// </summary>
        private void gridViewUpper_CustomDrawCell(object? sender, RowCellCustomDrawEventArgs e)
        {
            if (!ShouldGrayCell(e.RowHandle, e.Column.FieldName)) return;

            // Grau als Fläche zeichnen
            e.Cache.FillRectangle(Color.LightGray, e.Bounds);
            e.Handled = true; // Eigene Darstellung übernehmen
        }

        private void btn_OperativeExpertiseRektumCases_Click(object sender, EventArgs e)
        {
            // Uses the default onlyPatientId of false, so case ID and category are shown for these
            // cases.
            ShowPatientList(_view.BasicData.OperativeExpertiseRektumCases);
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // When the text yields no number, nothing is saved and no message appears.
            if (!SaveToLocalDB(out int? valueToSave)) return;

            MessageBox.Show(this, $"Anzahl ({valueToSave}) wurde gespeichert !", "Speicherung erfolgreich abgeschlossen.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void textEdit_OPEingriffe_Leave(object sender, EventArgs e)
        {
            // Saves without feedback; clicking Save moves focus off the editor, so the value can
            // be written once on leave and again on click.
            SaveToLocalDB(out _);
        }

        private bool SaveToLocalDB(out int? valueToSave)
        {
            // When ToNullableInt yields null, nothing is stored and false is returned; otherwise
            // the number is written and also returned to the caller.
            valueToSave = textEdit_OPEingriffe.Text.Trim().ToNullableInt();
            if (valueToSave == null) return false;

            _storageService.SaveNumberSurgicalProceduresRektum(valueToSave.Value);

            return true;
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Designer components are released only on an explicit dispose, not during finalisation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order passed to gridViewUpper.Columns.AddRange is the order that
        /// InitUpperDataGrid relies on for its field-name mapping. Each BeginInit/SuspendLayout is
        /// paired with an EndInit/ResumeLayout at the end so that properties are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            gridControlUpper = new OncoBox2.Features._Shared.Controls.CustomGridControl();
            gridViewUpper = new OncoBox2.Features._Shared.Controls.CustomBandedGridView();
            gbCenterCasesRektum = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colDescription = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            gbOperative = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gbElective = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gbResection = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gbTve = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gbTveLeaf = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gbEmergency = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gbEmergencyLeaf = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gbEndoscopic = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gbEndoscopicLeaf = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gbNonOperative = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gbPalliative = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gbWatchAndWait = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gbWatchAndWaitLeaf = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gbPreopSystemicTherapyGroup = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gbPreopSystemicTherapyLeaf = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colPrimary7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gbPreopSystemicTherapy = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colNichtZuzuordnen = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gbTotal = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            colTotal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            btn_OperativeExpertiseRektumCases = new DevExpress.XtraEditors.SimpleButton();
            btn_Save = new DevExpress.XtraEditors.SimpleButton();
            textEdit_OPEingriffe = new DevExpress.XtraEditors.TextEdit();
            layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemCenterCases = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemOPEingriffe = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemSave = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemFootnote = new DevExpress.XtraLayout.LayoutControlItem();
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
            layoutControlMain.Controls.Add(btn_OperativeExpertiseRektumCases);
            layoutControlMain.Controls.Add(btn_Save);
            layoutControlMain.Controls.Add(textEdit_OPEingriffe);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroupMain;
            layoutControlMain.Size = new System.Drawing.Size(1058, 851);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "layoutControlMain";
            // 
            // gridControlUpper
            // 
            gridControlUpper.Location = new System.Drawing.Point(12, 12);
            gridControlUpper.MainView = gridViewUpper;
            gridControlUpper.Name = "gridControlUpper";
            gridControlUpper.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemButtonEdit1, repositoryItemMemoEdit1 });
            gridControlUpper.Size = new System.Drawing.Size(1034, 647);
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
            gridViewUpper.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gbCenterCasesRektum, gbOperative, gbEndoscopic, gbNonOperative, gbTotal });
            gridViewUpper.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] { colDescription, colPrimary1, colPrimary2, colPrimary3, colPrimary4, colPrimary5, colPrimary6, colNichtZuzuordnen, colTotal });
            gridViewUpper.CustomRowSeparatorHeight = 15;
            gridViewUpper.GridControl = gridControlUpper;
            gridViewUpper.Name = "gridViewUpper";
            gridViewUpper.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewUpper.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewUpper.OptionsBehavior.Editable = false;
            gridViewUpper.OptionsBehavior.ReadOnly = true;
            gridViewUpper.OptionsCustomization.AllowColumnMoving = false;
            gridViewUpper.OptionsCustomization.AllowFilter = false;
            gridViewUpper.OptionsCustomization.AllowGroup = false;
            gridViewUpper.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.False;
            gridViewUpper.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewUpper.OptionsCustomization.AllowSort = false;
            gridViewUpper.OptionsCustomization.UseAdvancedCustomizationForm = DevExpress.Utils.DefaultBoolean.False;
            gridViewUpper.OptionsFind.AllowFindPanel = false;
            gridViewUpper.OptionsSelection.MultiSelect = true;
            gridViewUpper.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            gridViewUpper.OptionsView.AllowHtmlDrawHeaders = true;
            gridViewUpper.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            gridViewUpper.OptionsView.EnableAppearanceOddRow = true;
            gridViewUpper.OptionsView.RowAutoHeight = true;
            gridViewUpper.OptionsView.ShowColumnHeaders = false;
            gridViewUpper.OptionsView.ShowGroupPanel = false;
            gridViewUpper.OptionsView.ShowIndicator = false;
            // 
            // gbCenterCasesRektum
            // 
            gbCenterCasesRektum.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gbCenterCasesRektum.AppearanceHeader.Options.UseFont = true;
            gbCenterCasesRektum.AppearanceHeader.Options.UseTextOptions = true;
            gbCenterCasesRektum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbCenterCasesRektum.Caption = "<b>Zentrumsfälle Rektumkarzinom</b><br>Def. gemäß EB";
            gbCenterCasesRektum.Columns.Add(colDescription);
            gbCenterCasesRektum.Name = "gbCenterCasesRektum";
            gbCenterCasesRektum.VisibleIndex = 0;
            gbCenterCasesRektum.Width = 142;
            // 
            // colDescription
            // 
            colDescription.Caption = "Zentrumsfälle Rektumkarzinom";
            colDescription.ColumnEdit = repositoryItemMemoEdit1;
            colDescription.FieldName = "DescriptionText";
            colDescription.Name = "colDescription";
            colDescription.OptionsColumn.AllowEdit = false;
            colDescription.Visible = true;
            colDescription.Width = 142;
            // 
            // repositoryItemMemoEdit1
            // 
            repositoryItemMemoEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // gbOperative
            // 
            gbOperative.AppearanceHeader.Options.UseTextOptions = true;
            gbOperative.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbOperative.Caption = "Operativ";
            gbOperative.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gbElective, gbEmergency });
            gbOperative.Name = "gbOperative";
            gbOperative.VisibleIndex = 1;
            gbOperative.Width = 220;
            // 
            // gbElective
            // 
            gbElective.AppearanceHeader.Options.UseTextOptions = true;
            gbElective.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbElective.Caption = "Elektiv";
            gbElective.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gbResection, gbTveLeaf });
            gbElective.Name = "gbElective";
            gbElective.VisibleIndex = 0;
            gbElective.Width = 160;
            // 
            // gbResection
            // 
            gbResection.AppearanceHeader.Options.UseTextOptions = true;
            gbResection.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbResection.Caption = "Resektion";
            gbResection.Columns.Add(colPrimary1);
            gbResection.Name = "gbResection";
            gbResection.VisibleIndex = 0;
            gbResection.Width = 60;
            // 
            // colPrimary1
            // 
            colPrimary1.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            gbTveLeaf.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            colPrimary2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPrimary2.FieldName = "Tve";
            colPrimary2.Name = "colPrimary2";
            colPrimary2.Visible = true;
            colPrimary2.Width = 100;
            // 
            // gbEmergency
            // 
            gbEmergency.AppearanceHeader.Options.UseTextOptions = true;
            gbEmergency.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            colPrimary3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPrimary3.FieldName = "Emergency";
            colPrimary3.Name = "colPrimary3";
            colPrimary3.Visible = true;
            colPrimary3.Width = 60;
            // 
            // gbEndoscopic
            // 
            gbEndoscopic.AppearanceHeader.Options.UseTextOptions = true;
            gbEndoscopic.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            colPrimary4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPrimary4.FieldName = "Endoscopic";
            colPrimary4.Name = "colPrimary4";
            colPrimary4.Visible = true;
            colPrimary4.Width = 60;
            // 
            // gbNonOperative
            // 
            gbNonOperative.AppearanceHeader.Options.UseTextOptions = true;
            gbNonOperative.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbNonOperative.Caption = "Nicht operativ";
            gbNonOperative.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gbPalliative, gbWatchAndWaitLeaf, gbPreopSystemicTherapyLeaf });
            gbNonOperative.Name = "gbNonOperative";
            gbNonOperative.VisibleIndex = 3;
            gbNonOperative.Width = 180;
            // 
            // gbPalliative
            // 
            gbPalliative.AppearanceHeader.Options.UseTextOptions = true;
            gbPalliative.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbPalliative.Caption = "palliativ";
            gbPalliative.Columns.Add(colPrimary5);
            gbPalliative.Name = "gbPalliative";
            gbPalliative.VisibleIndex = 0;
            gbPalliative.Width = 60;
            // 
            // colPrimary5
            // 
            colPrimary5.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            gbWatchAndWaitLeaf.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbWatchAndWaitLeaf.Caption = "Watch and<br>Wait (nicht<br>endoskopisch<br>kurativ)";
            gbWatchAndWaitLeaf.Columns.Add(colPrimary6);
            gbWatchAndWaitLeaf.Name = "gbWatchAndWaitLeaf";
            gbWatchAndWaitLeaf.VisibleIndex = 1;
            gbWatchAndWaitLeaf.Width = 60;
            // 
            // colPrimary6
            // 
            colPrimary6.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            gbPreopSystemicTherapyLeaf.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gbPreopSystemicTherapyLeaf.Caption = "Fälle mit<br>neoadjuvanter<br>o. präoperativer<br>systemischer<br>Therapie";
            gbPreopSystemicTherapyLeaf.Columns.Add(colNichtZuzuordnen);
            gbPreopSystemicTherapyLeaf.Name = "gbPreopSystemicTherapyLeaf";
            gbPreopSystemicTherapyLeaf.VisibleIndex = 2;
            gbPreopSystemicTherapyLeaf.Width = 60;
            // 
            // colPrimary7
            // 
            colPrimary7.AppearanceHeader.Options.UseTextOptions = true;
            colPrimary7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            gbTotal.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
            gbTotal.AppearanceHeader.Options.UseFont = true;
            gbTotal.AppearanceHeader.Options.UseTextOptions = true;
            gbTotal.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            repositoryItemButtonEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            repositoryItemButtonEdit1.AutoHeight = false;
            repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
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
            labelControl2.StyleController = layoutControlMain;
            labelControl2.TabIndex = 1;
            labelControl2.Text = "<b>Hinweis:</b>\r\nAnmerkungen zur Zählweise der Fälle in den Basisdaten sind den Fußnoten im Datenblatt und der OncoBox-Spezifikation zu entnehmen.\r\n(1) 5-401.11/13; 5-402.10-13; 5-404.00-03; 5-406.10-13; 5-407.00-03; 5-870.90/1; 5-870.a0-ax; 5-872.0-y; 5-874.0-2; 5-874.4-y; 5-877.0; 5-877.10-1x; 5-877.1x; 5-877.20-2x; 5-877.x/y";
            // 
            // btn_OperativeExpertiseRektumCases
            // 
            btn_OperativeExpertiseRektumCases.Anchor = AnchorStyles.Right;
            btn_OperativeExpertiseRektumCases.Location = new System.Drawing.Point(339, 673);
            btn_OperativeExpertiseRektumCases.MaximumSize = new System.Drawing.Size(60, 0);
            btn_OperativeExpertiseRektumCases.Name = "btn_CenterCases";
            btn_OperativeExpertiseRektumCases.Size = new System.Drawing.Size(60, 22);
            btn_OperativeExpertiseRektumCases.StyleController = layoutControlMain;
            btn_OperativeExpertiseRektumCases.TabIndex = 4;
            btn_OperativeExpertiseRektumCases.Text = "0";
            btn_OperativeExpertiseRektumCases.Click += btn_OperativeExpertiseRektumCases_Click;
            // 
            // btn_Save
            // 
            btn_Save.Location = new System.Drawing.Point(403, 699);
            btn_Save.MaximumSize = new System.Drawing.Size(100, 0);
            btn_Save.Name = "btn_Save";
            btn_Save.Size = new System.Drawing.Size(100, 22);
            btn_Save.StyleController = layoutControlMain;
            btn_Save.TabIndex = 6;
            btn_Save.Text = "Speichern";
            btn_Save.Click += btn_Save_Click;
            // 
            // textEdit_OPEingriffe
            // 
            textEdit_OPEingriffe.EditValue = (decimal)0m;
            textEdit_OPEingriffe.Location = new System.Drawing.Point(339, 699);
            textEdit_OPEingriffe.MaximumSize = new System.Drawing.Size(60, 0);
            textEdit_OPEingriffe.Name = "textEdit_OPEingriffe";
            textEdit_OPEingriffe.Properties.Appearance.Options.UseTextOptions = true;
            textEdit_OPEingriffe.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textEdit_OPEingriffe.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            textEdit_OPEingriffe.Properties.MaskSettings.Set("mask", "0####;");
            textEdit_OPEingriffe.Size = new System.Drawing.Size(60, 20);
            textEdit_OPEingriffe.StyleController = layoutControlMain;
            textEdit_OPEingriffe.TabIndex = 5;
            textEdit_OPEingriffe.Leave += textEdit_OPEingriffe_Leave;
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItemGrid, emptySpaceItem4, layoutControlItemCenterCases, emptySpaceItem8, layoutControlItemOPEingriffe, layoutControlItemSave, emptySpaceItem9, emptySpaceItem6, layoutControlItemFootnote });
            layoutControlGroupMain.Name = "Root";
            layoutControlGroupMain.Size = new System.Drawing.Size(1058, 851);
            layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            layoutControlItemGrid.Control = gridControlUpper;
            layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
            layoutControlItemGrid.Name = "layoutControlItemGrid";
            layoutControlItemGrid.Size = new System.Drawing.Size(1038, 651);
            layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemGrid.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new System.Drawing.Point(0, 651);
            emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 10);
            emptySpaceItem4.MinSize = new System.Drawing.Size(10, 10);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new System.Drawing.Size(1038, 10);
            emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemCenterCases
            // 
            layoutControlItemCenterCases.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
            layoutControlItemCenterCases.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItemCenterCases.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItemCenterCases.Control = btn_OperativeExpertiseRektumCases;
            layoutControlItemCenterCases.Location = new System.Drawing.Point(0, 661);
            layoutControlItemCenterCases.Name = "layoutControlItemCenterCases";
            layoutControlItemCenterCases.Size = new System.Drawing.Size(405, 26);
            layoutControlItemCenterCases.Text = "Operative Expertise Rektum - Anzahl Resektionen Rektum";
            layoutControlItemCenterCases.TextSize = new System.Drawing.Size(315, 13);
            // 
            // emptySpaceItem8
            // 
            emptySpaceItem8.AllowHotTrack = false;
            emptySpaceItem8.Location = new System.Drawing.Point(405, 661);
            emptySpaceItem8.Name = "emptySpaceItem8";
            emptySpaceItem8.Size = new System.Drawing.Size(633, 26);
            emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemOPEingriffe
            // 
            layoutControlItemOPEingriffe.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
            layoutControlItemOPEingriffe.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItemOPEingriffe.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItemOPEingriffe.Control = textEdit_OPEingriffe;
            layoutControlItemOPEingriffe.Location = new System.Drawing.Point(0, 687);
            layoutControlItemOPEingriffe.Name = "layoutControlItemOPEingriffe";
            layoutControlItemOPEingriffe.Size = new System.Drawing.Size(391, 26);
            layoutControlItemOPEingriffe.Text = "Anzahl operative Eingriffe entsp. MM-Regelung G-BA (1)";
            layoutControlItemOPEingriffe.TextSize = new System.Drawing.Size(315, 13);
            // 
            // layoutControlItemSave
            // 
            layoutControlItemSave.Control = btn_Save;
            layoutControlItemSave.Location = new System.Drawing.Point(391, 687);
            layoutControlItemSave.Name = "layoutControlItemSave";
            layoutControlItemSave.Size = new System.Drawing.Size(104, 26);
            layoutControlItemSave.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemSave.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            emptySpaceItem9.AllowHotTrack = false;
            emptySpaceItem9.Location = new System.Drawing.Point(495, 687);
            emptySpaceItem9.Name = "emptySpaceItem9";
            emptySpaceItem9.Size = new System.Drawing.Size(543, 26);
            emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            emptySpaceItem6.Location = new System.Drawing.Point(0, 713);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new System.Drawing.Size(1038, 60);
            emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemFootnote
            // 
            layoutControlItemFootnote.Control = labelControl2;
            layoutControlItemFootnote.Location = new System.Drawing.Point(0, 773);
            layoutControlItemFootnote.Name = "layoutControlItemFootnote";
            layoutControlItemFootnote.Size = new System.Drawing.Size(1038, 58);
            layoutControlItemFootnote.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemFootnote.TextVisible = false;
            // 
            // UcBasicDataRektum
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControlMain);
            Name = "UcBasicDataRektum";
            Size = new System.Drawing.Size(1058, 851);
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
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private OncoBox2.Features._Shared.Controls.CustomGridControl gridControlUpper;
        /// <summary>
        /// Banded view whose column indexes are used both for field mapping and for greying cells
        /// by field name.
        /// </summary>
        private OncoBox2.Features._Shared.Controls.CustomBandedGridView gridViewUpper;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbCenterCasesRektum;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbOperative;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbElective;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbResection;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbTve;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbTveLeaf;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbEmergency;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbEmergencyLeaf;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary3;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbEndoscopic;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbEndoscopicLeaf;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary4;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbNonOperative;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbPalliative;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary5;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbWatchAndWait;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbWatchAndWaitLeaf;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary6;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbPreopSystemicTherapyGroup;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbPreopSystemicTherapyLeaf;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrimary7;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbPreopSystemicTherapy;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colNichtZuzuordnen;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbTotal;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTotal;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btn_OperativeExpertiseRektumCases;
        private DevExpress.XtraEditors.SimpleButton btn_Save;
        private DevExpress.XtraEditors.TextEdit textEdit_OPEingriffe;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCenterCases;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOPEingriffe;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSave;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFootnote;
        #endregion
    }
}
