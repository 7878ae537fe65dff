/*
 * Reports PT_V_OE_1 for the one-year horizon and Unknown for the others. It requires a diagnosis
 * date and leaves the match decision to CategoryPT_V_OE.Compute_PT_V_OE.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;

class CategoryPT_V_OE_1 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.PT_V_OE_1;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years => DarmCaseEQClinicalCategory.Unknown;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years => DarmCaseEQClinicalCategory.Unknown;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // guard
        if (!caseOverview.DateDiagnosis.HasValue)
        {
            return false;
        }

        var dateDiagnosis = caseOverview.DateDiagnosis.Value;

        // Only one bound is built: the first anniversary of diagnosis plus the corridor days. With
        // 28 days, for example, that gives one year and 28 days after diagnosis.
        var from1YearPlus28Days = dateDiagnosis.AddYears(EQCorridor.Nach1Jahr.Years).AddDays(EQCorridor.Nach1Jahr.Days);

        return CategoryPT_V_OE.Compute_PT_V_OE(
            caseOverview, xmlCase,
            from1YearPlus28Days);
    }
}
