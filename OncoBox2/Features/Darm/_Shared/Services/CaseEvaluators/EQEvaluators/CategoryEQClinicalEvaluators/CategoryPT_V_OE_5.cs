/*
 * Reports PT_V_OE_5 for the five-year horizon and Unknown for the shorter ones. A diagnosis date
 * must exist before CategoryPT_V_OE.Compute_PT_V_OE is asked to decide.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;

class CategoryPT_V_OE_5 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.Unknown;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years => DarmCaseEQClinicalCategory.Unknown;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years => DarmCaseEQClinicalCategory.PT_V_OE_5;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // guard
        if (!caseOverview.DateDiagnosis.HasValue)
        {
            return false;
        }

        var dateDiagnosis = caseOverview.DateDiagnosis.Value;

        // Adding years and then days places the bound the corridor days after the fifth
        // anniversary, for example 28 days after it. Only this later edge is handed on.
        var from5YearsPlus28Days = dateDiagnosis.AddYears(EQCorridor.Nach5Jahren.Years).AddDays(EQCorridor.Nach5Jahren.Days);

        return CategoryPT_V_OE.Compute_PT_V_OE(
            caseOverview, xmlCase,
            from5YearsPlus28Days);
    }
}
