using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust._Shared.UserControls.PatientList;

namespace OncoBox2.Features.Brust._Shared.UserControls;

/// <summary>
/// The pieces every Brust screen is built from: a filter bar, a read-only grid with named columns,
/// and the patient list that a double-click on a count opens.
/// </summary>
public static class BrustScreen
{
	public static FlowLayoutPanel CreateFilterBar()
	{
		return new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(6), WrapContents = true };
	}

	public static DateEdit AddDate(FlowLayoutPanel bar, string caption, EventHandler changed)
	{
		AddLabel(bar, caption);
		var edit = new DateEdit { Width = 110 };
		edit.ValueChanged += changed;
		bar.Controls.Add(edit);
		return edit;
	}

	public static CheckEdit AddCheck(FlowLayoutPanel bar, string caption, EventHandler changed)
	{
		var edit = new CheckEdit { Text = caption, AutoSize = true, Margin = new Padding(8, 6, 3, 3) };
		edit.CheckedChanged += changed;
		bar.Controls.Add(edit);
		return edit;
	}

	public static SimpleButton AddButton(FlowLayoutPanel bar, string caption, EventHandler click)
	{
		var button = new SimpleButton { Text = caption, AutoSize = true };
		button.Click += click;
		bar.Controls.Add(button);
		return button;
	}

	public static LabelControl AddLabel(FlowLayoutPanel bar, string caption)
	{
		var label = new LabelControl { Text = caption, AutoSize = true, Margin = new Padding(8, 8, 3, 3) };
		bar.Controls.Add(label);
		return label;
	}

	/// <summary>
	/// A read-only grid filling its parent; its columns come from AddColumn, not from the rows.
	/// </summary>
	public static CustomGridControl CreateGrid(out GridView view)
	{
		var grid = new CustomGridControl { Dock = DockStyle.Fill };
		((ISupportInitialize)grid).BeginInit();
		view = (GridView)grid.MainView;
		view.OptionsBehavior.AutoPopulateColumns = false;
		view.OptionsBehavior.Editable = false;
		view.OptionsView.ShowGroupPanel = false;
		view.OptionsView.ShowIndicator = false;
		view.OptionsView.RowAutoHeight = true;
		view.OptionsCustomization.AllowGroup = false;
		view.Appearance.FocusedRow.BackColor = FormHelper.SelectionColor;
		view.Appearance.FocusedRow.Options.UseBackColor = true;
		((ISupportInitialize)grid).EndInit();
		FormHelper.AddCopyFunctionalityToGrid(view);
		return grid;
	}

	public static GridColumn AddColumn(GridView view, string fieldName, string caption, int width = 0)
	{
		var column = new GridColumn { FieldName = fieldName, Caption = caption, Visible = true };
		if (width > 0) column.Width = width;
		column.AppearanceHeader.Options.UseTextOptions = true;
		column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
		view.Columns.Add(column);
		return column;
	}

	/// <summary>
	/// A left double-click on a data cell opens the patient list with the cases casesAt gives for
	/// that row and column; a cell without cases opens nothing.
	/// </summary>
	public static void OpenPatientListOnDoubleClick(GridView view, Func<int, GridColumn, PatientListOptions?> casesAt)
	{
		view.DoubleClick += (sender, e) =>
		{
			if (e is not DXMouseEventArgs me || me.Button != MouseButtons.Left) return;
			var hit = view.CalcHitInfo(me.Location);
			if (!hit.InRowCell || hit.Column == null) return;
			var options = casesAt(hit.RowHandle, hit.Column);
			if (options == null || options.Cases.Count == 0) return;
			ShowPatientList(view.GridControl.FindForm(), options);
		};
	}

	public static void ShowPatientList(Form? owner, PatientListOptions options)
	{
		var action = new FlyoutAction { Caption = "Trefferliste", Description = "Trefferliste" };
		action.Commands.Add(new FlyoutCommand { Text = "OK", Result = DialogResult.OK });
		var properties = new FlyoutProperties { Style = FlyoutStyle.Popup };
		// The list is disposed once the popup is closed.
		using var content = new UcPatientList(options);
		FlyoutDialog.Show(owner, content, action, properties);
	}
}
