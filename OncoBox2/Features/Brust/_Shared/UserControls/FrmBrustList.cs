using System.Collections;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;

namespace OncoBox2.Features.Brust._Shared.UserControls;

/// <summary>
/// The frame of the plain Brust list screens (to-do list, case list): a count over a read-only
/// grid that can be searched (Ctrl+F).
/// </summary>
public abstract class FrmBrustList : XtraForm
{
	private LabelControl lblCount = null!;
	protected CustomGridControl gridControl1 = null!;
	protected GridView gridView1 = null!;

	protected FrmBrustList(string text)
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		Text = text;
	}

	protected void ShowRows(IList rows, string countCaption)
	{
		gridControl1.DataSource = rows;
		lblCount.Text = countCaption + ": " + rows.Count;
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		gridControl1 = BrustScreen.CreateGrid(out gridView1);
		gridView1.OptionsView.ColumnAutoWidth = true;
		FormHelper.AddSearchFunctionalityToGrid(gridView1);
		lblCount = new LabelControl { Dock = DockStyle.Top, Padding = new Padding(6) };

		Controls.Add(gridControl1);
		Controls.Add(lblCount);
		ClientSize = new Size(1200, 700);
		Name = GetType().Name;
		ResumeLayout(false);
		PerformLayout();
	}
}
