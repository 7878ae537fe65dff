/*
 * Tests the one-year PNT_L clinical category. It builds a follow-up window around the first
 * anniversary of diagnosis and hands it to the shared PNT_L check.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
/// <summary>
/// One-year variant of PNT_L; the 3- and 5-year slots stay NONE so it reports only at one
/// year.
/// </summary>
internal class CategoryPNT_L_1 : ICategoryEQClinicalEvaluator
{
    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.PNT_L_1;

    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.NONE;

    public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.NONE;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // Without a diagnosis date no window can be built, so the case does not match.
        if (caseOverview.DateDiagnosis == null)
        {
            return false;
        }
        DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;
        DateTime dateTo = dateDiagnosis.AddYears(EQCorridor.Nach1Jahr.Years).AddDays(EQCorridor.Nach1Jahr.Days);
        DateTime dateFrom = dateDiagnosis.AddYears(EQCorridor.Nach1Jahr.Years).AddDays(-EQCorridor.Nach1Jahr.Days);
        DateTime compareDate = dateTo;
        // Argument order matters: dateTo is the death cut-off, and dateFrom and compareDate are
        // the follow-up window's start and end. A patient who died before the window ends
        // therefore fails.
        return CategoryPNT_L.ComputePNT_L(caseOverview, xmlCase, dateTo, dateFrom, compareDate);
    }
}
