/*
 * Holds one row of a follow-up matrix. Every figure is a nullable string, so it can carry
 * preformatted text or stay null. FollowUpQuote is the only numeric value. The cases behind the
 * row are grouped in MatrixData under string keys.
 */
using System.Collections.Generic;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models;

public class EQRow
{
    public string? FollowUpStichtagsbetrachtung { get; set; }
    public string? FalldatumIn { get; set; }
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
    /// FollowUpQuote is kept next to its text form FollowUpQuoteProzent, and nothing in this class
    /// keeps the two in step, so code that sets one must set the other.
    /// </summary>
    public decimal FollowUpQuote { get; set; }
    public string? FollowUpQuoteProzent { get; set; } // in Prozent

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

    /// <summary>
    /// Starts as an empty dictionary, not null, so callers can add or look up keys without a null
    /// check; each key holds a list of CaseOverview entries.
    /// </summary>
    public Dictionary<string, List<CaseOverview>> MatrixData { get; set; } = new();
}
