using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;

/// <summary>
/// Postth. tumour-free (operated primary case, R0), deceased by the compare date, with an event
/// (see CategoryPT_V.HasEvent).
/// </summary>
internal static class CategoryPT_V_ME
{
    public static bool ComputePT_V_ME(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime compareDate)
    {
        return CategoryPT_V.IsPT_V(caseOverview, xmlCase, compareDate) && CategoryPT_V.HasEvent(caseOverview, xmlCase, compareDate);
    }
}

/// <summary>
/// Postth. tumour-free, deceased by the compare date, without an event.
/// </summary>
internal static class CategoryPT_V_OE
{
    public static bool Compute_PT_V_OE(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime compareDate)
    {
        return CategoryPT_V.IsPT_V(caseOverview, xmlCase, compareDate) && !CategoryPT_V.HasEvent(caseOverview, xmlCase, compareDate);
    }
}

internal static class CategoryPT_V
{
    public static bool IsPT_V(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime compareDate)
    {
        if (caseOverview.CaseCategory is not (BrustCaseCategory.ONN or BrustCaseCategory.ONV)) return false;
        if (!caseOverview.DateDiagnosis.HasValue) return false;
        if (!caseOverview.Patient.DeathDate.HasValue || caseOverview.Patient.DeathDate.Value > compareDate) return false;

        return xmlCase.Histologie.Any(h => h.Lokale_Beurteilung_Residualstatus.Trim() == "R0");
    }

    /// <summary>
    /// An event is a distant metastasis diagnosed after the diagnosis date, or a later recurrence
    /// case (R) of the patient, up to the compare date.
    /// </summary>
    public static bool HasEvent(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, DateTime compareDate)
    {
        var dateDiagnosis = caseOverview.DateDiagnosis;
        return xmlCase.Fernmetastase.Any(f => f.Fernmetastase_Diagnosedatum.FromXmlDate() is { } d
                                              && d > dateDiagnosis && d <= compareDate)
               || caseOverview.Patient.Cases.Any(c => !ReferenceEquals(c, caseOverview) && c.CaseCategory == BrustCaseCategory.R
                                                       && c.DateDiagnosis > dateDiagnosis && c.DateDiagnosis <= compareDate);
    }
}
