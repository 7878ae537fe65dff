/*
 * Decides whether a case belongs to the three-year PNT_L clinical category. It centres a date
 * window on the third anniversary of diagnosis and defers to CategoryPNT_L.ComputePNT_L, returning
 * that result unchanged.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
internal class CategoryPNT_L_3 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.Unknown;

    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years => DarmCaseEQClinicalCategory.PNT_L_3;

    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years => DarmCaseEQClinicalCategory.Unknown;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // A missing diagnosis date leaves nothing to measure from, so the case is rejected.
        if (caseOverview.DateDiagnosis == null)
        {
            return false;
        }
        DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;
        DateTime dateTo = dateDiagnosis.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(EQCorridor.Nach3Jahren.Days);
        // Both bounds add the corridor's years first and then shift by plus or minus its days,
        // giving diagnosis+Y−D to diagnosis+Y+D. compareDate reuses the upper bound.
        DateTime dateFrom = dateDiagnosis.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(-EQCorridor.Nach3Jahren.Days);
        DateTime compareDate = dateTo;
        return CategoryPNT_L.ComputePNT_L(caseOverview, xmlCase, dateTo, dateFrom, compareDate);
    }
}
