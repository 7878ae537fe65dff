/*
 * Shows one filter panel and three tabbed basic-data controls that share a single FilterSettings
 * instance. Applying the filter passes that same instance to all three controls and then refreshes
 * the panel's counts.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using OncoBox2.Core;
using OncoBox2.Features.Darm._Shared.UserControls;
using OncoBox2.Features.Darm.BasicData.Models;

namespace OncoBox2.Features.Darm.BasicData.UI
{
	/// <summary>
	/// Basisdaten: one filter for the three pages Kolon, Rektum and Kolon + Rektum, each the
	/// basic data control of its site.
	/// </summary>
	public class FrmBasicData : XtraForm
	{
		private readonly FilterSettings _filter;
		private readonly int _indicatorYear;

		private UcFilterPanel filterPanel = null!;
		private XtraTabControl tabControl = null!;
		private UcBasicDataKolon ucBasicDataKolon = null!;
		private UcBasicDataRektum ucBasicDataRektum = null!;
		private UcBasicDataKolonAndRektum ucBasicDataKolonAndRektum = null!;

		public FrmBasicData()
		{
			_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
			// The filter must exist before InitializeComponent runs, because the filter panel is
			// built with it there.
			_filter = new FilterSettings(_indicatorYear);
			InitializeComponent();
			filterPanel.FilterApplied += (_, _) => UpdateData();
			// The first load runs only after InitializeComponent has created every control, and
			// the handler above covers each later apply.
			UpdateData();
		}

		private void UpdateData()
		{
			ucBasicDataKolon.UpdateData(_filter);
			ucBasicDataRektum.UpdateData(_filter);
			ucBasicDataKolonAndRektum.UpdateData(_filter);
			// The counts shown always come from the Kolon control, whichever tab is visible.
			filterPanel.SetCounts(ucBasicDataKolon.TotalCases, ucBasicDataKolon.MatchingCases, ucBasicDataKolon.MatchingPatients);
		}

		private void InitializeComponent()
		{
			var app = MainApp.Instance;
			var language = LanguageHelper.GetCurrentLanguage();
			filterPanel = new UcFilterPanel(_filter, _indicatorYear);
			ucBasicDataKolon = new UcBasicDataKolon(app.BasicDataService, app.StorageService, _indicatorYear, language) { Dock = DockStyle.Fill };
			ucBasicDataRektum = new UcBasicDataRektum(app.BasicDataService, app.StorageService, _indicatorYear, language) { Dock = DockStyle.Fill };
			ucBasicDataKolonAndRektum = new UcBasicDataKolonAndRektum(app.BasicDataService, app.StorageService, _indicatorYear, language) { Dock = DockStyle.Fill };
			tabControl = new XtraTabControl { Dock = DockStyle.Fill };
			var pageKolon = new XtraTabPage("Kolon");
			pageKolon.Controls.Add(ucBasicDataKolon);
			var pageRektum = new XtraTabPage("Rektum");
			pageRektum.Controls.Add(ucBasicDataRektum);
			var pageKolonAndRektum = new XtraTabPage("Kolon + Rektum");
			pageKolonAndRektum.Controls.Add(ucBasicDataKolonAndRektum);
			tabControl.TabPages.AddRange([pageKolon, pageRektum, pageKolonAndRektum]);
			Controls.Add(tabControl);
			Controls.Add(filterPanel);
			ClientSize = new Size(1400, 800);
			Text = "Basisdaten";
		}
	}
}
