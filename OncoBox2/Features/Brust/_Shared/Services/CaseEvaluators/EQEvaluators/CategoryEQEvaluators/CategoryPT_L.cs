using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;

/// <summary>
/// Postth. tumour-free (operated primary case, R0), alive at the follow-up point, with an event
/// (a new distant metastasis or a recurrence case of the patient) up to that point.
/// </summary>
internal static class CategoryPT_L_ME
{
    public static bool ComputePT_L_ME(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, EQCorridor corridor)
    {
        return CategoryPT_L.IsPT_L(caseOverview, xmlCase, corridor, out var compareDate)
               && CategoryPT_V.HasEvent(caseOverview, xmlCase, compareDate);
    }
}

/// <summary>
/// Postth. tumour-free, alive at the follow-up point, without an event.
/// </summary>
internal static class CategoryPT_L_OE
{
    public static bool ComputePT_L_OE(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, EQCorridor corridor)
    {
        return CategoryPT_L.IsPT_L(caseOverview, xmlCase, corridor, out var compareDate)
               && !CategoryPT_V.HasEvent(caseOverview, xmlCase, compareDate);
    }
}

internal static class CategoryPT_L
{
    /// <summary>
    /// Alive means not deceased by the end of the corridor and reported on by a follow-up of any
    /// case of the patient inside the corridor (the follow-up point ± its days).
    /// </summary>
    public static bool IsPT_L(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase, EQCorridor corridor, out DateTime compareDate)
    {
        compareDate = default;
        if (caseOverview.CaseCategory is not (BrustCaseCategory.ONN or BrustCaseCategory.ONV)) return false;
        if (!caseOverview.DateDiagnosis.HasValue) return false;

        var point = caseOverview.DateDiagnosis.Value.AddYears(corridor.Years);
        var from = point.AddDays(-corridor.Days);
        compareDate = point.AddDays(corridor.Days);
        var end = compareDate;

        if (caseOverview.Patient.DeathDate is { } death && death <= end) return false;
        if (!xmlCase.Histologie.Any(h => h.Lokale_Beurteilung_Residualstatus.Trim() == "R0")) return false;

        return caseOverview.Patient.Cases
            .SelectMany(c => c.OriginalXmlData.Follow_Up)
            .Any(f => f.Meldedatum.FromXmlDate() is { } d && d >= from && d <= end);
    }
}
