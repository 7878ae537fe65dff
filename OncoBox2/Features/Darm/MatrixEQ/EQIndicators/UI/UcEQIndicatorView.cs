using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features.Darm.Indicators.UI;

namespace OncoBox2.Features.Darm.MatrixEQ.EQIndicators.UI
{
	/// <summary>
	/// Editor of one EQ indicator row: the EQ rows are indicator rows (EQIndicatorModel is an
	/// IndicatorModel), so the Kennzahlen editor serves them as it is.
	/// </summary>
	public class UcEQIndicatorView : UcIndicatorView
	{
		public UcEQIndicatorView(GridView grid, int rowHandle) : base(grid, rowHandle)
		{
		}
	}
}
