/*
 * Holds three evaluators for one clinical EQ category, one for each follow-up point at one, three
 * and five years. Each evaluator puts its category only in the property for its own period and
 * returns None for the other two. The match test is always CategoryPT_L_ME.ComputePT_L_ME, and
 * only the corridor passed in differs.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;

// Postth. tumour-free, alive, with event: one evaluator per follow-up point.

internal class CategoryPT_L_ME_1 : ICategoryEQClinicalEvaluator
{
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter1Year => BrustCaseEQClinicalCategory.PT_L_ME_1;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter3Years => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter5Years => BrustCaseEQClinicalCategory.None;
    /// <summary>
    /// Uses the one-year corridor. The shared test is the same for all three points, so only the
    /// corridor decides which points a case matches.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase) =>
        CategoryPT_L_ME.ComputePT_L_ME(caseOverview, xmlCase, EQCorridor.Nach1Jahr);
}

internal class CategoryPT_L_ME_3 : ICategoryEQClinicalEvaluator
{
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter1Year => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter3Years => BrustCaseEQClinicalCategory.PT_L_ME_3;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter5Years => BrustCaseEQClinicalCategory.None;
    /// <summary>
    /// Same test with the three-year corridor. A case can match here and fail at one or five years.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase) =>
        CategoryPT_L_ME.ComputePT_L_ME(caseOverview, xmlCase, EQCorridor.Nach3Jahren);
}

internal class CategoryPT_L_ME_5 : ICategoryEQClinicalEvaluator
{
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter1Year => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter3Years => BrustCaseEQClinicalCategory.None;
    public BrustCaseEQClinicalCategory CategoryEQClinicalAfter5Years => BrustCaseEQClinicalCategory.PT_L_ME_5;
    /// <summary>
    /// Same test with the five-year corridor, read only through the five-year property.
    /// </summary>
    public bool CaseMatches(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase) =>
        CategoryPT_L_ME.ComputePT_L_ME(caseOverview, xmlCase, EQCorridor.Nach5Jahren);
}
