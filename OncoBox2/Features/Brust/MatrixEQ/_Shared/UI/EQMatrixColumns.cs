/*
 * Adds EQ matrix columns to a grid view with German captions, centred cells, no sorting and a tall
 * header row. Captions maps each EQRow field name to its header text. Add takes either every key
 * of Captions or only the field names passed, in the order given.
 */
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features.Brust._Shared.UserControls;

namespace OncoBox2.Features.Brust.MatrixEQ._Shared.UI;

/// <summary>
/// The columns of the EQ matrices: EQPerformance and EQClinical rows name their counts alike.
/// </summary>
public static class EQMatrixColumns
{
	/// <summary>
	/// Keys are field names; passing a name that is not a key makes the lookup in Add throw
	/// KeyNotFoundException.
	/// </summary>
	private static readonly Dictionary<string, string> Captions = new()
	{
		["FollowUpStichtagsbetrachtung"] = "Follow-Up Stichtagsbetrachtung",
		["FalldatumIn"] = "Falldatum in",
		["Gesamt"] = "Gesamt",
		["PrimaerfaelleGesamt"] = "Primärfälle gesamt",
		["UICC_I"] = "UICC I",
		["UICC_II"] = "UICC II",
		["UICC_III"] = "UICC III",
		["UICC_IV"] = "UICC IV",
		["NichtZuzuordnen"] = "nicht zuzuordnen",
		["NichtPrimaerfaelleGesamt"] = "Nicht-Primärfälle gesamt",
		["GrundgesamtheitFollowUp"] = "Grundgesamtheit Follow-Up",
		["FollowUpKlinischesRegisterPassiv"] = "Follow-Up klin. Register passiv",
		["FollowUpKlinischesRegisterAktiv"] = "Follow-Up klin. Register aktiv",
		["FollowUpZentrumOderUnbekannt"] = "Follow-Up Zentrum oder unbekannt",
		["KeineRueckmeldung"] = "keine Rückmeldung",
		["FollowUpQuoteProzent"] = "Follow-Up-Quote",
		["FaelleGesamtMitFollowUp"] = "Fälle gesamt mit Follow-Up",
		["DavonPostthTumorfrei"] = "davon postth. tumorfrei",
		["DavonPostthNichtTumorfrei"] = "davon postth. nicht tumorfrei",
		["MitProgression"] = "mit Progression",
		["MindestensEinEreignisXAA"] = "mind. ein Ereignis",
		["Lokalrezidiv"] = "Lokalrezidiv",
		["Lymphknotenrezidiv"] = "Lymphknotenrezidiv",
		["NeueFernmetastasen"] = "neue Fernmetastasen",
		["Zweittumor"] = "Zweittumor",
		["VerstorbenMitEreignis"] = "verstorben mit Ereignis",
		["VerstorbenOhneEreignis"] = "verstorben ohne Ereignis",
	};

	/// <summary>All matrix columns in order, or only those named.</summary>
	public static void Add(GridView view, params string[] fieldNames)
	{
		// Calling with no names adds every column.
		foreach (var fieldName in fieldNames.Length > 0 ? fieldNames : Captions.Keys.ToArray())
		{
			var column = BrustScreen.AddColumn(view, fieldName, Captions[fieldName]);
			// Without UseTextOptions the grid ignores the centring set on the next line.
			column.AppearanceCell.Options.UseTextOptions = true;
			column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		}
		view.OptionsView.ColumnAutoWidth = true;
		// Sorting is off so rows keep the order in which the service built them.
		view.OptionsCustomization.AllowSort = false;
		// A tall header row gives room for the long captions.
		view.ColumnPanelRowHeight = 80;
	}
}
