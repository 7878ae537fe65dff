/*
 * Reports PT_V_ME_3 for the three-year horizon and Unknown for the one- and five-year horizons. A
 * present diagnosis date is required before CategoryPT_V_ME.ComputePT_V_ME is asked.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;

class CategoryPT_V_ME_3 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.Unknown;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years => DarmCaseEQClinicalCategory.PT_V_ME_3;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years => DarmCaseEQClinicalCategory.Unknown;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // guard
        if (!caseOverview.DateDiagnosis.HasValue)
        {
            return false;
        }

        var dateDiagnosis = caseOverview.DateDiagnosis.Value;

        // A single bound is passed on: the third anniversary of diagnosis pushed later by the
        // corridor days, for example by 28 days if that is the corridor's value.
        var from3YearsPlus28Days = dateDiagnosis.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(EQCorridor.Nach3Jahren.Days);

        return CategoryPT_V_ME.ComputePT_V_ME(
            caseOverview, xmlCase,
            from3YearsPlus28Days);
    }
}
