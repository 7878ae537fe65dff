/*
 * Shows the EQ result-quality indicators on one tab page per scope, each with its own
 * UcEQIndicatorGridView. The scope lists are fetched once at construction. UpdateData passes the
 * view model to the EQ indicator service and gives each grid its scope's list. A save request from
 * any grid stores the indicators of all scopes together, then refreshes.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using OncoBox2.Features.Darm._Shared.Services.EQIndicators;
using OncoBox2.Features.Darm._Shared.UserControls;
using OncoBox2.Features.Darm.MatrixEQ.EQIndicators.Models;

namespace OncoBox2.Features.Darm.MatrixEQ.EQIndicators.UI
{
	/// <summary>
	/// EQ Kennzahlen: the result-quality indicators of the filtered cases per scope (Kolon, Rektum,
	/// Gesamt). An edit saved in the indicator editor goes to the centre's storage.
	/// </summary>
	public class FrmEQIndicators : XtraForm
	{
		/// <summary>
		/// This array alone decides which scopes get a grid and in which tab order. UpdateData and
		/// SaveIndicators walk the same array, so every scope they look up in _grids has a grid.
		/// </summary>
		private static readonly EQIndicatorScope[] Scopes = [EQIndicatorScope.Kolon, EQIndicatorScope.Rektum, EQIndicatorScope.Gesamt];

		private readonly ViewModel _view;
		private readonly int _indicatorYear;

		private UcFilterPanel filterPanel = null!;
		private XtraTabControl tabControl = null!;
		private readonly Dictionary<EQIndicatorScope, UcEQIndicatorGridView> _grids = new();

		public FrmEQIndicators()
		{
			_indicatorYear = MainApp.Instance.DataService.IndicatorYear;
			var service = MainApp.Instance.EQIndicatorService;
			// Each scope's list is fetched once here, and later updates and saves work on these
			// same lists.
			_view = new ViewModel(_indicatorYear)
			{
				IndicatorsKolon = new(service.GetEQIndicators(EQIndicatorScope.Kolon)),
				IndicatorsRektum = new(service.GetEQIndicators(EQIndicatorScope.Rektum)),
				IndicatorsGesamt = new(service.GetEQIndicators(EQIndicatorScope.Gesamt)),
			};
			// Builds the grids from Scopes before the first UpdateData indexes _grids.
			InitializeComponent();
			filterPanel.FilterApplied += (_, _) => UpdateData();
			UpdateData();
		}

		private void UpdateData()
		{
			MainApp.Instance.EQIndicatorService.UpdateViewModel(_view);
			foreach (var scope in Scopes)
				_grids[scope].SetIndicators(_view.GetIndicators(scope));
			filterPanel.SetCounts(_view.TotalCases, _view.MatchingCases, _view.MatchingPatients);
		}

		private void SaveIndicators()
		{
			// Collects the Indicator of every row across Kolon, Rektum and Gesamt, whichever tab
			// raised the request. It then reloads so that every grid shows the stored state.
			MainApp.Instance.StorageService.SaveIndicatorData(Scopes.SelectMany(s => _view.GetIndicators(s)).Select(m => m.Indicator).ToArray());
			UpdateData();
		}

		private void InitializeComponent()
		{
			filterPanel = new UcFilterPanel(_view.Filter, _indicatorYear);
			tabControl = new XtraTabControl { Dock = DockStyle.Fill };
			foreach (var scope in Scopes)
			{
				var grid = new UcEQIndicatorGridView { Dock = DockStyle.Fill };
				grid.IndicatorsSaveRequested += (_, _) => SaveIndicators();
				_grids.Add(scope, grid);
				var page = new XtraTabPage(scope.ToString());
				page.Controls.Add(grid);
				tabControl.TabPages.Add(page);
			}
			Controls.Add(tabControl);
			Controls.Add(filterPanel);
			ClientSize = new Size(1400, 800);
			Text = "EQ Kennzahlen";
		}
	}
}
