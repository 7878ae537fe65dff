/*
 * Three evaluators for the PT_V_ME clinical category, one for each follow-up point after 1, 3 and
 * 5 years. Each evaluator reports its category only from the matching After property and None from
 * the other two. Each one derives an evaluation date from the diagnosis date and the matching
 * EQCorridor entry, then leaves the actual decision to CategoryPT_V_ME.ComputePT_V_ME. A case
 * without a diagnosis date never matches.
 */
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Brust;
using OncoBox2.Extensions;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;

// --- Nach 1 Jahr

internal class CategoryPT_V_ME_1 : ICategoryEQClinicalEvaluator
{
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter1Year=> BrustCaseEQClinicalCategory.PT_V_ME_1;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter3Years => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter5Years => BrustCaseEQClinicalCategory.None;
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        // Without a diagnosis date no evaluation date can be derived, so the case is rejected
        // before ComputePT_V_ME runs.
        if (!caseOverview.DateDiagnosis.HasValue) return false;

        var d = caseOverview.DateDiagnosis.Value;
        // Years are added before days. If the day of the month does not exist in the target year,
        // AddYears moves it to the month's last day first, and the corridor days are then counted
        // from there.
        var eqDate = d.AddYears(EQCorridor.Nach1Jahr.Years)
                      .AddDays(EQCorridor.Nach1Jahr.Days);

        return CategoryPT_V_ME.ComputePT_V_ME(caseOverview, xmlCase, eqDate);
    }
}

// --- Nach 3 Jahren

internal class CategoryPT_V_ME_3 : ICategoryEQClinicalEvaluator
{
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter1Year  => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter3Years => BrustCaseEQClinicalCategory.PT_V_ME_3;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter5Years => BrustCaseEQClinicalCategory.None;
    /// <summary>
    /// Same steps as the one-year evaluator, using the three-year corridor.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        if (!caseOverview.DateDiagnosis.HasValue) return false;

        var d = caseOverview.DateDiagnosis.Value;
        var eqDate = d.AddYears(EQCorridor.Nach3Jahren.Years)
                      .AddDays(EQCorridor.Nach3Jahren.Days);

        return CategoryPT_V_ME.ComputePT_V_ME(caseOverview, xmlCase, eqDate);
    }
}

// --- Nach 5 Jahren

internal class CategoryPT_V_ME_5 : ICategoryEQClinicalEvaluator
{
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter1Year=> BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter3Years => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter5Years => BrustCaseEQClinicalCategory.PT_V_ME_5;
    /// <summary>
    /// Same steps again, using the five-year corridor.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        if (!caseOverview.DateDiagnosis.HasValue) return false;

        var d = caseOverview.DateDiagnosis.Value;
        var eqDate = d.AddYears(EQCorridor.Nach5Jahren.Years)
                      .AddDays(EQCorridor.Nach5Jahren.Days);

        return CategoryPT_V_ME.ComputePT_V_ME(caseOverview, xmlCase, eqDate);
    }
}
