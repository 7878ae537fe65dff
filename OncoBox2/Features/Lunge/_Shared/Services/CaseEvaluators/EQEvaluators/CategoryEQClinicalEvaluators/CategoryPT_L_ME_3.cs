/*
 * Tests the three-year PT_L_MED clinical category and reports PT_L_MED_3 in the 3-year slot only.
 * It needs a diagnosis date and hands the shared PT_L_ME check dates around the third anniversary
 * of diagnosis.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
internal class CategoryPT_L_ME_3 : ICategoryEQClinicalEvaluator
{
    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.NONE;

    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.PT_L_MED_3;

    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.NONE;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // Without a diagnosis date no corridor exists, so the case does not match.
        if (caseOverview.DateDiagnosis == null)
        {
            return false;
        }
        DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;
        DateTime dateTo = dateDiagnosis.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(EQCorridor.Nach3Jahren.Days);
        DateTime dateFrom = dateDiagnosis.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(-EQCorridor.Nach3Jahren.Days);
        DateTime compareDate = dateTo;
        // The corridor end reaches the check three times, since compareDate equals dateTo, and the
        // corridor start once, diagnosis plus Nach3Jahren.Years minus Nach3Jahren.Days.
        return CategoryPT_L_ME.ComputePT_L_ME(caseOverview, xmlCase, dateTo, dateTo, dateFrom, compareDate);
    }
}
