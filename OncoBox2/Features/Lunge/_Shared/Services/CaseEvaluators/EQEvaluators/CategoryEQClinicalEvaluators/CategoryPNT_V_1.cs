/*
 * Tests the one-year PNT_V clinical category and reports only in the 1-year slot. The case goes to
 * the shared PNT_V check with one cut-off date.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
internal class CategoryPNT_V_1 : ICategoryEQClinicalEvaluator
{
    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.PNT_V_1;

    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.NONE;

    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.NONE;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // A case without a diagnosis date never matches.
        if (caseOverview.DateDiagnosis == null)
        {
            return false;
        }
        DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;
        // Only the upper corridor edge, diagnosis plus Nach1Jahr.Years plus Nach1Jahr.Days, is
        // used; unlike the PNT_L variants, no window start is built.
        DateTime compareDate = dateDiagnosis.AddYears(EQCorridor.Nach1Jahr.Years).AddDays(EQCorridor.Nach1Jahr.Days);
        return CategoryPNT_V.Compute_PNT_V(caseOverview, xmlCase, compareDate);
    }
}
