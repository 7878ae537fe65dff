/*
 * Decides whether a case belongs to the one-year PNT_L clinical category. It builds a date window
 * around the first anniversary of diagnosis and passes the case to CategoryPNT_L.ComputePNT_L,
 * returning that result unchanged.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
internal class CategoryPNT_L_1 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.PNT_L_1;

    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years => DarmCaseEQClinicalCategory.Unknown;

    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years => DarmCaseEQClinicalCategory.Unknown;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // Without a diagnosis date the window has no anchor, so the case never matches.
        if (caseOverview.DateDiagnosis == null)
        {
            return false;
        }
        DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;
        DateTime dateTo = dateDiagnosis.AddYears(EQCorridor.Nach1Jahr.Years).AddDays(EQCorridor.Nach1Jahr.Days);
        // The window is symmetric: corridor years Y and days D give diagnosis+Y−D up to
        // diagnosis+Y+D. The upper end is also used as the compare date.
        DateTime dateFrom = dateDiagnosis.AddYears(EQCorridor.Nach1Jahr.Years).AddDays(-EQCorridor.Nach1Jahr.Days);
        DateTime compareDate = dateTo;
        return CategoryPNT_L.ComputePNT_L(caseOverview, xmlCase, dateTo, dateFrom, compareDate);
    }
}
