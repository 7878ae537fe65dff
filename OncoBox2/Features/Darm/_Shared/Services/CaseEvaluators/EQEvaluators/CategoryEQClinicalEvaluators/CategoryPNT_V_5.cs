/*
 * Decides whether a case belongs to the five-year PNT_V clinical category. It sets the cut-off at
 * the outer edge of the five-year corridor after diagnosis and passes it to
 * CategoryPNT_V.Compute_PNT_V.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
internal class CategoryPNT_V_5 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.Unknown;

    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years => DarmCaseEQClinicalCategory.Unknown;

    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years => DarmCaseEQClinicalCategory.PNT_V_5;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // A case lacking a diagnosis date cannot be placed in time and is rejected.
        if (caseOverview.DateDiagnosis == null)
        {
            return false;
        }
        DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;
        // The cut-off is diagnosis plus the corridor's years, then plus its days; no lower bound
        // is computed here.
        DateTime compareDate = dateDiagnosis.AddYears(EQCorridor.Nach5Jahren.Years).AddDays(EQCorridor.Nach5Jahren.Days);
        return CategoryPNT_V.Compute_PNT_V(caseOverview, xmlCase, compareDate);
    }
}
