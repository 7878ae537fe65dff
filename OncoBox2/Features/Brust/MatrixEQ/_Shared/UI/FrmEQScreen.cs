using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust._Shared.UserControls;

namespace OncoBox2.Features.Brust.MatrixEQ._Shared.UI;

/// <summary>
/// The frame of the three EQ screens: the EQ filter over a grid. Each change of the filter lets
/// the screen recompute its view model and show it (ApplyFilters).
/// </summary>
public abstract class FrmEQScreen : XtraForm
{
	protected UcEQFilter ucEQFilter = null!;
	protected CustomGridControl gridControl1 = null!;
	protected GridView gridView1 = null!;

	protected FrmEQScreen(string text)
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		Text = text;
		ucEQFilter.FilterChanged += (_, _) => ApplyFilters();
	}

	protected static int IndicatorYear => MainApp.Instance.DataService.IndicatorYear;

	protected abstract void ApplyFilters();

	private void InitializeComponent()
	{
		SuspendLayout();
		ucEQFilter = new UcEQFilter();
		gridControl1 = BrustScreen.CreateGrid(out gridView1);

		Controls.Add(gridControl1);
		Controls.Add(ucEQFilter);
		ClientSize = new Size(1200, 700);
		Name = GetType().Name;
		ResumeLayout(false);
		PerformLayout();
	}
}
