/*
 * Decides whether a case belongs to category R. It runs a fixed sequence of checks on the case's
 * Diagnose section and returns false at the first one that fails. The constructor turns the two
 * spec sheet texts into code arrays once, using GetFieldValues, and CaseMatches then looks codes
 * up in those arrays. The watch-and-wait check accepts N, U or a blank value, so a case marked J
 * is rejected here, while CategoryRWW matches only J.
 */
using OncoBox2.Xml.Darm;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_11;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Evaluate Category R
/// ---------------------------------------------------------
/// Zertifizierung                  1
/// Tumormanifestation mfTyp        0 (Primärtumor/Lokalrezidiv)
/// ICD10                           C18.0 bis C18.9 oder C20
/// Historie_WW                     N oder U oder leer
/// </summary>
internal class CategoryR : ICategoryEvaluator
{
    /// <summary>
    /// Allowed diagnosis codes per ICD version, keyed by the ICD_10 and ICD_11 constants. The
    /// constructor fills it once and CaseMatches only reads it afterwards.
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    /// <summary>
    /// nameof yields the text "ICD_10", which serves only as the dictionary key.
    /// </summary>
    private const string ICD_10 = nameof(ICD_10);

    /// <summary>
    /// GetFieldValues parses this text at construction and throws if a line cannot be parsed or
    /// yields a code missing from ICD_10_values.All. Any edit here must keep to codes that field
    /// knows.
    /// </summary>
    private const string specSheet_ICD_10 = """
                                            Zäkum (C18.0)
                                                                                    Appendix (C18.1)
                                                                                    Colon ascendens (C18.2)
                                                                                    Flexura coli dextra (C18.3)
                                                                                    Colon transversum (C18.4)
                                                                                    Flexura coli sinistra (C18.5)
                                                                                    Colon descendens (C18.6)
                                                                                    Colon sigmoideum (C18.7)
                                                                                    Kolon, mehrere Teilbereiche überlappend (C18.8)
                                                                                    Kolon, nicht näher bezeichnet (C18.9)
                                                                                    Rektum (C20)
                                            """;

    private const string ICD_11 = nameof(ICD_11);

    /// <summary>
    /// Same contract as the ICD-10 sheet, but checked against ICD_11_values.All.
    /// </summary>
    private const string specSheet_ICD_11 = """
                                            Zäkum (XA6J68)
                                                                                Appendix (2B81)
                                                                                Colon ascendens (XA3AL5)
                                                                                Flexura coli dextra (XA95L3)
                                                                                Colon transversum (2B90.2)
                                                                                Flexura coli sinistra (XA1PY9)
                                                                                Colon descendens (XA2G13)
                                                                                Colon sigmoideum (2B90.3)
                                                                                Kolon, nicht näher bezeichnet (2B90.Z)
                                                                                Rektum (XA4KU2)
                                            """;

    /// <summary>
    /// Because GetFieldValues throws InvalidProgramException on a bad sheet, a broken spec sheet
    /// stops construction of the evaluator instead of quietly matching nothing.
    /// </summary>
    public CategoryR()
    {
        _specifiedValues = new Dictionary<string, string[]>
        {
            [ICD_10] = this.GetFieldValues(specSheet_ICD_10, ICD_10_values.All, nameof(specSheet_ICD_10)),
            [ICD_11] = this.GetFieldValues(specSheet_ICD_11, ICD_11_values.All, nameof(specSheet_ICD_11))
        };
    }

    public DarmCaseCategory Category => DarmCaseCategory.R;

    /// <summary>
    /// Checks run in order and the first failure returns false, so a case passes only when every
    /// check holds.
    /// </summary>
    public bool CaseMatches(OncoBoxDarmPatientFall xmlCase)
    {
        OncoBoxDarmPatientFallDiagnose diagnose = xmlCase.Diagnose;

        if (diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item1)
        {
            return false;
        }

        // At least one manifestation must be Item0; an empty list fails here.
        if (!diagnose.Tumormanifestation.Any(v => v is tumormanifestation_mehrfachtypWert.Item0))
        {
            return false;
        }

        // Only versions "10" and "11" can match; any other value, including null, is rejected
        // before the code lookup.
        if (diagnose.Version != "10" && diagnose.Version != "11")
        {
            return false;
        }

        // Only the field for the stated version is looked up. For example, Version "10" with
        // ICD_10 "C20" passes whatever ICD_11 holds. The lookup is an exact, case-sensitive string
        // match.
        if (diagnose.Version == "10" && !_specifiedValues[ICD_10].Contains(diagnose.ICD_10))
        {
            return false;
        }

        if (diagnose.Version == "11" && !_specifiedValues[ICD_11].Contains(diagnose.ICD_11))
        {
            return false;
        }

        if (!HasWatchAndWaitHistoryConditionNegative(xmlCase))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// True for "N", "U", null, empty or whitespace-only. "J" or any other text fails, which keeps
    /// R apart from CategoryRWW, where only "J" matches.
    /// </summary>
    private bool HasWatchAndWaitHistoryConditionNegative(OncoBoxDarmPatientFall xmlCase)
    {
        return xmlCase.Diagnose.Historie_WW == "N"
               || xmlCase.Diagnose.Historie_WW == "U"
               || string.IsNullOrWhiteSpace(xmlCase.Diagnose.Historie_WW);
    }
}
