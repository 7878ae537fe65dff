/*
 * Holds one row of a report as a plain data object with no logic: the figures are strings,
 * FollowUpQuote is a decimal beside its string form, and MatrixData groups CaseOverview lists
 * under string keys.
 */
using System.Collections.Generic;
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models;

public class EQRow
{
    /// <summary>
    /// Every string property starts as string.Empty, so an unfilled row reads as blank text rather
    /// than null.
    /// </summary>
    public string FollowUpStichtagsbetrachtung { get; set; } = string.Empty;
    public string RelevanteNachsorgejahr { get; set; } = string.Empty;
    public string FalldatumIn { get; set; } = string.Empty;
    public string Gesamt { get; set; } = string.Empty;
    public string PrimaerfaelleGesamt { get; set; } = string.Empty;
    public string UICC_I { get; set; } = string.Empty;
    public string UICC_II { get; set; } = string.Empty;
    public string UICC_III { get; set; } = string.Empty;
    public string UICC_IV { get; set; } = string.Empty;
    public string NichtZuzuordnen { get; set; } = string.Empty;
    public string NichtPrimaerfaelleGesamt { get; set; } = string.Empty;
    public string GrundgesamtheitFollowUp { get; set; } = string.Empty;
    public string FollowUpKlinischesRegisterPassiv { get; set; } = string.Empty;
    public string FollowUpKlinischesRegisterAktiv { get; set; } = string.Empty;
    public string FollowUpZentrumOderUnbekannt { get; set; } = string.Empty;
    public string KeineRueckmeldung { get; set; } = string.Empty;
    public string FollowUpQuoteProzent { get; set; } = string.Empty;
    /// <summary>
    /// Nothing here keeps this in step with FollowUpQuoteProzent, so code that changes one must set
    /// the other as well; left unset it is 0, the same as a real zero.
    /// </summary>
    public decimal FollowUpQuote { get; set; }
    public string FaelleGesamtMitFollowUp { get; set; } = string.Empty;
    public string DavonPostthTumorfrei { get; set; } = string.Empty;
    public string DavonPostthNichtTumorfrei { get; set; } = string.Empty;
    public string MitProgression { get; set; } = string.Empty;
    public string MindestensEinEreignisXAA { get; set; } = string.Empty;
    public string Lokalrezidiv { get; set; } = string.Empty;
    public string Lymphknotenrezidiv { get; set; } = string.Empty;
    public string NeueFernmetastasen { get; set; } = string.Empty;
    public string Zweittumor { get; set; } = string.Empty;
    public string VerstorbenMitEreignis { get; set; } = string.Empty;
    public string VerstorbenOhneEreignis { get; set; } = string.Empty;
    
    /// <summary>
    /// Starts as an empty dictionary, never null; assigning an existing key through the indexer
    /// replaces its list, while Add with that key throws.
    /// </summary>
    public Dictionary<string, List<CaseOverview>> MatrixData { get; set; } = new();
}
