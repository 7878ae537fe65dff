using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge.Overview.UI;

namespace OncoBox2.Features.Lunge._Shared.UserControls;

/// <summary>
/// The pieces the Lunge screens are built from: a filter bar over a read-only grid, and the patient
/// list a double-click on a count opens.
/// </summary>
public static class LungeScreen
{
	public static FlowLayoutPanel CreateFilterBar(Control parent)
	{
		var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(6), WrapContents = true };
		parent.Controls.Add(bar);
		return bar;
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

	public static TextEdit AddNumber(FlowLayoutPanel bar, string caption, EventHandler changed)
	{
		AddLabel(bar, caption);
		var edit = new TextEdit { Width = 50 };
		edit.TextChanged += changed;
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
	/// A read-only grid filling the rest of its parent; its columns come from AddColumn, not from the
	/// rows.
	/// </summary>
	public static CustomGridControl CreateGrid(Control parent, out GridView view, DockStyle dock = DockStyle.Fill)
	{
		var grid = new CustomGridControl { Dock = dock };
		((ISupportInitialize)grid).BeginInit();
		view = (GridView)grid.MainView;
		view.OptionsBehavior.AutoPopulateColumns = false;
		view.OptionsBehavior.Editable = false;
		view.OptionsView.ShowGroupPanel = false;
		view.OptionsView.ShowIndicator = false;
		view.OptionsView.RowAutoHeight = true;
		view.OptionsView.AllowHtmlDrawHeaders = true;
		view.OptionsCustomization.AllowGroup = false;
		view.Appearance.FocusedRow.BackColor = FormHelper.SelectionColor;
		view.Appearance.FocusedRow.Options.UseBackColor = true;
		((ISupportInitialize)grid).EndInit();
		FormHelper.AddCopyFunctionalityToGrid(view);
		parent.Controls.Add(grid);
		grid.BringToFront();
		return grid;
	}

	/// <summary>
	/// A column of the grid; html: its texts carry markup (bold, line breaks, font size) to draw.
	/// </summary>
	public static GridColumn AddColumn(GridView view, string fieldName, string caption, int width = 0, bool html = false)
	{
		var column = new GridColumn { FieldName = fieldName, Caption = caption, Visible = true, VisibleIndex = view.Columns.Count };
		if (html) column.ColumnEdit = new RepositoryItemTextEdit { AllowHtmlDraw = DefaultBoolean.True };
		if (width > 0) column.Width = width;
		column.AppearanceHeader.Options.UseTextOptions = true;
		column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
		view.Columns.Add(column);
		return column;
	}

	public static readonly (string Property, string Caption) From = ("FromDate", "Falldatum von");
	public static readonly (string Property, string Caption) To = ("ToDate", "bis");
	public static readonly (string Property, string Caption) OnlyDocumentationDone = ("OnlyDocumentationDone", "Nur abgeschlossene Dokumentation");

	/// <summary>
	/// The filters of the result-quality screens (the same members on each screen's FilterSettings).
	/// </summary>
	public static readonly (string Property, string Caption)[] EQFilterFields =
	[
		From, To, ("UsePrimaryCase", "Primärfälle"), ("UseNonPrimaryCase", "Nicht-Primärfälle"),
		("UseUICC_I", "UICC I"), ("UseUICC_II", "UICC II"), ("UseUICC_III", "UICC III"), ("UseUICC_IV", "UICC IV"), ("UseUICC_Other", "UICC nicht zuzuordnen"),
		("UsePreExistingCancerYes", "Krebsvorerkrankung ja"), ("UsePreExistingCancerNo", "Krebsvorerkrankung nein"),
		("AgeFrom", "Alter von"), ("AgeTo", "bis"), OnlyDocumentationDone,
	];

	/// <summary>
	/// One control per named filter property (a date, check or number box as the property's type
	/// asks); a user change writes the property and calls changed. The returned action shows the
	/// filter's current values without calling changed.
	/// </summary>
	public static Action BindFilter(FlowLayoutPanel bar, object filter, (string Property, string Caption)[] fields, Action changed)
	{
		var loading = false;
		var loaders = new List<Action>();
		foreach (var (name, caption) in fields)
		{
			var property = filter.GetType().GetProperty(name)!;
			void Write(object value)
			{
				if (loading) return;
				property.SetValue(filter, value);
				changed();
			}

			if (property.PropertyType == typeof(DateTime))
			{
				DateEdit edit = null!;
				edit = AddDate(bar, caption, (_, _) => Write(edit.DateTime));
				loaders.Add(() => edit.DateTime = (DateTime)property.GetValue(filter)!);
			}
			else if (property.PropertyType == typeof(bool))
			{
				CheckEdit edit = null!;
				edit = AddCheck(bar, caption, (_, _) => Write(edit.Checked));
				loaders.Add(() => edit.Checked = (bool)property.GetValue(filter)!);
			}
			else
			{
				TextEdit edit = null!;
				edit = AddNumber(bar, caption, (_, _) =>
				{
					if (int.TryParse(edit.Text, out var number)) Write(number);
				});
				loaders.Add(() => edit.Text = property.GetValue(filter)!.ToString());
			}
		}

		return () =>
		{
			loading = true;
			loaders.ForEach(load => load());
			loading = false;
		};
	}

	/// <summary>
	/// The columns of the result-quality matrix (the same members on each EQ row); the rows' MatrixData
	/// hold the cases behind a count under the column's field name.
	/// </summary>
	public static void AddEQMatrixColumns(GridView view)
	{
		(string, string)[] columns =
		[
			("FollowUpStichtagsbetrachtung", "Follow-up-Stichtag"), ("FalldatumIn", "Falldatum in"), ("RelevanteNachsorgejahr", "Relevantes Nachsorgejahr"),
			("Gesamt", "Gesamt"), ("PrimaerfaelleGesamt", "Primärfälle gesamt"), ("UICC_I", "UICC I"), ("UICC_II", "UICC II"), ("UICC_III", "UICC III"),
			("UICC_IV", "UICC IV"), ("NichtZuzuordnen", "Nicht zuzuordnen"), ("NichtPrimaerfaelleGesamt", "Nicht-Primärfälle gesamt"),
			("GrundgesamtheitFollowUp", "Grundgesamtheit Follow-up"), ("FollowUpKlinischesRegisterPassiv", "Klin. Register passiv"),
			("FollowUpKlinischesRegisterAktiv", "Klin. Register aktiv"), ("FollowUpZentrumOderUnbekannt", "Zentrum oder unbekannt"),
			("KeineRueckmeldung", "Keine Rückmeldung"), ("FollowUpQuoteProzent", "Follow-up-Quote"), ("FaelleGesamtMitFollowUp", "Fälle mit Follow-up"),
			("DavonPostthTumorfrei", "davon postth. tumorfrei"), ("DavonPostthNichtTumorfrei", "davon postth. nicht tumorfrei"),
			("MitProgression", "mit Progression"), ("MindestensEinEreignisXAA", "mind. ein Ereignis"), ("Lokalrezidiv", "Lokalrezidiv"),
			("Lymphknotenrezidiv", "Lymphknotenrezidiv"), ("NeueFernmetastasen", "Neue Fernmetastasen"), ("Zweittumor", "Zweittumor"),
			("VerstorbenMitEreignis", "Verstorben mit Ereignis"), ("VerstorbenOhneEreignis", "Verstorben ohne Ereignis"),
		];
		foreach (var (field, caption) in columns)
		{
			AddColumn(view, field, caption, 90);
		}
		// The narrow columns wrap their captions over up to three lines.
		view.ColumnPanelRowHeight = 60;
		view.OptionsView.ColumnAutoWidth = false;
	}


	/// <summary>
	/// The columns of an indicator grid (IndicatorModel and EQIndicatorModel rows).
	/// </summary>
	public static void AddIndicatorColumns(GridView view)
	{
		AddColumn(view, "Key", "KN", 40);
		AddColumn(view, "Definition", "Kennzahl", 260);
		AddColumn(view, "Numerator", "Zähler", 60);
		AddColumn(view, "Denominator", "Nenner", 60);
		AddColumn(view, "PercentAchieved", "Quote", 60);
		AddColumn(view, "TargetDescription", "Sollvorgabe", 140);
		AddColumn(view, "DataQuality", "Datenqualität", 100);
		AddColumn(view, "Explanation", "Begründung / Ursache", 180);
		AddColumn(view, "PlannedActions", "Eingeleitete / geplante Aktionen", 180);
	}
	/// <summary>
	/// A left double-click on a data cell opens the patient list with the cases casesAt gives for
	/// that row and column; a cell without cases opens nothing.
	/// </summary>
	public static void OpenPatientListOnDoubleClick(GridView view, Func<int, GridColumn, List<CaseOverview>?> casesAt)
	{
		view.DoubleClick += (sender, e) =>
		{
			if (e is not DXMouseEventArgs me || me.Button != MouseButtons.Left) return;
			var hit = view.CalcHitInfo(me.Location);
			if (!hit.InRowCell || hit.Column == null) return;
			var cases = casesAt(hit.RowHandle, hit.Column);
			if (cases == null || cases.Count == 0) return;
			ShowPatientList(view.GridControl.FindForm(), cases);
		};
	}

	public static void ShowPatientList(Form? owner, List<CaseOverview> cases)
	{
		var action = new FlyoutAction { Caption = "Trefferliste", Description = "Trefferliste" };
		action.Commands.Add(new FlyoutCommand { Text = "OK", Result = DialogResult.OK });
		var properties = new FlyoutProperties { Style = FlyoutStyle.Popup };
		// The list is disposed once the popup is closed.
		using var content = new UcPatientList(cases, true, true, cases.Any(c => c.IsNotRelevant));
		FlyoutDialog.Show(owner, content, action, properties);
	}
}
