/*
 * Shows the EQ follow-up (performance) matrix of the filtered cases on the Kolon, Rektum and
 * Gesamt pages. Each page is a UcEQPerformanceView. On construction and after every "Anwenden",
 * the EQ performance service updates the view model. Its three matrices then go to the matching
 * page, and the panel shows the counts.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using OncoBox2.Core;
using OncoBox2.Features.Darm._Shared.UserControls;
using OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models;

namespace OncoBox2.Features.Darm.MatrixEQ.EQPerformance.UI
{
	/// <summary>
	/// EQ Performance: the follow-up matrix of the filtered cases on three pages, Kolon, Rektum
	/// and Gesamt.
	/// </summary>
	public class FrmEQPerformance : XtraForm
	{
		private readonly ViewModel _view;
		private readonly int _indicatorYear;

		private UcFilterPanel filterPanel = null!;
		private XtraTabControl tabControl = null!;
		private UcEQPerformanceView ucKolon = null!;
		private UcEQPerformanceView ucRektum = null!;
		private UcEQPerformanceView ucGesamt = null!;

		public FrmEQPerformance()
		{
			_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
			_view = new ViewModel(_indicatorYear);
			InitializeComponent();
			filterPanel.FilterApplied += (_, _) => UpdateData();
			UpdateData();
		}

		private void UpdateData()
		{
			// The page matrices and counts are read after this call, so they reflect the filter
			// just applied.
			MainApp.Instance.EQPerformanceService.UpdateViewModel(_view);
			ucKolon.UpdateData(_view.MatrixDataKolon);
			ucRektum.UpdateData(_view.MatrixDataRektum);
			ucGesamt.UpdateData(_view.MatrixDataGesamt);
			filterPanel.SetCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		}

		/// <summary>
		/// The language and indicator year are given to each page view once, when the view is
		/// created.
		/// </summary>
		private void InitializeComponent()
		{
			var language = LanguageHelper.GetCurrentLanguage();
			filterPanel = new UcFilterPanel(_view.Filter, _indicatorYear);
			ucKolon = new UcEQPerformanceView(_indicatorYear, language) { Dock = DockStyle.Fill };
			ucRektum = new UcEQPerformanceView(_indicatorYear, language) { Dock = DockStyle.Fill };
			ucGesamt = new UcEQPerformanceView(_indicatorYear, language) { Dock = DockStyle.Fill };
			tabControl = new XtraTabControl { Dock = DockStyle.Fill };
			var pageKolon = new XtraTabPage("Kolon");
			pageKolon.Controls.Add(ucKolon);
			var pageRektum = new XtraTabPage("Rektum");
			pageRektum.Controls.Add(ucRektum);
			var pageGesamt = new XtraTabPage("Gesamt");
			pageGesamt.Controls.Add(ucGesamt);
			tabControl.TabPages.AddRange([pageKolon, pageRektum, pageGesamt]);
			Controls.Add(tabControl);
			Controls.Add(filterPanel);
			ClientSize = new Size(1400, 800);
			Text = "EQ Performance";
		}
	}
}
