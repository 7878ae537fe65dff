/*
 * Decides whether a case falls into this category at the three-year follow-up point. A case
 * without a diagnosis date never matches. Otherwise two dates are built around the third
 * anniversary of diagnosis, one later and one earlier by the Nach3Jahren corridor days, and handed
 * with the case to CategoryPT_L_OE.ComputePT_L_OE. Only the three-year clinical category reports
 * EQConclusion.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEQClinicalEvaluators;

internal class CategoryPT_L_OE_3 : ICategoryEQClinicalEvaluator
{
    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.Default;
    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.EQConclusion;
    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.Default;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        if (caseOverview.DateDiagnosis.HasValue == false)
        {
            return false;
        }

        DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;

        // With Nach3Jahren (3 years, 90 days), this is the diagnosis day plus 3 years plus 90
        // days, and the next line gives plus 3 years minus 90 days.
        DateTime eq3Years1TimeWindowEnd = dateDiagnosis.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(EQCorridor.Nach3Jahren.Days);
        DateTime eq3Years2TimeWindowEnd = dateDiagnosis.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(-EQCorridor.Nach3Jahren.Days);

        // The later date goes in the first, second and fourth positions and the earlier date in
        // the third.
        return CategoryPT_L_OE.ComputePT_L_OE(caseOverview, xmlCase, eq3Years1TimeWindowEnd, eq3Years1TimeWindowEnd, eq3Years2TimeWindowEnd, eq3Years1TimeWindowEnd);
    }
}
