/*
 * Shows one case in a flyout: three read-only vertical grids across the top 70 percent and a
 * follow-up grid spanning the bottom 30 percent. All three vertical grids bind to the same
 * one-item list holding the case, and every caption comes from a dictionary chosen once by the
 * current language. The follow-up grid gets its columns, its six fixed rows and its cell colours
 * after the layout is built. ShowFlyout wraps the control in a popup flyout and disposes it when
 * the method returns.
 */
using System.ComponentModel;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using OncoBox2.Core;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.UserControls;
using OncoBox2.Features.Lunge.CaseProfile.Models;

namespace OncoBox2.Features.Lunge.CaseProfile.UI;

/// <summary>
/// The profile of one case: master data, diagnosis, therapy and documentation quality in read-only
/// vertical grids bound to the case, and the follow-up table coloured by CaseProfileMetadata.
/// </summary>
public class UcCaseProfile : XtraUserControl
{
	/// <summary>
	/// Holds only the one case, so each vertical grid shows a single record.
	/// </summary>
	private readonly BindingList<CaseData> _data;
	private readonly Dictionary<string, string> _captions;

	/// <summary>
	/// Each entry is a row of a vertical grid: a key starting with "#" is a category heading, the
	/// others are CaseData properties; both are caption keys of CaseProfileMetadata.
	/// </summary>
	private static readonly string[][] Columns =
	[
		["#Stammdaten", "D8_OncoBox_ID", "D9_Fall_ID", "D10_Geburtsjahr", "D11_Geschlecht", "D12_Sterbedatum", "D13_AnzahlFaelle",
		 "#Diagnose", "D15_Zentrumsfall_Primaerfall", "D16_Falldatum_Zaehldatum", "D17_AlterbeiDiagnose", "D18_SynchronePrimaertumore",
		 "D19_Krebsvorerkrankung", "D20_Fallkategorie", "D21_ICD_10_Code", "D22_ICD_11_Code", "D23_Lokalisation"],
		["D25_Praeth_TNM", "D26_Praeth_UICC", "D27_Postop_TNM", "D28_Postop_UICC", "D29_LokalisationFernmetastasen",
		 "D30_Gesamtbeurteilung_Residualstatus", "D31_Gesamtbeurteilung_Tumorstatus",
		 "#Histologie", "D33_AnzahlHistologien", "D34_Tumortyp", "D35_MolekularpathologieCaseProfile",
		 "#TumorkonferenzTherapie", "H8_AnzahlTumorkonferenzen", "H9_AnzahlOperationen", "H10_AnzahlStrahlentherapien", "H11_AnzahlChemotherapien"],
		["H13_Diagnosedatum", "H14_Praeth_Tumorkonferenz", "H15_Postop_Tumorkonferenz", "H16_OP_Datum_OPS_Code", "H17_Strahlentherapie",
		 "H18_Chemotherapie", "H19_ZielgerichteteSubstanzen", "H20_Immun__Antikoerpertherapie", "H23_Nicht_interventionelleTherapien",
		 "#Psychosozial", "H25_Distressscreening", "H26_BeratungSozialdienst", "#Studien", "H28_Studienname_Einschluss",
		 "#BewertungDokumentationsqualitaet", "D48_Verwertbarkeit", "D49_AnzahlDefizite", "D50_AnzahlHinweise", "D51_Falldokumentation"],
	];

	private TableLayoutPanel tableLayout = null!;
	private GridView gridViewFollowUp = null!;

	public UcCaseProfile(CaseData caseData)
	{
		// Must be set before InitializeComponent, because CreateVGrid calls Caption.
		_captions = LanguageHelper.GetCurrentLanguage() == Language.German ? CaseProfileMetadata.Captions_DE : CaseProfileMetadata.Captions_EN;
		// Must be filled before InitializeComponent, because CreateVGrid binds every grid to this
		// list.
		_data = [caseData];
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		FormHelper.SetFlyoutSize(this, 1200, 860);
		// Runs after InitializeComponent, which assigns gridViewFollowUp.
		InitFollowUpGrid(caseData);
	}

	/// <summary>
	/// A missing key does not throw; for example "Foo" shows as "Foo not in dictionary", so a gap
	/// in the dictionary is visible on screen.
	/// </summary>
	private string Caption(string key) => _captions.TryGetValue(key, out var caption) ? caption : key + " not in dictionary";

	/// <summary>
	/// With three key lists there are three columns of 33.3 percent each; the follow-up grid is
	/// taken out of Controls and put into the lower row across all columns.
	/// </summary>
	private void InitializeComponent()
	{
		SuspendLayout();
		tableLayout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = Columns.Length, RowCount = 2 };
		tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 70));
		tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 30));
		for (var i = 0; i < Columns.Length; i++)
		{
			tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / Columns.Length));
			tableLayout.Controls.Add(CreateVGrid(Columns[i]), i, 0);
		}

		var followUp = LungeScreen.CreateGrid(this, out gridViewFollowUp);
		Controls.Remove(followUp);
		tableLayout.Controls.Add(followUp, 0, 1);
		tableLayout.SetColumnSpan(followUp, Columns.Length);
		Controls.Add(tableLayout);
		Name = "UcCaseProfile";
		Size = new Size(1200, 860);
		ResumeLayout(false);
	}

	/// <summary>
	/// A key such as "#Diagnose" becomes a category heading captioned by Caption("Diagnose"), bold
	/// and two points larger. Any other key becomes a row bound by field name, so it must match a
	/// CaseData property name.
	/// </summary>
	private VGridControl CreateVGrid(string[] keys)
	{
		var vGrid = new VGridControl { Dock = DockStyle.Fill };
		foreach (var key in keys)
		{
			if (key.StartsWith("#"))
			{
				var category = new CategoryRow(Caption(key.Substring(1)));
				category.AppearanceHeader.Font = new Font(category.AppearanceHeader.Font.FontFamily, category.AppearanceHeader.Font.Size + 2, FontStyle.Bold);
				vGrid.Rows.Add(category);
				continue;
			}

			var row = new EditorRow(key);
			row.Properties.Caption = Caption(key);
			// Long values such as TNM or OPS lists wrap within the row.
			row.Properties.RowEdit = new RepositoryItemMemoEdit { WordWrap = true, ReadOnly = true };
			vGrid.Rows.Add(row);
		}

		vGrid.DataSource = _data;
		vGrid.OptionsBehavior.Editable = false;
		vGrid.LayoutStyle = LayoutViewStyle.SingleRecordView;
		return vGrid;
	}

	/// <summary>
	/// The rows stay in this order because the colour handler depends on it: handle 0 is the date
	/// row and handle 5 is the death row.
	/// </summary>
	private void InitFollowUpGrid(CaseData c)
	{
		LungeScreen.AddColumn(gridViewFollowUp, nameof(FUPGridRecord.RowTitle), Caption("Empty"));
		LungeScreen.AddColumn(gridViewFollowUp, nameof(FUPGridRecord.Pre), Caption("Praetherapeutisch"));
		LungeScreen.AddColumn(gridViewFollowUp, nameof(FUPGridRecord.Post), Caption("Posttherapeutisch"));
		LungeScreen.AddColumn(gridViewFollowUp, nameof(FUPGridRecord.LastFUP), Caption("LetztesFollowUp"));
		LungeScreen.AddColumn(gridViewFollowUp, nameof(FUPGridRecord.Ereignis), Caption("Ereignis"));
		gridViewFollowUp.OptionsView.ColumnAutoWidth = true;
		gridViewFollowUp.GridControl.DataSource = new BindingList<FUPGridRecord>(
		[
			new(Caption("Datum"), c.D38_Praeth_Datum, c.E38_DatumPostth_Status, c.G38_DatumletztesFollow_Up, c.H38_EreignisDatum),
			new(Caption("PrimaertumorLokalrezidiv"), c.D40_Primaertumor_Lokalrezidiv, c.E40_Lokal_postth, c.G40_Lokal_letztesFU, c.H40_Lokalrezidiv),
			new(Caption("Lymphknoten"), c.D41_Reg_Lymphknoten, c.E41_Lymphknoten_postth, c.G41_Lymphknoten_letztesFU, c.H41_Lymphknotenrezidiv),
			new(Caption("Fernmetastasen"), c.D42_Fernmetastasen, c.E42_Fernmetastasen_postth, c.G42_Fernmetastasen_letztesFU, c.H42_NeueFernmetastase_Fernmetastasenrezidiv),
			new(Caption("Zweittumor"), c.D43_Praeth_Zweittumor, c.E43_Zweittumor_postth, c.G43_Zweittumor_letztesFU, c.H43_Zweittumor),
			new(Caption("Tod"), c.D44_Praeth_Tod, c.E44_Postth_Tod, c.G44_LetztesFUTod, c.H44_LetztesFUTod),
		]);
		gridViewFollowUp.RowCellStyle += (_, e) =>
		{
			var value = e.CellValue?.ToString();
			// Null values, the title column and the date row keep their default appearance.
			if (value == null || e.Column.FieldName == nameof(FUPGridRecord.RowTitle) || e.RowHandle == 0) return;
			if (e.Column.FieldName != nameof(FUPGridRecord.Ereignis))
			{
				// The cell text is looked up in ColorsFollowUp, and text that is not found shows
				// WhiteSmoke.
				e.Appearance.BackColor = CaseProfileMetadata.ColorsFollowUp.TryGetValue(value, out var color) ? color : Color.WhiteSmoke;
				return;
			}

			// An event other than "---" shows orange, in the death row dark gray.
			e.Appearance.BackColor = value == "---" ? CaseProfileMetadata.ColorGreen : e.RowHandle == 5 ? CaseProfileMetadata.ColorDarkGray : CaseProfileMetadata.ColorOrange;
		};
	}

	/// <summary>
	/// One row of the follow-up table: the pre-, post-therapy, last follow-up and event values of one topic.
	/// </summary>
	public record FUPGridRecord(string RowTitle, string Pre, string Post, string LastFUP, string Ereignis);

	public static void ShowFlyout(Form parentForm, CaseData caseData)
	{
		// A null case shows nothing.
		if (caseData == null)
		{
			return;
		}

		var german = LanguageHelper.GetCurrentLanguage() == Language.German;
		var action = new FlyoutAction { Caption = german ? "Fall-Profil" : "Case profile", Description = german ? "Fall-Profil" : "Case profile" };
		action.Commands.Add(new FlyoutCommand { Text = german ? "Zurück" : "Back", Result = DialogResult.OK });
		// The control is disposed only when the method leaves, after FlyoutDialog.Show has
		// returned.
		using var profile = new UcCaseProfile(caseData);
		FlyoutDialog.Show(parentForm, profile, action, new FlyoutProperties { Style = FlyoutStyle.Popup });
	}
}
