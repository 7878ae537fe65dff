/*
 * Shows a form with a filter panel on the left and, on the right, two read-only grids of counts,
 * two buttons whose captions are list sizes, and a field for a stored number of surgical
 * procedures. The constructor binds designer columns to row properties by position, loads the
 * stored number, and calls ResetFilters, which performs the first ApplyFilters. ApplyFilters
 * copies the filter controls into _view, has BasicDataService recompute _view, then rebinds the
 * grids and updates the labels and buttons. Double-clicking a cell, or clicking a button, opens a
 * popup list of the cases behind that number. The _filterReset flag stops filter controls from
 * triggering recalculation while they are being set from code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust.BasicData.Models;
using OncoBox2.Features.Brust.BasicData.Services;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.UserControls.PatientList;
using DevExpress.XtraGrid.Views.Base;
using OncoBox2.Features._Shared.Util;

namespace OncoBox2.Features.Brust.BasicData.UI
{
	public partial class FrmBasicData : XtraForm
	{
		/// <summary>
		/// Shared state: ApplyFilters writes the filter into it, the service fills its counts and
		/// lists, and the grids, labels, buttons and mismatch getters read from it.
		/// </summary>
		private readonly ViewModel _view;
		private readonly BasicDataService _basicDataService;
		private readonly Language _currentLanguage;
		private readonly BrustStorageService _storageService;

		/// <summary>
		/// True only inside ResetFilters. Setting each control fires EditValueChanged and then
		/// ApplyFilters, which copies every control back into the filter; running it after only
		/// dateEditVon changed would overwrite the freshly reset ToDate with the old control value.
		/// </summary>
		private bool _filterReset;
		
		/// <summary>
		/// Read once here; each filter reset uses it again.
		/// </summary>
		private readonly int _indicatorYear;

		public FrmBasicData()
		{
			InitializeComponent();
			FormHelper.DisableLayoutsCustomization(this);
			defaultLookAndFeel1.LookAndFeel.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);
			Text = "Basisdaten";

			_storageService = MainApp.Instance.StorageService;
			
			_basicDataService = MainApp.Instance.BasicDataService;
			_indicatorYear = MainApp.Instance.DataService.IndicatorYear;

			// Must exist before the Init methods, which bind the grids to _view.BasicData lists.
			_view = new ViewModel(IndicatorYear: _indicatorYear);

			// Throws if the designer column count differs from the number of string properties on
			// the row type.
			this.InitUpperDataGrid();
			this.InitMiddleDataGrid();

			// Shown as text; SaveToLocalDB parses the text back.
			this.textEdit_OPEingriffe.Text = _storageService.LoadNumberSurgicalProcedures().ToString();

			// Performs the first calculation, filling the grids, labels and button captions.
			this.ResetFilters();

			gridViewUpper.DoubleClick += this.gridViewUpper_DoubleClick;
			gridViewMiddle.DoubleClick += this.gridViewMiddle_DoubleClick;

			FormHelper.AddCopyFunctionalityToGrid(gridViewUpper);

			// Used only for popup captions: German gives "Trefferliste", any other language gives
			// "Hit list".
			_currentLanguage = LanguageHelper.GetCurrentLanguage();
			BasicDataToolTips.Attach(toolTipController1, gridControlUpper, gridViewUpper, gridControlMiddle, gridViewMiddle, layoutControl3, layoutControlItem24);
		}

		private void gridViewUpper_DoubleClick(object sender, EventArgs e)
		{
			// Only a left-button double-click that lands on a data cell opens a list.
			if (e is not DXMouseEventArgs me) return;
			if (sender is not GridView grid) return;
			if (me.Button != MouseButtons.Left) return;

			GridHitInfo hi = grid.CalcHitInfo(me.Location);

			if (hi.InRowCell && hi.Column != null)
			{
				this.ShowFlyOutUpper(view: grid, rowHandle: hi.RowHandle, fieldName: hi.Column.FieldName);
			}
		}

		private void gridViewMiddle_DoubleClick(object sender, EventArgs e)
		{
			if (e is not DXMouseEventArgs me) return;
			if (sender is not GridView grid) return;
			if (me.Button != MouseButtons.Left) return;

			GridHitInfo hi = grid.CalcHitInfo(me.Location);

			if (hi.InRowCell && hi.Column != null)
			{
				this.ShowFlyOutMiddle(view: grid, rowHandle: hi.RowHandle, fieldName: hi.Column.FieldName, columnHandle: hi.Column.ColumnHandle);
			}
		}

		private void ShowFlyOutUpper(GridView view, int rowHandle, string fieldName)
		{
			// The description column has no case list behind it.
			if (fieldName == nameof(BDUpperRow.DescriptionText))
				return;

			BDUpperRow item = view.GetRow(rowHandle) as BDUpperRow;
			List<CaseOverview> matchingCases;
			// BasicDataUpper maps a column field name to the cases counted in that cell. A missing
			// key, a null list or an empty list opens nothing.
			if (item != null && item.BasicDataUpper.TryGetValue(fieldName, out matchingCases))
			{
				if (matchingCases == null || matchingCases.Count() == 0)
				{
					return;
				}
				this.ShowPatientList(view, matchingCases);
			}

		}
		private void ShowFlyOutMiddle(GridView view, int rowHandle, string fieldName, int columnHandle)
		{
			if (fieldName == nameof(BDMiddleRow.DescriptionText))
				return;

			BDMiddleRow item = view.GetRow(rowHandle) as BDMiddleRow;
			List<CaseOverview> matchingCases;
			if (item != null && item.BasicDataMiddle.TryGetValue(fieldName, out matchingCases))
			{
				if (matchingCases == null || matchingCases.Count() == 0)
				{
					return;
				}
				// Passes the column handle so the list can hide some fields for certain
				// middle-grid columns.
				this.ShowPatientList(view, matchingCases, columnHandle);
			}
		}

		private void ShowPatientList(GridView gridView, List<CaseOverview> matchingCases, int columnHandle = 0)
		{

			var action = new FlyoutAction
			{
				Caption = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
				Description = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
			};

			action.Commands.Add(
				new FlyoutCommand()
				{
					Text = "OK",
					Result = System.Windows.Forms.DialogResult.OK
				});

			var properties = new FlyoutProperties
			{
				Style = FlyoutStyle.Popup
			};

			// Middle-grid columns are added as description, women, men, total, so handles 1 and 2
			// are the women and men columns. Lists opened there hide case ID and category. Handle
			// 3 (total) shows both, and the upper grid's default of 0 never matches.
			var isMiddleGridAndColumnWithSomeInfo =
				gridView == gridViewMiddle && (columnHandle == 1 || columnHandle == 2);

			var patientListOptions = new PatientListOptions
			{
				Cases = matchingCases ?? [],
				ShowCaseID = !isMiddleGridAndColumnWithSomeInfo,
				ShowCaseCategory = !isMiddleGridAndColumnWithSomeInfo
			};

			// The content is disposed when the method returns, after FlyoutDialog.Show has
			// returned.
			using var content = new UcPatientList(patientListOptions);

			FlyoutDialog.Show(this, content, action, properties);
		}

		/// <summary>
		/// Overload used by the two count buttons; it always shows case ID and category.
		/// </summary>
		private void ShowPatientList(List<CaseOverview> matchingCases)
		{
			var action = new FlyoutAction
			{
				Caption = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
				Description = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
			};

			action.Commands.Add(
				new FlyoutCommand()
				{
					Text = "OK",
					Result = System.Windows.Forms.DialogResult.OK
				});

			var properties = new FlyoutProperties
			{
				Style = FlyoutStyle.Popup
			};

			var patientListOptions = new PatientListOptions
			{
				Cases = matchingCases ?? [],
				ShowCaseID = true,
				ShowCaseCategory = true
			};

			using var content = new UcPatientList(patientListOptions);

			FlyoutDialog.Show(this, content, action, properties);
		}

		/// <summary>
		/// Order matters: reset the model, push it into the controls while suppressed, clear the
		/// flag, then recalculate once.
		/// </summary>
		private void ResetFilters()
		{
			this._filterReset = true;
			this._view.Filter.Reset(this._indicatorYear);
			this.UpdateFilterControls();
			this._filterReset = false;
			this.ApplyFilters();
		}

		private void UpdateFilterControls()
		{
			var modelFilter = this._view.Filter;
			this.dateEditVon.DateTime = modelFilter.FromDate;
			this.dateEditBis.DateTime = modelFilter.ToDate;
			this.cbOnlyDocumentationDone.Checked = modelFilter.OnlyDocumentationDone;
		}

		/// <summary>
		/// The full recalculation path, reached from reset, filter value changes and Enter in the
		/// date fields.
		/// </summary>
		private void ApplyFilters()
		{
			if (this._filterReset) return;

			this.Cursor = Cursors.WaitCursor;

			// Detaching first makes the later assignment a real change of DataSource, so the grid
			// rebinds even if the same list object comes back.
			this.gridControlUpper.DataSource = null;

			var modelFilter = this._view.Filter;
			// The controls are read even when disabled. In certification mode they hold the reset
			// values, so the filter stays at its defaults.
			modelFilter.FromDate = this.dateEditVon.DateTime;
			modelFilter.ToDate = this.dateEditBis.DateTime;
			modelFilter.OnlyDocumentationDone = this.cbOnlyDocumentationDone.Checked;

			//Apply
			this._basicDataService.UpdateViewModel(this._view);

			this.lblTotalCases.Text = this._view.TotalCases.ToString();
			this.lblMatchingCases.Text = this._view.MatchingCases.ToString();
			this.lblMatchingPatients.Text = this._view.MatchingPatients.ToString();

			//Bind (so Grid is totally rebuilt - at least the DataBindingList / IEnumerable-Part !!!)
			this.gridControlUpper.DataSource = this._view.BasicData.BasicUpperDataBindingList;
			this.gridControlMiddle.DataSource = this._view.BasicData.BasicMiddleDataBindingList;

			// The counts come from the same lists that open on a click, so the shown number
			// matches the list length.
			this.btn_PatWithNewRezidiv.Text = this._view.BasicData.PatientsWithNewRezidiv.Count().ToString();
			this.btn_CenterCases.Text = this._view.BasicData.CenterCases.Count().ToString();

			this.Cursor = Cursors.Default;

		}

		/// <summary>
		/// Binds column i to the i-th string property of BDUpperRow. The mapping is purely
		/// positional, so reordering either the designer columns or the string properties changes
		/// which value each column shows.
		/// </summary>
		private void InitUpperDataGrid()
		{
			// Get all string property names from BDUpperRow
			var propertyNames = typeof(BDUpperRow)
				.GetProperties()
				.Where(p => p.PropertyType == typeof(string))
				.Select(p => p.Name)
				.ToArray();

			// The upper view has ten columns, so BDUpperRow must expose exactly ten string
			// properties.
			if (propertyNames.Length != this.gridViewUpper.Columns.Count)
				throw new Exception("Column count mismatch in Basic Data Upper grid initialization.");

			// Bind all columns by index
			for (int i = 0; i < this.gridViewUpper.Columns.Count; i++)
			{
				var column = this.gridViewUpper.Columns[i];

				// Column 0 holds the description text and stays left-aligned; all count columns
				// are centred.
				if (i != 0)
					column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

				column.FieldName = propertyNames[i];
			}

			this.gridControlUpper.DataSource = this._view.BasicData.BasicUpperDataBindingList;


			// These HTML captions replace the designer captions; the bold and size tags render
			// because the view draws HTML headers.
			gbDesc.Caption =
				"<b>Primärfälle Mammakarzinom</b><br>Def. gemäß EB 1.2.0; <br>  automatischer Übertrag \"Anzahl/ Zähler/ Nenner\" in den Kennzahlenbogen";

			gbTopPrimary.Caption = "<b>Primärfälle bei Männern und Frauen</b>";
			gbNichtZuzuordnen.Caption = "nicht zuzuordnen";
			gbAll.Caption = "<b>Gesamt</b> <br> Primärfälle";

			gb_Tis.Caption = "<b>Tis</b>";
			gb_T1.Caption = "<b>T1</b>";
			gb_T2.Caption = "<b>T2</b>";
			gb_T3.Caption = "<b>T3</b>";
			gb_T4.Caption = "<b>T4</b>";
			gb_Nplus.Caption = "<b>N+</b>";
			gb_M1.Caption = "<b>M1</b>";

			gb_Tis_u.Caption = "<size=-1>(= DCIS,Paget) (N0, M0) </size>";
			gb_T1_u.Caption = "<size=-1>(N0,M0)</size>";
			gb_T2_u.Caption = "<size=-1>(N0,M0)</size>";
			gb_T3_u.Caption = "<size=-1>(N0,M0)</size>";
			gb_T4_u.Caption = "<size=-1>(N0,M0)</size>";
			gb_Nplus_u.Caption = "<size=-1>(jedes T inkl. Tis/Tx, M0)</size>";
			gb_M1_u.Caption = "<size=-1>(jedes N, jedes T inkl. Tis/Tx)</size>";

			var selectionColor = FormHelper.SelectionColor;
			gridViewUpper.Appearance.FocusedCell.BackColor = selectionColor;
			gridViewUpper.Appearance.FocusedRow.BackColor = selectionColor;
			gridViewUpper.Appearance.SelectedRow.BackColor = selectionColor;

			// Nine rows at 50 pixels gives 450. Setting equal minimum and maximum heights fixes
			// the grid at that height, while a maximum width of 0 leaves the width unbounded.
			var initHeight = 9 * 50;
			gridControlUpper.MinimumSize = new(950, initHeight);
			gridControlUpper.MaximumSize = new(0, initHeight);
			gridControlUpper.Height = initHeight;

			gridViewUpper.OptionsSelection.EnableAppearanceHideSelection = false;
			gridViewUpper.RowSeparatorHandles = [1];

			// Both grids get the same two getters, so each compares upper row 0 "Gesamt" with
			// middle row 2 "PrimaryCasesTotal".
			FormHelper.AddMismatchHighlight(gridViewUpper, 0, "Gesamt",
				this.GetPrimaerfaelleGesamtFromUpperGrid,
				this.GetPrimaerfaelleGesamtFromMiddleGrid);

			//Main column options
			for (int i = 0; i < this.gridViewUpper.Columns.Count; i++)
			{
				var column = this.gridViewUpper.Columns[i];

				column.OptionsColumn.AllowSize = false;
				column.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;

				if (i != 0)
				{
					// Every count column is 60 wide and cannot be resized by the user.
					column.Width = 60;
				}
			}

			//First column options
			var firstColumnWithAndMinMaxWidth = 142;
			// Equal width, MinWidth and MaxWidth pin the description column at 142.
			this.colDescription.Width = firstColumnWithAndMinMaxWidth;
			this.colDescription.MinWidth = firstColumnWithAndMinMaxWidth;
			this.colDescription.MaxWidth = firstColumnWithAndMinMaxWidth;

			this.gbNichtZuzuordnen.MinWidth = 80;
			this.gbAll.MinWidth = 80;

			this.gridViewUpper.RowHeight = 30;
		}

		/// <summary>
		/// Same positional binding as the upper grid: four designer columns must match four string
		/// properties of BDMiddleRow.
		/// </summary>
		private void InitMiddleDataGrid()
		{
			var propertyNames = typeof(BDMiddleRow)
			.GetProperties()
			.Where(p => p.PropertyType == typeof(string))
			.Select(p => p.Name)
			.ToArray();

			if (propertyNames.Length != this.gridViewMiddle.Columns.Count)
				throw new Exception("Column count mismatch in Basic Data Middle grid initialization.");

			// Bind all columns by index
			for (int i = 0; i < this.gridViewMiddle.Columns.Count; i++)
			{
				var column = this.gridViewMiddle.Columns[i];

				if (i != 0)
					column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

				column.FieldName = propertyNames[i];
			}

			this.gridControlMiddle.DataSource = this._view.BasicData.BasicMiddleDataBindingList;

			var selectionColor = FormHelper.SelectionColor;
			this.gridViewMiddle.Appearance.FocusedCell.BackColor = selectionColor;
			this.gridViewMiddle.Appearance.FocusedRow.BackColor = selectionColor;
			this.gridViewMiddle.Appearance.SelectedRow.BackColor = selectionColor;

			// Four rows at 34 pixels gives a fixed height of 136.
			int initHeight = 4 * 34;

			this.gridControlMiddle.MinimumSize = new(950, initHeight);
			this.gridControlMiddle.MaximumSize = new(0, initHeight);
			this.gridControlMiddle.Height = initHeight;

			gridViewMiddle.OptionsSelection.EnableAppearanceHideSelection = false;
			gridViewMiddle.RowSeparatorHandles = [1];

			FormHelper.AddMismatchHighlight(gridViewMiddle, 2, "PrimaryCasesTotal",
				this.GetPrimaerfaelleGesamtFromUpperGrid,
				this.GetPrimaerfaelleGesamtFromMiddleGrid);

			//Main column options
			for (int i = 0; i < this.gridViewMiddle.Columns.Count; i++)
			{
				var column = this.gridViewMiddle.Columns[i];

				column.OptionsColumn.AllowSize = false;
				column.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
			}

			//First column options
			var firstColumnWithAndMinMaxWidth = 318;
			this.gridColDesc.Width = firstColumnWithAndMinMaxWidth;
			this.gridColDesc.MinWidth = firstColumnWithAndMinMaxWidth;
			this.gridColDesc.MaxWidth = firstColumnWithAndMinMaxWidth;

			this.gridViewMiddle.RowHeight = 30;
		}

		private string GetPrimaerfaelleGesamtFromUpperGrid()
		{
			//main.BasicUpperDataBindingList[0]) FIRST-Row; C7["colTotal]=> Gesamt
			var list = this._view.BasicData.BasicUpperDataBindingList;
			// Returns null before any data exists or when the list is empty; otherwise returns the
			// total from the first row.
			return list == null || list.Count <= 0 ? null : list[0].Gesamt;
		}

		private string GetPrimaerfaelleGesamtFromMiddleGrid()
		{
			//main.BasicMiddleDataBindingList[2]) Row3; PrimaryCasesTotal		
			var list = this._view.BasicData.BasicMiddleDataBindingList;
			// Needs at least three rows. With a count of 2 or fewer it returns null rather than
			// indexing past the end.
			return list == null || list.Count <= 2 ? null : list[2].PrimaryCasesTotal;
		}

		/// <summary>
		/// Temporarily shows column headers captioned with their band captions, so BestFitColumns
		/// measures the band text as well as the cells. BeginUpdate and EndUpdate keep this
		/// temporary state from being painted, and the columns keep the band captions afterwards.
		/// </summary>
		private void BestFitBands(BandedGridView view) //BestFitBands[reserve plan]
		{
			view.BeginUpdate();

			// 1) Show column headers **only** for measurement
			view.OptionsView.ShowColumnHeaders = true;

			// 2) Give each column a temporary caption = its band’s caption
			foreach (BandedGridColumn bgc in view.Columns)
			{
				bgc.Caption = bgc.OwnerBand.Caption;
			}

			// 3) Let DevExpress do a true best fit on all content
			//    (this will fit each column just wide enough for its header=band caption + all cell contents)
			view.BestFitColumns();

			// 4) Hide headers again
			view.OptionsView.ShowColumnHeaders = false;

			view.EndUpdate();
		}

		private void SimpleButton1_Click(object sender, EventArgs e)
		{
			// Selects the certification option and reuses the radio handler, which disables the
			// custom controls and resets the filters.
			this.rbCertPeriodFilter.Checked = true;
			this.rbCustomFilter.Checked = false;

			this.RbFilter_Click(sender, e);
		}

		private void On_FilterValueChanged(object sender, EventArgs e)
		{
			this.ApplyFilters();
		}

		private void RbFilter_Click(object sender, EventArgs e)
		{
			// The date fields and the checkbox are editable only in custom-filter mode.
			this.dateEditBis.Enabled = this.dateEditVon.Enabled = this.cbOnlyDocumentationDone.Enabled = this.rbCustomFilter.Checked;

			// Switching to the custom filter keeps the current values; recalculation then happens
			// only when one of them changes.
			if (this.rbCertPeriodFilter.Checked)
			{
				this.ResetFilters();
			}
		}

		private void dateEditVon_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter recalculates immediately with whatever date the editor currently holds.
			if (e.KeyChar == (char)Keys.Enter)
			{
				this.ApplyFilters();
			}
		}

		private void dateEditBis_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				this.ApplyFilters();
			}
		}

		private void btn_PatWithNewRezidiv_Click(object sender, EventArgs e)
		{
			this.ShowPatientList(this._view.BasicData.PatientsWithNewRezidiv);
		}

		private void btn_CenterCases_Click(object sender, EventArgs e)
		{
			this.ShowPatientList(this._view.BasicData.CenterCases);
		}

		private void btn_Save_Click(object sender, EventArgs e)
		{
			// When the text yields no number, nothing is saved and no message appears.
			if (!this.SaveToLocalDB(out int? valueToSave))
				return;

			var msg = $"Anzahl ({valueToSave}) wurde gespeichert !";

			MessageBox.Show(this, msg, "Speicherung erfolgreich abgeschlossen.", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void textEdit_OPEingriffe_Leave(object sender, EventArgs e)
		{
			// Leaving the field saves without feedback; the result flag is ignored.
			this.SaveToLocalDB(out _);
		}

		private bool SaveToLocalDB(out int? valueToSave)
		{
			// Trimmed so surrounding spaces do not prevent a value from being read.
			valueToSave = Util.ToNullableInt(this.textEdit_OPEingriffe.Text.Trim());

			if (!valueToSave.HasValue)
				return false;

			this._storageService.SaveNumberSurgicalProcedures(valueToSave);

			return true;
		}
	}
}
