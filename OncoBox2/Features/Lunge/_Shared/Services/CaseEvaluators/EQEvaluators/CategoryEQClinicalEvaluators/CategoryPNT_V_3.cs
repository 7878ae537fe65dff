/*
 * Tests the three-year PNT_V clinical category and reports only in the 3-year slot. The case goes
 * to the shared PNT_V check with one cut-off date.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
internal class CategoryPNT_V_3 : ICategoryEQClinicalEvaluator
{
    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.NONE;

    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.PNT_V_3;

    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.NONE;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // A case without a diagnosis date never matches.
        if (caseOverview.DateDiagnosis == null)
        {
            return false;
        }
        DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;
        // Only the upper corridor edge, diagnosis plus Nach3Jahren.Years plus Nach3Jahren.Days, is
        // used; no window start is built.
        DateTime compareDate = dateDiagnosis.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(EQCorridor.Nach3Jahren.Days);
        return CategoryPNT_V.Compute_PNT_V(caseOverview, xmlCase, compareDate);
    }
}
