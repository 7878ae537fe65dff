/*
 * Shows the clinical EQ matrix of the filtered cases on the Kolon, Rektum and Gesamt tab pages.
 * Each page is its own UcEQClinicalView. On construction and on each "Anwenden", UpdateData lets
 * the EQ clinical service update the shared view model. It then hands each page its matrix and
 * shows the counts.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using OncoBox2.Core;
using OncoBox2.Features.Darm._Shared.UserControls;
using OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models;

namespace OncoBox2.Features.Darm.MatrixEQ.EQClinical.UI
{
	/// <summary>
	/// EQ Klinisch: the clinical outcome matrix of the filtered cases on three pages, Kolon, Rektum
	/// and Gesamt.
	/// </summary>
	public class FrmEQClinical : XtraForm
	{
		private readonly ViewModel _view;
		private readonly int _indicatorYear;

		private UcFilterPanel filterPanel = null!;
		private XtraTabControl tabControl = null!;
		private UcEQClinicalView ucKolon = null!;
		private UcEQClinicalView ucRektum = null!;
		private UcEQClinicalView ucGesamt = null!;

		public FrmEQClinical()
		{
			_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
			_view = new ViewModel(_indicatorYear);
			InitializeComponent();
			filterPanel.FilterApplied += (_, _) => UpdateData();
			UpdateData();
		}

		private void UpdateData()
		{
			// The matrices and counts below are read only after this call has run on the current
			// filter.
			MainApp.Instance.EQClinicalService.UpdateViewModel(_view);
			ucKolon.UpdateData(_view.MatrixClinicalDataKolon);
			ucRektum.UpdateData(_view.MatrixClinicalDataRektum);
			ucGesamt.UpdateData(_view.MatrixClinicalDataGesamt);
			filterPanel.SetCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		}

		/// <summary>
		/// Each page view is built with the language current at this point.
		/// </summary>
		private void InitializeComponent()
		{
			var language = LanguageHelper.GetCurrentLanguage();
			filterPanel = new UcFilterPanel(_view.Filter, _indicatorYear);
			ucKolon = new UcEQClinicalView(_indicatorYear, language) { Dock = DockStyle.Fill };
			ucRektum = new UcEQClinicalView(_indicatorYear, language) { Dock = DockStyle.Fill };
			ucGesamt = new UcEQClinicalView(_indicatorYear, language) { Dock = DockStyle.Fill };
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
			Text = "EQ Klinisch";
		}
	}
}
