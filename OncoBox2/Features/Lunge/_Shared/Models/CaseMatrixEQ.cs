/*
 * Holds one case's identifying keys plus independent boolean flags. Every flag defaults to false,
 * so a new instance counts in no row until an evaluator sets it.
 */
namespace OncoBox2.Features.Lunge._Shared.Models;

/// <summary>
/// The result-quality matrix (EQ 2.0) flags of one case, as MatrixEQEvaluator sets them.
/// </summary>
public class CaseMatrixEQ
{
    /// <summary>
    /// The identifying strings start empty rather than null.
    /// </summary>
    public string PatientId { get; set; } = "";
    public string CaseId { get; set; } = "";
    /// <summary>
    /// Year stays 0 until it is set.
    /// </summary>
    public int Year { get; set; }

    /// <summary>
    /// The UICC flags are separate booleans; nothing here stops more than one from being true.
    /// </summary>
    public bool IsUICC_I { get; set; }
    public bool IsUICC_II { get; set; }
    public bool IsUICC_III { get; set; }
    public bool IsUICC_IV { get; set; }
    public bool IsUICC_Other { get; set; }
    public bool IsPrimaerfaelleGesamt { get; set; }
    public bool IsNichtPrimaerfaelleGesamt { get; set; }
    public bool IsGesamt { get; set; }
    public bool IsGrundgesamtheitFollowUp { get; set; }
    public bool IsFollowUpKlinischesRegisterPassiv { get; set; }
    public bool IsFollowUpKlinischesRegisterAktiv { get; set; }
    public bool IsFollowUpZentrumOderUnbekannt { get; set; }
    public bool IsKeineRueckmeldung { get; set; }
    public bool IsFaelleGesamtMitFollowUp { get; set; }
    public bool IsDavonPostthTumorfrei { get; set; }
    public bool IsDavonPostthNichtTumorfrei { get; set; }
    public bool IsMitProgression { get; set; }
    public bool IsLokalrezidiv { get; set; }
    public bool IsLymphknotenrezidiv { get; set; }
    public bool IsNeueFernmetastasen { get; set; }
    public bool IsZweittumor { get; set; }
    public bool IsMindestensEinEreignisXAA { get; set; }
    public bool IsVerstorbenMitEreignis { get; set; }
    public bool IsVerstorbenOhneEreignis { get; set; }
}
