/*
 * Decides whether a lung case belongs to the category returned by Category. The case must be
 * certified Item0 with a PL manifestation, and PF_ohne_pathologische_Diagnosesicherung must be
 * exactly "J". Pretherapeutic TNM and stage must be filled, and the ICD-10 or ICD-11 code must be
 * allowed. No histology, operation or therapy groups are checked; instead at least one tumour
 * board group with a readable date is needed. The constructor parses the two ICD spec sheets into
 * _specifiedValues for these lookups.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Constants;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Holds no state beyond the ICD lookup, which is filled once in the constructor.
/// </summary>
internal class CategoryOPD : ICategoryEvaluator
{

    private const string ICD_10 = "ICD_10";
    private const string specSheet_ICD_10 =
        """
        Hauptbronchus (C34.0)
        											Lungenoberlappen (C34.1)
        											Lungenmittellappen (C34.2)
        											Lungenunterlappen (C34.3)
        											Lunge, mehrere Teilbereiche überlappend (C34.8)
        											Lunge o.n.A (C34.9)
        											Intrathorakaler Lymphknoten (C77.1)
        """;
    private const string ICD_11 = "ICD_11";
    private const string specSheetICD_11 =
        """
        Hauptbronchus (XA9TC5)
        											Lungenoberlappen (XA9HN5)
        											Lungenmittellappen (XA1N36)
        											Lungenunterlappen (XA7L34)
        											Intrathorakaler Lymphknoten (2D60.1)
        """;

    /// <summary>
    /// Specified values for all our usage.
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    ///<inheritdoc/>
    public LungeCaseCategory Category => LungeCaseCategory.CategoryONPatientKeinGewebe;

    /// <summary>
    /// Both keys read in CaseMatches must be added here, or the lookup there throws
    /// KeyNotFoundException.
    /// </summary>
    public CategoryOPD()
    {
        _specifiedValues = new Dictionary<string, string[]>()
        {
            { ICD_10, this.GetFieldValues(specSheet_ICD_10, Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_10.ICD_10_values.All, nameof(specSheet_ICD_10)) },
            { ICD_11, this.GetFieldValues(specSheetICD_11, Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_11.ICD_11_values.All, nameof(specSheetICD_11)) }
        };
    }

    /// <summary>
    /// Checks run in order and the first failure returns false.
    /// </summary>
    public bool CaseMatches(OncoBoxLungePatientFall xmlCase)
    {
        // must
        var dg = xmlCase.Diagnose;
        if (dg.Zertifizierung != OncoBoxLungePatientFallDiagnoseZertifizierung.Item0)
            return false;
        if (!dg.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.PL))
            return false;
        // Only exactly "J" passes; unlike the ONN and ONV checks, a blank flag rejects the case
        // here.
        if (dg.PF_ohne_pathologische_Diagnosesicherung != "J")
            return false;
        if (string.IsNullOrEmpty(dg.Praeth_T))
            return false;
        if (string.IsNullOrEmpty(dg.Praeth_N))
            return false;
        if (string.IsNullOrEmpty(dg.Praeth_M))
            return false;
        if (string.IsNullOrEmpty(dg.Praeth_Stadium))
            return false;

        // Version must be exactly "10" or "11"; for "11" one allowed code in the ICD_11 collection
        // suffices.
        if (dg.Version != "10" && dg.Version != "11")
            return false;
        if (dg.Version == "10" && !_specifiedValues[ICD_10].Contains(dg.ICD_10))
            return false;
        if (dg.Version == "11")
        {
            var allowed = _specifiedValues[ICD_11];
            if (!dg.ICD_11.Any(x => allowed.Contains(x)))
                return false;
        }
        // At least one tumour board group must pass, so an empty Tumorkonferenz list rejects the
        // case.
        if (!xmlCase.Tumorkonferenz.Any(tmr => ValidTumorkonferenzGroup(tmr)))
            return false;
        return true;
    }

    /// <summary>
    /// Checks the tumorkonferenz group for the tumor date value.
    /// </summary>
    /// <param name="tmr">group to check</param>
    /// <returns>true/false</returns>
    private bool ValidTumorkonferenzGroup(OncoBoxLungePatientFallTumorkonferenz tmr)
    {
        // Only the date is checked: the group passes when FromXmlDate yields a value for
        // Tumorkonferenz_Datum.
        return tmr.Tumorkonferenz_Datum.FromXmlDate().HasValue;
    }
}
