/*
 * Shows the filtered case counts in two grids: by year relative to the audit year, and by tumour
 * manifestation. The year headings count back from the audit year: A, A−1 to A−4, then 5–9 years
 * and more than 9 years before the audit. Both grids share one double-click handler. It finds the
 * cases behind the clicked count and lists them in a popup, which opens a case profile on a
 * double-click.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.UserControls;
using OncoBox2.Features.Darm._Shared.UserControls.PatientList;
using OncoBox2.Features.Darm.Overview.Models;

namespace OncoBox2.Features.Darm.Overview.UI
{
	/// <summary>
	/// Gesamtbetrachtung: the case counts per year (OverviewRows) and per tumour manifestation
	/// (TumorRows). Double-clicking a count lists its cases; double-clicking a case there opens its
	/// case profile.
	/// </summary>
	public class FrmOverview : XtraForm
	{
		private readonly ViewModel _view;
		private readonly int _indicatorYear;

		private UcFilterPanel filterPanel = null!;
		private SplitContainer splitContainer = null!;
		private GridControl gridControlOverview = null!;
		private GridView gridViewOverview = null!;
		private GridControl gridControlTumor = null!;
		private GridView gridViewTumor = null!;

		public FrmOverview()
		{
			_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
			_view = new ViewModel(_indicatorYear);
			InitializeComponent();
			gridViewOverview.DoubleClick += GridView_DoubleClick;
			gridViewTumor.DoubleClick += GridView_DoubleClick;
			filterPanel.FilterApplied += (_, _) => UpdateData();
			UpdateData();
		}

		private void UpdateData()
		{
			// The row lists and counts are read after the service has run on the current filter.
			MainApp.Instance.OverviewService.UpdateViewModel(_view);
			gridControlOverview.DataSource = _view.OverviewRows;
			gridControlTumor.DataSource = _view.TumorRows;
			filterPanel.SetCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		}

		private void GridView_DoubleClick(object? sender, EventArgs e)
		{
			// The sending view is taken from sender, so one handler serves both grids.
			if (e is not DXMouseEventArgs ea || sender is not GridView view || ea.Button != MouseButtons.Left)
				return;
			var hi = view.CalcHitInfo(ea.Location);
			// Hits on headers, empty space or row indicators carry no column and are ignored.
			if (!hi.InRowCell || hi.Column == null)
				return;
			// The clicked column's FieldName is the key into the row's CasesByColumn. For example,
			// clicking a count in the "Gesamt" column looks up the key "Total". Columns without an
			// entry, such as Description, yield null.
			var cases = view.GetRow(hi.RowHandle) switch
			{
				OverviewRow row => row.CasesByColumn.TryGetValue(hi.Column.FieldName, out var list) ? list : null,
				TumorRow row => row.CasesByColumn.TryGetValue(hi.Column.FieldName, out var list) ? list : null,
				_ => null,
			};
			// Empty or missing counts open no popup.
			if (cases == null || cases.Count == 0)
				return;
			ShowPatientList(cases);
		}

		private void ShowPatientList(List<CaseOverview> cases)
		{
			// The popup has a single OK command. The content is disposed when this method returns,
			// after the modal Show has closed.
			var action = new FlyoutAction { Caption = "Trefferliste", Description = "Trefferliste" };
			action.Commands.Add(new FlyoutCommand { Text = "OK", Result = DialogResult.OK });
			using var content = new UcPatientList(new PatientListOptions { Cases = cases, ShowCaseID = true, ShowCaseCategory = true });
			FlyoutDialog.Show(this, content, action, new FlyoutProperties { Style = FlyoutStyle.Popup });
		}

		private void InitializeComponent()
		{
			filterPanel = new UcFilterPanel(_view.Filter, _indicatorYear);
			splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			gridControlOverview = new GridControl { Dock = DockStyle.Fill, Name = "gridControlOverview" };
			gridViewOverview = new GridView(gridControlOverview);
			gridControlOverview.MainView = gridViewOverview;
			gridControlTumor = new GridControl { Dock = DockStyle.Fill, Name = "gridControlTumor" };
			gridViewTumor = new GridView(gridControlTumor);
			gridControlTumor.MainView = gridViewTumor;

			var auditYear = MainApp.Instance.DataService.AuditYear;
			UcFilterPanel.SetColumns(gridViewOverview,
				(nameof(OverviewRow.Description), "Fälle"),
				(nameof(OverviewRow.AuditYear), auditYear.ToString()),
				(nameof(OverviewRow.AuditYearMinus1), (auditYear - 1).ToString()),
				(nameof(OverviewRow.AuditYearMinus2), (auditYear - 2).ToString()),
				(nameof(OverviewRow.AuditYearMinus3), (auditYear - 3).ToString()),
				(nameof(OverviewRow.AuditYearMinus4), (auditYear - 4).ToString()),
				(nameof(OverviewRow.FiveToNineYearsBeforeAudit), "5-9 Jahre vor Audit"),
				(nameof(OverviewRow.MoreThanNineYearsBeforeAudit), "> 9 Jahre vor Audit"),
				(nameof(OverviewRow.UnknownDate), "ohne Datum"),
				(nameof(OverviewRow.Total), "Gesamt"));
			// The row names carry markup (e.g. the smaller "davon ohne Defizit").
			gridViewOverview.Columns[0].ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit { AllowHtmlDraw = DefaultBoolean.True };
			gridViewOverview.Columns[0].Width = 250;
			UcFilterPanel.SetColumns(gridViewTumor,
				(nameof(TumorRow.Description), "Tumormanifestation"),
				(nameof(TumorRow.PrimaryTumor), "Primärtumor"),
				(nameof(TumorRow.LymphNodes), "Lymphknoten"),
				(nameof(TumorRow.Metastasis), "Metastasen"),
				(nameof(TumorRow.Total), "Gesamt"));

			splitContainer.Panel1.Controls.Add(gridControlOverview);
			splitContainer.Panel2.Controls.Add(gridControlTumor);
			Controls.Add(splitContainer);
			Controls.Add(filterPanel);
			ClientSize = new Size(1200, 700);
			splitContainer.SplitterDistance = 380;
			Text = "Gesamtbetrachtung";
		}
	}
}
