using System.ComponentModel;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust._Shared.UserControls.PatientList;
using OncoBox2.Features.Brust.Indicators.Models;

namespace OncoBox2.Features.Brust.Indicators.UI;

/// <summary>
/// One indicator: its counts and descriptions, the cases behind them, the typed numerator where
/// the indicator takes one, the KN11 study rows, and the explanation and planned actions. The
/// indicator is in edit mode while shown; Save commits, Cancel restores it.
/// </summary>
public class UcIndicatorView : XtraUserControl
{
	private readonly IndicatorModel _model;
	private readonly KeyIndicatorBase _indicator;
	private readonly Language _currentLanguage;
	private BindingList<StudyKN11Model>? _studiesKN11;

	private LabelControl lblTitle = null!;
	private TableLayoutPanel tableValues = null!;
	private TextEdit tbNumerator = null!;
	private TextEdit tbDenominator = null!;
	private LabelControl lblQuote = null!;
	private LabelControl lblDataQuality = null!;
	private CustomGridControl gridControlStudyList = null!;
	private GridView gridViewStudyList = null!;
	private MemoEdit memoCause = null!;
	private MemoEdit memoPlan = null!;

	public UcIndicatorView(IndicatorModel model)
	{
		_model = model;
		_indicator = model.Indicator;
		_currentLanguage = LanguageHelper.GetCurrentLanguage();
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);

		_model.UpdateValues();
		_model.BeginEdit();

		lblTitle.Text = $"KN {_model.Key}: {_model.Definition}";
		AddValueRow("Zähler:", _indicator.Translated(_indicator.NumeratorDescription, _currentLanguage), tbNumerator, _indicator.HasCustomNumerator ? null : _indicator.GetNumeratorCases());
		if (_indicator.HasDenominator)
		{
			// An indicator with a custom denominator takes it typed in, like its numerator.
			Control denominator = _indicator.HasCustomDenominator ? tbDenominator : new LabelControl { Text = _model.Denominator };
			AddValueRow("Nenner:", _indicator.Translated(_indicator.DenominatorDescription, _currentLanguage), denominator, _indicator.HasCustomDenominator ? null : _indicator.GetDenominatorCases());
		}
		tbDenominator.Text = _indicator.Denominator?.ToString() ?? "";
		AddValueRow("Quote:", "", lblQuote, null);
		AddValueRow("Sollvorgabe:", _model.TargetDescription, null, null);
		AddValueRow("Plausibilität:", _model.PlausabilityDescription, null, null);
		AddValueRow("Datenqualität:", "", lblDataQuality, null);

		// KN11 counts the study patients typed into its study rows; other indicators with a custom
		// numerator take it typed in directly.
		tbNumerator.ReadOnly = !_indicator.HasCustomNumerator || _indicator is Kn11_PatientsEnrolledInAStudy;
		tbNumerator.Text = _model.Numerator;
		if (_indicator is Kn11_PatientsEnrolledInAStudy kn11)
		{
			// The binding list wraps the indicator's own list, so grid edits write into its rows.
			_studiesKN11 = new BindingList<StudyKN11Model>(kn11.Studies) { AllowNew = false, AllowRemove = false };
			gridControlStudyList.DataSource = _studiesKN11;
			gridViewStudyList.CellValueChanged += (_, _) => UpdateKn11Numerator(kn11);
		}
		else
		{
			gridControlStudyList.Visible = false;
		}

		memoCause.Text = _model.Explanation;
		memoPlan.Text = _model.PlannedActions;
		UpdateLabels();
	}

	private void UpdateKn11Numerator(Kn11_PatientsEnrolledInAStudy kn11)
	{
		kn11.UpdateStudies(kn11.Studies);
		_model.UpdateValues();
		tbNumerator.Text = _model.Numerator;
		UpdateLabels();
	}

	private void UpdateLabels()
	{
		lblQuote.Text = _model.PercentAchieved;
		lblDataQuality.Text = _model.DataQuality;
		lblDataQuality.BackColor = _model.DataQualityColor;
	}

	/// <summary>
	/// One row: caption, description, the value control and, where cases stand behind the value,
	/// a button that lists them.
	/// </summary>
	private void AddValueRow(string caption, string description, Control? value, List<CaseOverview>? cases)
	{
		var row = tableValues.RowCount++;
		tableValues.RowStyles.Add(new RowStyle(SizeType.AutoSize));
		tableValues.Controls.Add(new LabelControl { Text = caption, AutoSize = true, Font = new Font(Font, FontStyle.Bold) }, 0, row);
		tableValues.Controls.Add(new LabelControl { Text = description, AutoSize = true, MaximumSize = new Size(620, 0) }, 1, row);
		if (value != null) tableValues.Controls.Add(value, 2, row);
		if (cases != null)
		{
			var button = new SimpleButton { Text = "Fälle (" + cases.Count + ")", Enabled = cases.Count > 0, AutoSize = true };
			button.Click += (_, _) => BrustScreen.ShowPatientList(FindForm(), new PatientListOptions { Cases = cases, ShowCaseID = true, ShowCaseCategory = true });
			tableValues.Controls.Add(button, 3, row);
		}
	}

	/// <summary>
	/// Writes what was typed into the indicator and commits the edit.
	/// </summary>
	public void Save()
	{
		if (gridViewStudyList.IsEditing) gridViewStudyList.CloseEditor();
		_indicator.Explanation = memoCause.Text.Trim();
		_indicator.PlannedActions = memoPlan.Text.Trim();
		if (!tbNumerator.ReadOnly)
		{
			// Text that is no whole number clears the numerator.
			_indicator.SetNumerator(int.TryParse(tbNumerator.Text.Trim(), out var numerator) ? numerator : null);
		}
		if (_indicator.HasCustomDenominator)
		{
			_indicator.SetDenominator(int.TryParse(tbDenominator.Text.Trim(), out var denominator) ? denominator : null);
		}
		_model.EndEdit();
	}

	public void Cancel()
	{
		_model.CancelEdit();
	}

	/// <summary>
	/// Shows the indicator in a flyout; "Speichern" commits it and stores every indicator of the
	/// file for the centre, anything else restores it. Returns whether it was saved.
	/// </summary>
	public static bool ShowFlyout(Form? owner, IndicatorModel model)
	{
		var action = new FlyoutAction { Caption = "Kennzahl " + model.Key };
		action.Commands.Add(new FlyoutCommand { Text = "Speichern", Result = DialogResult.OK });
		action.Commands.Add(new FlyoutCommand { Text = "Abbrechen", Result = DialogResult.Cancel });
		using var content = new UcIndicatorView(model);
		if (FlyoutDialog.Show(owner, content, action, new FlyoutProperties { Style = FlyoutStyle.Popup }) != DialogResult.OK)
		{
			content.Cancel();
			return false;
		}

		content.Save();
		var app = MainApp.Instance;
		app.StorageService.SaveIndicatorData(app.DataService.GetAllIndicators().ToArray());
		return true;
	}

	/// <summary>
	/// A left double-click on an indicator row opens it in the flyout; the grid then shows what
	/// was saved.
	/// </summary>
	public static void OpenOnDoubleClick(GridView view)
	{
		view.DoubleClick += (sender, e) =>
		{
			if (e is not DevExpress.Utils.DXMouseEventArgs me || me.Button != MouseButtons.Left) return;
			var hit = view.CalcHitInfo(me.Location);
			if (!hit.InRowCell || view.GetRow(hit.RowHandle) is not IndicatorModel model) return;
			ShowFlyout(view.GridControl.FindForm(), model);
			view.RefreshData();
		};
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		lblTitle = new LabelControl { Dock = DockStyle.Top, AutoSize = false, Height = 32, Padding = new Padding(6), Font = new Font(Font.FontFamily, 11f, FontStyle.Bold) };
		tableValues = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 4, Padding = new Padding(6) };
		tbNumerator = new TextEdit { Name = "tbNumerator", Width = 80 };
		tbDenominator = new TextEdit { Name = "tbDenominator", Width = 80 };
		lblQuote = new LabelControl();
		lblDataQuality = new LabelControl { AutoSize = true, Padding = new Padding(4) };

		gridControlStudyList = BrustScreen.CreateGrid(out gridViewStudyList);
		gridViewStudyList.OptionsBehavior.Editable = true;
		gridViewStudyList.OptionsView.ColumnAutoWidth = true;
		BrustScreen.AddColumn(gridViewStudyList, nameof(StudyKN11Model.Index), "Nr.").OptionsColumn.AllowEdit = false;
		BrustScreen.AddColumn(gridViewStudyList, nameof(StudyKN11Model.PartnerName), "Partner", 200);
		BrustScreen.AddColumn(gridViewStudyList, nameof(StudyKN11Model.NameOfStudy), "Name der Studie", 200);
		BrustScreen.AddColumn(gridViewStudyList, nameof(StudyKN11Model.PatientsEnrolledAtOwnCenter), "Pat. im eigenen Zentrum eingebracht", 130);
		BrustScreen.AddColumn(gridViewStudyList, nameof(StudyKN11Model.PatientsEnrolledAfterReferral), "Pat. nach Zuweisung eingebracht", 130);
		BrustScreen.AddColumn(gridViewStudyList, nameof(StudyKN11Model.PatientsEnrolledAtOtherCenter), "Pat. in einem anderen Zentrum eingebracht", 130);

		memoCause = new MemoEdit { Name = "memoCause", Dock = DockStyle.Fill };
		memoPlan = new MemoEdit { Name = "memoPlan", Dock = DockStyle.Fill };
		var memos = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 150, ColumnCount = 2, RowCount = 2 };
		memos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
		memos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
		memos.RowStyles.Add(new RowStyle(SizeType.AutoSize));
		memos.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
		memos.Controls.Add(new LabelControl { Text = "Begründung" }, 0, 0);
		memos.Controls.Add(new LabelControl { Text = "Geplante Maßnahmen" }, 1, 0);
		memos.Controls.Add(memoCause, 0, 1);
		memos.Controls.Add(memoPlan, 1, 1);

		Controls.Add(gridControlStudyList);
		Controls.Add(memos);
		Controls.Add(tableValues);
		Controls.Add(lblTitle);
		Name = "UcIndicatorView";
		Size = new Size(1100, 700);
		ResumeLayout(false);
		PerformLayout();
	}
}
