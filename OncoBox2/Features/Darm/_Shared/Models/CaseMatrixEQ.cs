/*
 * Holds one case's patient and case identifiers, a year, and a flat set of boolean flags for the
 * categories the case may be counted in. As a record it compares by value across all of these
 * properties.
 */
namespace OncoBox2.Features.Darm._Shared.Models;

public record CaseMatrixEQ
{
    /// <summary>
    /// Starts as an empty string rather than null, so a new instance never carries a null
    /// identifier.
    /// </summary>
    public string PatientId { get; set; } = string.Empty;
    public string CaseId { get; set; } = string.Empty;
    /// <summary>
    /// Stays 0 until assigned.
    /// </summary>
    public int Year { get; set; }

    public bool IsGesamt { get; set; }
    public bool IsPrimaerfaelleGesamt { get; set; }
    /// <summary>
    /// Each UICC flag is a separate property, and the type itself does not stop several from being
    /// true at once.
    /// </summary>
    public bool IsUICC_I { get; set; }
    public bool IsUICC_II { get; set; }
    public bool IsUICC_III { get; set; }
    public bool IsUICC_IV { get; set; }
    public bool IsUICC_Other { get; set; }

    public bool IsNichtPrimaerfaelleGesamt { get; set; }

    public bool IsGrundgesamtheitFollowUp { get; set; }
    public bool IsFollowUpKlinischesRegisterPassiv { get; set; }
    public bool IsFollowUpKlinischesRegisterAktiv { get; set; }
    public bool IsFollowUpZentrumOderUnbekannt { get; set; }
    public bool IsKeineRueckmeldung { get; set; }

    public bool IsFaelleGesamtMitFollowUp { get; set; }
    public bool IsDavonPostthTumorfrei { get; set; }
    public bool IsDavonPostthNichtTumorfrei { get; set; }

    public bool IsMitProgression { get; set; }
    public bool IsMindestensEinEreignisXAA { get; set; }
    public bool IsLokalrezidiv { get; set; }
    public bool IsLymphknotenrezidiv { get; set; }
    public bool IsNeueFernmetastasen { get; set; }
    public bool IsZweittumor { get; set; }

    public bool IsVerstorbenMitEreignis { get; set; }
    public bool IsVerstorbenOhneEreignis { get; set; }
}
