/*
 * Shows a read-only grid of cases, one row per case, sorted by case ID. The OncoBox-ID column is
 * always present, and the option flags add further columns. The constructor builds the columns
 * before binding the list, and it best-fits columns only when the category columns are shown. The
 * case date column shows a formatted string but sorts by a custom comparison on the underlying
 * date.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Features.Prostata._Shared.Services.Util;

namespace OncoBox2.Features.Prostata._Shared.UserControls.PatientList;

public class PatientListOptions
{
	public bool ShowCaseID { get; set; }
	public bool ShowCaseCategory { get; set; }
	public bool ShowReasonNotRelevant { get; set; }

	public List<CaseOverview> Cases { get; set; } = [];
}

public partial class UcPatientList : DevExpress.XtraEditors.XtraUserControl
{
	public UcPatientList(PatientListOptions options)
	{
		InitializeComponent();

		FormHelper.DisableLayoutsCustomization(this);
		gridView1.OptionsView.ColumnAutoWidth = true;

		InitGrid(options);

		_data = new BindingList<CaseOverview>(options.Cases.OrderBy(c => c.Id).ToList());
		gridControl1.DataSource = _data;

		if (options.ShowCaseCategory)
		{
			gridView1.OptionsView.BestFitMode = GridBestFitMode.Full;
			gridView1.BestFitColumns();
		}

		FormHelper.AddCopyFunctionalityToGrid(gridView1, false);
		FormHelper.AddSearchFunctionalityToGrid(gridView1);

		gridView1.CustomColumnSort += GridView1_CustomColumnSort;
	}

	private readonly BindingList<CaseOverview> _data;

	/// <summary>
	/// Columns are appended in the order they are added. When both category and reason columns are
	/// shown, the later Width of 1000 wins.
	/// </summary>
	private void InitGrid(PatientListOptions options)
	{
		gridColumn1.FieldName = "PatientId";

		if (options.ShowCaseID)
		{
			AddColumn("Id", "Fall-ID");
		}

		if (options.ShowCaseCategory)
		{
			AddColumn("BirthYear", "Geburtsjahr");
			AddColumn("Gender", "Geschlecht");
			AddColumn("CenterCasePrimaryCase", "Zentrumsfall/Primärfall");
			// Custom sort mode sends sorting of this column to GridView1_CustomColumnSort, because
			// the text order of a formatted date need not match date order.
			AddColumn("CaseDateFormattedStr", "Falldatum", columnSortMode: ColumnSortMode.Custom);
			AddColumn("CaseCategoryName", "Fallkategorie");
			Width = 800;
		}

		if (options.ShowReasonNotRelevant)
		{
			AddColumn("ReasonNotRelevant", "Begründung ohne Relevanz");
			Width = 1000;
		}
	}

	private void GridView1_CustomColumnSort(object? sender, CustomColumnSortEventArgs e)
	{
		if (e.Column.FieldName == "CaseDateFormattedStr")
		{
			// IF NOT SET e.Handled TO TRUE VALUES ARE CHANGED IN BINDING LIST
			e.Handled = true;

			// The list-source indices point into _data, the bound list, so they pick the rows
			// being compared.
			DateTime? dateLeft = _data[e.ListSourceRowIndex1].CaseDate;
			DateTime? dateRight = _data[e.ListSourceRowIndex2].CaseDate;

			// Both comparisons are false when either date is null, so a missing date counts as
			// equal to any other date.
			if (dateLeft < dateRight)
				e.Result = -1;
			else if (dateLeft > dateRight)
				e.Result = 1;
			else
				e.Result = 0;
		}
	}

	private void AddColumn(string fieldName, string caption, ColumnSortMode columnSortMode = ColumnSortMode.Default)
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
}
