/*
 * Shows a list of cases in a read-only grid with one fixed OncoBox-ID column from the designer.
 * Further columns are added from the options before the cases are bound. After binding, the grid
 * is best-fitted when those extra columns exist, and it gets copy, search and a custom sort. The
 * custom sort compares real dates for the formatted date column by looking rows up in the bound
 * list.
 */
using System.ComponentModel;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators;

namespace OncoBox2.Features.Brust._Shared.UserControls.PatientList
{
	/// <summary>
	/// Read-only grid of the cases behind a count (shown in a flyout by the Brust screens).
	/// </summary>
	public class UcPatientList : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// The bound rows; the sort handler indexes this list with the grid's list-source row
		/// indices, so it must stay the grid's data source.
		/// </summary>
		private readonly BindingList<CaseOverview> _data;

		private IContainer components = null!;
		private CustomGridControl gridControl1 = null!;
		private CustomGridView gridView1 = null!;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1 = null!;

		public UcPatientList(PatientListOptions options)
		{
			InitializeComponent();
			FormHelper.DisableLayoutsCustomization(this);

			gridView1.OptionsView.ColumnAutoWidth = true;
			InitGrid(options);

			// Rows start ordered by case Id; the custom date sort reads this list by list index.
			_data = new BindingList<CaseOverview>(options.Cases.OrderBy(c => c.Id).ToList());
			gridControl1.DataSource = _data;

			// Best-fit runs only when the wider column set was added, and after binding, so it can
			// size the columns to their contents.
			if (options.ShowCaseCategory || options.ShowCaseEQCategoryClinical)
			{
				gridView1.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
				gridView1.BestFitColumns();
			}

			FormHelper.AddCopyFunctionalityToGrid(gridView1);
			FormHelper.AddSearchFunctionalityToGrid(gridView1);
			gridView1.CustomColumnSort += GridView1_CustomColumnSort;
		}

		/// <summary>
		/// Brust cases carry neither a non-clinical EQ category nor a reason for not being relevant,
		/// so ShowCaseEQCategory and ShowReasonNotRelevant add no column.
		/// </summary>
		private void InitGrid(PatientListOptions options)
		{
			// The designer column has no field name; it is bound to the patient identifier here.
			gridColumn1.FieldName = nameof(CaseOverview.PatientId);

			if (options.ShowCaseID)
			{
				AddDynamicGridColumn(nameof(CaseOverview.Id), "Fall-ID");
			}

			if (options.ShowCaseCategory || options.ShowCaseEQCategoryClinical)
			{
				AddDynamicGridColumn(nameof(CaseOverview.BirthYear), "Geburtsjahr");
				AddDynamicGridColumn(nameof(CaseOverview.Gender), "Geschlecht");
				// Sorted by the underlying CaseDate, since the formatted text does not follow date order.
				AddDynamicGridColumn(nameof(CaseOverview.CaseDateFormattedStr), "Falldatum", DevExpress.XtraGrid.ColumnSortMode.Custom);

				if (options.ShowCaseCategory)
				{
					AddDynamicGridColumn(nameof(CaseOverview.CaseCategory), "Fallkategorie");
				}

				if (options.ShowCaseEQCategoryClinical)
				{
					// A blank or whitespace corridor name gives the plain header; a name such as
					// "A" gives "EQ-Kategorie Klinisch (A)".
					var clinicalHeaderText = !string.IsNullOrWhiteSpace(options.EQCorridor.Name)
						? "EQ-Kategorie Klinisch (" + options.EQCorridor.Name + ")"
						: "EQ-Kategorie Klinisch";
					AddDynamicGridColumn(GetCaseEQCategoryClinicalPropertyNameForCorridor(options.EQCorridor), clinicalHeaderText);
				}

				// Without these columns the control keeps its designer width of 320.
				Width = 800;
			}
		}

		private void GridView1_CustomColumnSort(object? sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
		{
			// Other columns leave Handled false and keep the grid's default sort.
			if (e.Column.FieldName == nameof(CaseOverview.CaseDateFormattedStr))
			{
				e.Handled = true;
				var value1 = _data[e.ListSourceRowIndex1].CaseDate;
				var value2 = _data[e.ListSourceRowIndex2].CaseDate;
				// Comparisons with a null date are false both ways, so a case without a date
				// compares equal (0) to any other case.
				e.Result = value1 < value2 ? -1 : value1 > value2 ? 1 : 0;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components is only created in InitializeComponent and is released only on an
			// explicit dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			gridControl1 = new CustomGridControl();
			gridView1 = new CustomGridView();
			gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			((ISupportInitialize)gridControl1).BeginInit();
			((ISupportInitialize)gridView1).BeginInit();
			SuspendLayout();
			// 
			// gridControl1
			// 
			gridControl1.Dock = DockStyle.Fill;
			gridControl1.Location = new Point(0, 0);
			gridControl1.MainView = gridView1;
			gridControl1.Name = "gridControl1";
			gridControl1.Size = new Size(320, 360);
			gridControl1.TabIndex = 0;
			gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
			// 
			// gridView1
			// 
			gridView1.Appearance.OddRow.BackColor = Color.FromArgb(237, 247, 250);
			gridView1.Appearance.OddRow.Options.UseBackColor = true;
			gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1 });
			gridView1.GridControl = gridControl1;
			gridView1.Name = "gridView1";
			gridView1.OptionsBehavior.Editable = false;
			gridView1.OptionsBehavior.ReadOnly = true;
			gridView1.OptionsCustomization.AllowFilter = false;
			gridView1.OptionsCustomization.AllowGroup = false;
			gridView1.OptionsView.EnableAppearanceOddRow = true;
			gridView1.OptionsView.ShowGroupPanel = false;
			gridView1.OptionsView.ShowIndicator = false;
			// 
			// gridColumn1
			// 
			gridColumn1.AppearanceCell.Options.UseTextOptions = true;
			gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn1.Caption = "OncoBox-ID";
			gridColumn1.Name = "gridColumn1";
			gridColumn1.Visible = true;
			gridColumn1.VisibleIndex = 0;
			// 
			// UcPatientList
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(gridControl1);
			Name = "UcPatientList";
			Size = new Size(320, 360);
			((ISupportInitialize)gridControl1).EndInit();
			((ISupportInitialize)gridView1).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Each column is appended visible after the existing ones; passing ColumnSortMode.Custom
		/// sends its sorting to GridView1_CustomColumnSort.
		/// </summary>
		private void AddDynamicGridColumn(string fieldName, string caption, DevExpress.XtraGrid.ColumnSortMode columnSortMode = DevExpress.XtraGrid.ColumnSortMode.Default)
		{
			var gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn.FieldName = fieldName;
			gridColumn.Caption = caption;
			gridColumn.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn.AppearanceCell.Options.UseTextOptions = true;
			gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn.Visible = true;
			gridColumn.SortMode = columnSortMode;
			gridView1.Columns.Add(gridColumn);
		}

		/// <summary>
		/// Maps the corridor length in years to the matching category property; any other length
		/// yields an empty field name, so the column shows no data.
		/// </summary>
		internal static string GetCaseEQCategoryClinicalPropertyNameForCorridor(EQCorridor corridor)
		{
			// For example, a corridor of 3 years binds the column to
			// CaseEQClinicalCategoryAfter3Years.
			return corridor.Years switch
			{
				1 => nameof(CaseOverview.CaseEQClinicalCategoryAfter1Year),
				3 => nameof(CaseOverview.CaseEQClinicalCategoryAfter3Years),
				5 => nameof(CaseOverview.CaseEQClinicalCategoryAfter5Years),
				_ => "",
			};
		}
	}
}
