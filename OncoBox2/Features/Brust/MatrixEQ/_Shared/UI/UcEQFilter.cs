/*
 * Keeps an IEQFilterSettings and a row of editors in step. Bind stores the settings and the
 * indicator year, then resets: the year's defaults are loaded into the editors and the filter is
 * applied once. After that, every editor change copies all editor values back into the settings
 * and raises FilterChanged, so a listener always reads a complete filter. The two age boxes apply
 * only when they lose focus. The owning screen writes its counts back through ShowCounts.
 */
using DevExpress.XtraEditors;
using OncoBox2.Features.Brust._Shared.UserControls;
using OncoBox2.Features.Brust.MatrixEQ._Shared.Models;

namespace OncoBox2.Features.Brust.MatrixEQ._Shared.UI;

/// <summary>
/// The filter bar of the EQ screens: period, case kinds, UICC stages, previous cancer, age and
/// documentation state. Every change is written to the filter and raises FilterChanged.
/// </summary>
public class UcEQFilter : XtraUserControl
{
	/// <summary>
	/// Null until Bind; ApplyFilters does nothing before then.
	/// </summary>
	private IEQFilterSettings _filter = null!;
	private int _indicatorYear;
	/// <summary>
	/// True while ResetFilters fills the editors. The change events those writes fire then neither
	/// copy half-updated editor state into the settings nor raise FilterChanged once per editor.
	/// </summary>
	private bool _filterReset;

	private FlowLayoutPanel filterBar = null!;
	private DateEdit dateEditVon = null!;
	private DateEdit dateEditBis = null!;
	private CheckEdit cbPrimaryCases = null!;
	private CheckEdit cbNonPrimaryCases = null!;
	private CheckEdit cbUICC_I = null!;
	private CheckEdit cbUICC_II = null!;
	private CheckEdit cbUICC_III = null!;
	private CheckEdit cbUICC_IV = null!;
	private CheckEdit cbUICC_Other = null!;
	private CheckEdit cbPreExistingCancerYes = null!;
	private CheckEdit cbPreExistingCancerNo = null!;
	private TextEdit tbAgeFrom = null!;
	private TextEdit tbAgeTo = null!;
	private CheckEdit cbOnlyDocumentationDone = null!;
	private LabelControl lblCounts = null!;

	public event EventHandler? FilterChanged;

	public UcEQFilter()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Edits this filter from now on; it is reset to the indicator year and applied once.
	/// </summary>
	public void Bind(IEQFilterSettings filter, int indicatorYear)
	{
		_filter = filter;
		_indicatorYear = indicatorYear;
		ResetFilters();
	}

	public void ShowCounts(int totalCases, int matchingCases, int matchingPatients)
	{
		lblCounts.Text = $"Fälle in XML: {totalCases}   Treffer Fälle: {matchingCases}   Treffer Patienten: {matchingPatients}";
	}

	private void ResetFilters()
	{
		_filterReset = true;
		// The settings are reset before the editors are filled, because the editors take their
		// values from them.
		_filter.Reset(_indicatorYear);
		dateEditVon.DateTime = _filter.FromDate;
		dateEditBis.DateTime = _filter.ToDate;
		cbPrimaryCases.Checked = _filter.UsePrimaryCase;
		cbNonPrimaryCases.Checked = _filter.UseNonPrimaryCase;
		cbUICC_I.Checked = _filter.UseUICC_I;
		cbUICC_II.Checked = _filter.UseUICC_II;
		cbUICC_III.Checked = _filter.UseUICC_III;
		cbUICC_IV.Checked = _filter.UseUICC_IV;
		cbUICC_Other.Checked = _filter.UseUICC_Other;
		cbPreExistingCancerYes.Checked = _filter.UsePreExistingCancerYes;
		cbPreExistingCancerNo.Checked = _filter.UsePreExistingCancerNo;
		tbAgeFrom.Text = _filter.AgeFrom.ToString();
		tbAgeTo.Text = _filter.AgeTo.ToString();
		cbOnlyDocumentationDone.Checked = _filter.OnlyDocumentationDone;
		_filterReset = false;
		// One apply after the flag is cleared gives a single FilterChanged for the whole reset.
		ApplyFilters();
	}

	private void ApplyFilters()
	{
		if (_filterReset || _filter == null) return;
		_filter.FromDate = dateEditVon.DateTime;
		_filter.ToDate = dateEditBis.DateTime;
		_filter.UsePrimaryCase = cbPrimaryCases.Checked;
		_filter.UseNonPrimaryCase = cbNonPrimaryCases.Checked;
		_filter.UseUICC_I = cbUICC_I.Checked;
		_filter.UseUICC_II = cbUICC_II.Checked;
		_filter.UseUICC_III = cbUICC_III.Checked;
		_filter.UseUICC_IV = cbUICC_IV.Checked;
		_filter.UseUICC_Other = cbUICC_Other.Checked;
		_filter.UsePreExistingCancerYes = cbPreExistingCancerYes.Checked;
		_filter.UsePreExistingCancerNo = cbPreExistingCancerNo.Checked;
		// An age that is no whole number keeps the age bound as it was.
		if (int.TryParse(tbAgeFrom.Text.Trim(), out var ageFrom)) _filter.AgeFrom = ageFrom;
		if (int.TryParse(tbAgeTo.Text.Trim(), out var ageTo)) _filter.AgeTo = ageTo;
		_filter.OnlyDocumentationDone = cbOnlyDocumentationDone.Checked;
		// Raised only after every field has been written.
		FilterChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// All editors share this handler, so any single change rewrites every setting.
	/// </summary>
	private void On_FilterValueChanged(object? sender, EventArgs e) => ApplyFilters();

	private void InitializeComponent()
	{
		SuspendLayout();
		filterBar = BrustScreen.CreateFilterBar();
		dateEditVon = BrustScreen.AddDate(filterBar, "Falldatum von", On_FilterValueChanged);
		dateEditBis = BrustScreen.AddDate(filterBar, "bis", On_FilterValueChanged);
		cbPrimaryCases = BrustScreen.AddCheck(filterBar, "Primärfälle", On_FilterValueChanged);
		cbNonPrimaryCases = BrustScreen.AddCheck(filterBar, "Nicht-Primärfälle", On_FilterValueChanged);
		BrustScreen.AddLabel(filterBar, "UICC:");
		cbUICC_I = BrustScreen.AddCheck(filterBar, "I", On_FilterValueChanged);
		cbUICC_II = BrustScreen.AddCheck(filterBar, "II", On_FilterValueChanged);
		cbUICC_III = BrustScreen.AddCheck(filterBar, "III", On_FilterValueChanged);
		cbUICC_IV = BrustScreen.AddCheck(filterBar, "IV", On_FilterValueChanged);
		cbUICC_Other = BrustScreen.AddCheck(filterBar, "nicht zuzuordnen", On_FilterValueChanged);
		BrustScreen.AddLabel(filterBar, "Krebsvorerkrankung:");
		cbPreExistingCancerYes = BrustScreen.AddCheck(filterBar, "ja", On_FilterValueChanged);
		cbPreExistingCancerNo = BrustScreen.AddCheck(filterBar, "nein", On_FilterValueChanged);
		BrustScreen.AddLabel(filterBar, "Alter von");
		tbAgeFrom = new TextEdit { Width = 40 };
		tbAgeFrom.Leave += On_FilterValueChanged;
		filterBar.Controls.Add(tbAgeFrom);
		BrustScreen.AddLabel(filterBar, "bis");
		tbAgeTo = new TextEdit { Width = 40 };
		tbAgeTo.Leave += On_FilterValueChanged;
		filterBar.Controls.Add(tbAgeTo);
		cbOnlyDocumentationDone = BrustScreen.AddCheck(filterBar, "Nur abgeschlossene Dokumentation", On_FilterValueChanged);
		BrustScreen.AddButton(filterBar, "Zurücksetzen", (_, _) => ResetFilters());
		lblCounts = BrustScreen.AddLabel(filterBar, "");

		Controls.Add(filterBar);
		Dock = DockStyle.Top;
		AutoSize = true;
		Name = "UcEQFilter";
		ResumeLayout(false);
		PerformLayout();
	}
}
