/*
 * Hosts an editor for one row of an indicator grid. The constructor takes the row's IndicatorModel
 * from the grid and opens edit mode on its indicator. It then builds the controls and copies the
 * indicator's values into them. Edits to the study grid are pushed into the Kn06 indicator at
 * once, and the numerator box is refreshed from it. Save writes back only the editable fields and
 * closes edit mode through the model. Cancel rolls the indicator back through the model.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;
using OncoBox2.Features.Darm._Shared.UserControls;
using OncoBox2.Features.Darm.Indicators.Models;

namespace OncoBox2.Features.Darm.Indicators.UI
{
	/// <summary>
	/// Editor of one indicator row of the caller's grid: the numerator and denominator where the
	/// indicator takes them by hand, the study list of Kn06 (its numerator is the sum of the
	/// enrolments), the explanation and the planned actions. The indicator is in edit mode while
	/// the view is open; Save commits, Cancel rolls back.
	/// </summary>
	public class UcIndicatorView : XtraUserControl
	{
		private readonly IndicatorModel _model;
		private readonly KeyIndicatorBase _indicator;
		private readonly BindingList<StudyKN06Model>? _studies;

		private LabelControl lblTitle = null!;
		private LabelControl lblNumerator = null!;
		private TextEdit tbNumerator = null!;
		private LabelControl lblDenominator = null!;
		private TextEdit tbDenominator = null!;
		private LabelControl lblTarget = null!;
		private GridControl gridControlStudies = null!;
		private GridView gridViewStudies = null!;
		private MemoEdit memoExplanation = null!;
		private MemoEdit memoPlannedActions = null!;

		public int CurrentRow { get; }

		public UcIndicatorView(GridView grid, int rowHandle)
		{
			CurrentRow = rowHandle;
			// The row handle must point at a data row holding an IndicatorModel; the cast does not
			// check for null.
			_model = (IndicatorModel)grid.GetRow(rowHandle)!;
			_indicator = _model.Indicator;
			// Edit mode starts before any value is read, so CancelEdit can later restore the state
			// from this point.
			_model.BeginEdit();
			// Only Kn06 gets a study list; a non-null _studies switches on the study grid, locks
			// the numerator box and makes the control taller.
			if (_indicator is Kn06_StudyParticipationRate kn06)
				_studies = new BindingList<StudyKN06Model>(kn06.Studies);
			// The controls are null until created here, so UpdateUI has to run after this call.
			InitializeComponent();
			UpdateUI();
		}

		private void UpdateUI()
		{
			lblTitle.Text = $"KN {_model.Key}: {_model.Definition}";
			lblNumerator.Text = "Zähler: " + _indicator.Translated(_indicator.NumeratorDescription, Core.LanguageHelper.GetCurrentLanguage());
			lblDenominator.Text = "Nenner: " + _indicator.Translated(_indicator.DenominatorDescription, Core.LanguageHelper.GetCurrentLanguage());
			lblTarget.Text = $"Sollvorgabe: {_model.TargetDescription}   Plausibilität: {_model.PlausabilityDescription}   Quote: {_model.PercentAchieved}   {_model.DataQuality}";
			tbNumerator.Text = _indicator.Numerator?.ToString() ?? "";
			tbDenominator.Text = _indicator.Denominator?.ToString() ?? "";
			// Kn06 derives its numerator from the studies, so its box stays read-only even if the
			// indicator takes a custom numerator.
			tbNumerator.ReadOnly = !_indicator.HasCustomNumerator || _studies != null;
			tbDenominator.ReadOnly = !_indicator.HasCustomDenominator;
			memoExplanation.Text = _indicator.Explanation;
			memoPlannedActions.Text = _indicator.PlannedActions;
		}

		private void GridViewStudies_CellValueChanged(object? sender, EventArgs e)
		{
			((Kn06_StudyParticipationRate)_indicator).UpdateStudies(_studies!.ToList());
			tbNumerator.Text = _indicator.Numerator?.ToString() ?? "";
		}

		/// <summary>
		/// Hand-entered counts must be whole numbers or empty; each text is empty or 30 to 500
		/// characters long.
		/// </summary>
		public bool IsValid()
		{
			// Closing the editor commits the pending cell value into the studies before the checks
			// run.
			if (gridViewStudies.IsEditing)
				gridViewStudies.CloseEditor();
			string? problem = null;
			// && binds tighter than ||, so read-only boxes are not checked; "-3" fails, while " 12
			// " and an empty box pass.
			if (!tbNumerator.ReadOnly && !IsCount(tbNumerator.Text) || !tbDenominator.ReadOnly && !IsCount(tbDenominator.Text))
				problem = "Zähler und Nenner müssen ganze Zahlen sein.";
			else if (IsBadTextLength(memoExplanation.Text) || IsBadTextLength(memoPlannedActions.Text))
				problem = "Der Text \"Begründung / Ursache\" bzw. \"Eingeleitete / geplante Aktionen\" muss zwischen 30 und 500 Zeichen lang sein.";
			if (problem == null)
				return true;
			MessageBox.Show(this, problem, "Bitte die Eingaben überprüfen", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		private static bool IsCount(string text) => string.IsNullOrWhiteSpace(text) || int.TryParse(text.Trim(), out var n) && n >= 0;

		/// <summary>
		/// After trimming, 0 characters pass, 29 fail, 30 to 500 pass, and 501 fail.
		/// </summary>
		private static bool IsBadTextLength(string text) => text.Trim().Length is > 0 and < 30 or > 500;

		/// <summary>
		/// int.Parse throws on text that IsCount rejects, so IsValid has to pass before Save.
		/// </summary>
		private static int? ToCount(string text) => string.IsNullOrWhiteSpace(text) ? null : int.Parse(text.Trim());

		public void Save()
		{
			if (!tbNumerator.ReadOnly)
				_indicator.SetNumerator(ToCount(tbNumerator.Text));
			if (!tbDenominator.ReadOnly)
				_indicator.SetDenominator(ToCount(tbDenominator.Text));
			_indicator.Explanation = memoExplanation.Text.Trim();
			_indicator.PlannedActions = memoPlannedActions.Text.Trim();
			// Commits the edit and refreshes the row's display strings.
			_model.EndEdit();
		}

		public void Cancel()
		{
			_model.CancelEdit();
		}

		private void InitializeComponent()
		{
			var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
			lblTitle = new LabelControl { AutoSize = true, Font = new Font(Font.FontFamily, 11f, FontStyle.Bold) };
			lblNumerator = new LabelControl { AutoSize = true, MaximumSize = new Size(600, 0) };
			tbNumerator = new TextEdit { Name = "tbNumerator", Width = 80 };
			lblDenominator = new LabelControl { AutoSize = true, MaximumSize = new Size(600, 0) };
			tbDenominator = new TextEdit { Name = "tbDenominator", Width = 80 };
			lblTarget = new LabelControl { AutoSize = true };
			memoExplanation = new MemoEdit { Name = "memoExplanation", Dock = DockStyle.Fill, Height = 80 };
			memoPlannedActions = new MemoEdit { Name = "memoPlannedActions", Dock = DockStyle.Fill, Height = 80 };
			gridControlStudies = new GridControl { Name = "gridControlStudies", Dock = DockStyle.Fill, Height = 220 };
			gridViewStudies = new GridView(gridControlStudies);
			gridControlStudies.MainView = gridViewStudies;
			UcFilterPanel.SetColumns(gridViewStudies,
				(nameof(StudyKN06Model.PartnerName), "Kooperationspartner"),
				(nameof(StudyKN06Model.NameOfStudy), "Name der Studie"),
				(nameof(StudyKN06Model.PatientsEnrolledAtOwnCenter), "Eingebracht im eigenen Zentrum"),
				(nameof(StudyKN06Model.PatientsEnrolledAfterReferral), "Eingebracht nach Zuweisung"),
				(nameof(StudyKN06Model.PatientsEnrolledAtOtherCenter), "Eingebracht in anderem Zentrum"));
			gridViewStudies.OptionsBehavior.Editable = true;
			gridViewStudies.CellValueChanged += GridViewStudies_CellValueChanged;
			gridControlStudies.DataSource = _studies;
			gridControlStudies.Visible = _studies != null;

			table.Controls.Add(lblTitle, 0, 0);
			table.SetColumnSpan(lblTitle, 2);
			table.Controls.Add(lblTarget, 0, 1);
			table.SetColumnSpan(lblTarget, 2);
			table.Controls.Add(lblNumerator, 0, 2);
			table.Controls.Add(tbNumerator, 1, 2);
			table.Controls.Add(lblDenominator, 0, 3);
			table.Controls.Add(tbDenominator, 1, 3);
			table.Controls.Add(gridControlStudies, 0, 4);
			table.SetColumnSpan(gridControlStudies, 2);
			table.Controls.Add(new LabelControl { Text = "Begründung / Ursache", AutoSize = true }, 0, 5);
			table.Controls.Add(memoExplanation, 0, 6);
			table.SetColumnSpan(memoExplanation, 2);
			table.Controls.Add(new LabelControl { Text = "Eingeleitete / geplante Aktionen", AutoSize = true }, 0, 7);
			table.Controls.Add(memoPlannedActions, 0, 8);
			table.SetColumnSpan(memoPlannedActions, 2);
			Controls.Add(table);
			Size = new Size(900, _studies != null ? 640 : 420);
		}
	}
}
