/*
 * Three evaluators for the PT_V_OE clinical category, one each for the 1-, 3- and 5-year
 * follow-up. Each exposes its category through the matching After property and None through the
 * other two. Each shifts the diagnosis date by the years and days of the matching EQCorridor
 * entry. It then passes that date with the case to CategoryPT_V_OE.Compute_PT_V_OE, which makes
 * the decision. A case lacking a diagnosis date is never matched.
 */
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Brust;
using OncoBox2.Extensions;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;

// --- Nach 1 Jahr

internal class CategoryPT_V_OE_1 : ICategoryEQClinicalEvaluator
{
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter1Year => BrustCaseEQClinicalCategory.PT_V_OE_1;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter3Years => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter5Years => BrustCaseEQClinicalCategory.None;
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        // Rejects the case early when no diagnosis date exists, since no evaluation date can be
        // built and Compute_PT_V_OE is never called.
        if (!caseOverview.DateDiagnosis.HasValue) return false;

        var d = caseOverview.DateDiagnosis.Value;
        // The corridor years are applied first and the days second. A day of the month that is
        // invalid in the target year is moved to the month's last day by AddYears before the days
        // are added.
        var eqDate = d.AddYears(EQCorridor.Nach1Jahr.Years)
                      .AddDays(EQCorridor.Nach1Jahr.Days);

        return CategoryPT_V_OE.Compute_PT_V_OE(caseOverview, xmlCase, eqDate);
    }
}

// --- Nach 3 Jahren

internal class CategoryPT_V_OE_3 : ICategoryEQClinicalEvaluator
{
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter1Year => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter3Years => BrustCaseEQClinicalCategory.PT_V_OE_3;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter5Years => BrustCaseEQClinicalCategory.None;
    /// <summary>
    /// Identical steps to the one-year evaluator, with the three-year corridor.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        if (!caseOverview.DateDiagnosis.HasValue) return false;

        var d = caseOverview.DateDiagnosis.Value;
        var eqDate = d.AddYears(EQCorridor.Nach3Jahren.Years)
                      .AddDays(EQCorridor.Nach3Jahren.Days);

        return CategoryPT_V_OE.Compute_PT_V_OE(caseOverview, xmlCase, eqDate);
    }
}

// --- Nach 5 Jahren

internal class CategoryPT_V_OE_5 : ICategoryEQClinicalEvaluator
{
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter1Year => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter3Years => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter5Years => BrustCaseEQClinicalCategory.PT_V_OE_5;
    /// <summary>
    /// Identical steps again, with the five-year corridor.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        if (!caseOverview.DateDiagnosis.HasValue) return false;

        var d = caseOverview.DateDiagnosis.Value;
        var eqDate = d.AddYears(EQCorridor.Nach5Jahren.Years)
                      .AddDays(EQCorridor.Nach5Jahren.Days);

        return CategoryPT_V_OE.Compute_PT_V_OE(caseOverview, xmlCase, eqDate);
    }
}
