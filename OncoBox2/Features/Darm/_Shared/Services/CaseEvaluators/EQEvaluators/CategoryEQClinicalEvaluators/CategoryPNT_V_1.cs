/*
 * Decides whether a case belongs to the one-year PNT_V clinical category. It takes the far edge of
 * the first-year corridor after diagnosis as the cut-off date and delegates to
 * CategoryPNT_V.Compute_PNT_V.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
internal class CategoryPNT_V_1 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.PNT_V_1;

    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years => DarmCaseEQClinicalCategory.Unknown;

    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years => DarmCaseEQClinicalCategory.Unknown;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // No diagnosis date means no cut-off can be derived, so the case never matches.
        if (caseOverview.DateDiagnosis == null)
        {
            return false;
        }
        DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;
        // Only an upper limit is built, as diagnosis plus the corridor's years plus its days; no
        // lower bound is passed.
        DateTime compareDate = dateDiagnosis.AddYears(EQCorridor.Nach1Jahr.Years).AddDays(EQCorridor.Nach1Jahr.Days);
        return CategoryPNT_V.Compute_PNT_V(caseOverview, xmlCase, compareDate);
    }
}
