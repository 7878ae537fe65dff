using OncoBox2.Features.Lunge._Shared.Models;

namespace OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Models;

/// <summary>
/// One row of the follow-up report table. Every cell is held as text, so counts need parsing before
/// any arithmetic, and null means the cell has no value.
/// </summary>
public class EQRow
{
    /// <summary>
    /// Gets or sets the collection of CaseOverview objects mapped by a string key.
    /// </summary>
    /// <remarks>
    /// 
    /// This property represents a dictionary data structure where the keys are of type string.
    /// It is used to store a collection of CaseOverview objects.
    /// The dictionary is initialized as an empty dictionary.
    /// 
    /// </remarks>
    public Dictionary<string, List<CaseOverview>> MatrixData { get; set; } = new();

    public string? FollowUpStichtagsbetrachtung { get; set; }
    public string? FalldatumIn { get; set; }
    public string RelevanteNachsorgejahr { get; set; } = string.Empty;
    public string? Gesamt { get; set; }
    public string? PrimaerfaelleGesamt { get; set; }
    public string? UICC_I { get; set; }
    public string? UICC_II { get; set; }
    public string? UICC_III { get; set; }
    public string? UICC_IV { get; set; }
    public string? NichtZuzuordnen { get; set; }
    public string? NichtPrimaerfaelleGesamt { get; set; }
    public string? GrundgesamtheitFollowUp { get; set; }
    public string? FollowUpKlinischesRegisterPassiv { get; set; }
    public string? FollowUpKlinischesRegisterAktiv { get; set; }
    public string? FollowUpZentrumOderUnbekannt { get; set; }
    public string? KeineRueckmeldung { get; set; }
    /// <summary>
    /// Stored as text like the other cells, so nothing here keeps it in step with the counts.
    /// </summary>
    public string? FollowUpQuoteProzent { get; set; }
    public decimal FollowUpQuote { get; set; }
    public string? FaelleGesamtMitFollowUp { get; set; }
    public string? DavonPostthTumorfrei { get; set; }
    public string? DavonPostthNichtTumorfrei { get; set; }
    public string? MitProgression { get; set; }
    public string? MindestensEinEreignisXAA { get; set; }
    public string? Lokalrezidiv { get; set; }
    public string? Lymphknotenrezidiv { get; set; }
    public string? NeueFernmetastasen { get; set; }
    public string? Zweittumor { get; set; }
    public string? VerstorbenMitEreignis { get; set; }
    public string? VerstorbenOhneEreignis { get; set; }
}
