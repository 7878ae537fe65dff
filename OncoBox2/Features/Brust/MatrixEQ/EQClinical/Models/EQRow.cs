/*
 * Holds one row of the clinical EQ follow-up matrix. Most figures are kept as preformatted strings
 * for display. MatrixData keeps the underlying case lists under string keys, and EQCorridor
 * attaches a corridor object from the EQ evaluators.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators;

namespace OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models;

public class EQRow
{
    /// <summary>
    /// Starts as an empty dictionary, so callers can add case lists by key without a null check;
    /// EQCorridor has no initialiser and stays null until set.
    /// </summary>
    public Dictionary<string, List<CaseOverview>> MatrixData { get; set; } = new();
    public EQCorridor EQCorridor { get; set; }

    public string FollowUpStichtagsbetrachtung { get; set; }
    public string FalldatumIn { get; set; }
    public string Gesamt { get; set; }
    public string PrimaerfaelleGesamt { get; set; }
    public string UICC_I { get; set; }
    public string UICC_II { get; set; }
    public string UICC_III { get; set; }
    public string UICC_IV { get; set; }
    public string NichtZuzuordnen { get; set; }

    public string NichtPrimaerfaelleGesamt { get; set; }

    public string GrundgesamtheitFollowUp { get; set; }
    public string FollowUpKlinischesRegisterPassiv { get; set; }
    public string FollowUpKlinischesRegisterAktiv { get; set; }
    public string FollowUpZentrumOderUnbekannt { get; set; }
    public string KeineRueckmeldung { get; set; }

    /// <summary>
    /// FollowUpQuote is the only numeric figure. Its display form lives in FollowUpQuoteProzent,
    /// and nothing here keeps the two in step, so whoever sets one must set the other.
    /// </summary>
    public decimal FollowUpQuote { get; set; }
    public string FollowUpQuoteProzent { get; set; }

    public string FaelleGesamtMitFollowUp { get; set; }

    public string DavonPostthTumorfrei { get; set; }
    public string DavonPostthNichtTumorfrei { get; set; }

    public string MitProgression { get; set; }

    public string MindestensEinEreignisXAA { get; set; }

    public string Lokalrezidiv { get; set; }
    public string Lymphknotenrezidiv { get; set; }
    public string NeueFernmetastasen { get; set; }
    public string Zweittumor { get; set; }

    public string VerstorbenMitEreignis { get; set; }
    public string VerstorbenOhneEreignis { get; set; }
}
