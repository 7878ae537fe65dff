/*
 * Reports PT_L_OE_1 for the one-year horizon and Unknown for the others. A case without a
 * diagnosis date never matches. Otherwise CategoryPT_L_OE.ComputePT_L_OE decides, using two bounds
 * placed around the first anniversary of diagnosis.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;

class CategoryPT_L_OE_1 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.PT_L_OE_1;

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

        // The first bound lies the corridor days after the first anniversary and the second the
        // same number of days before it. With a 28-day corridor that is a 56-day span. Only the
        // earlier bound is passed, as the third window argument.
        var from1YearPlus28Days = dateDiagnosis.AddYears(EQCorridor.Nach1Jahr.Years).AddDays(EQCorridor.Nach1Jahr.Days);
        var to1YearMinus28Days = dateDiagnosis.AddYears(EQCorridor.Nach1Jahr.Years).AddDays(-EQCorridor.Nach1Jahr.Days);

        // The bounds are passed in the parameter order; reordering them alters which window ComputePT_L_OE
        // checks.
        return CategoryPT_L_OE.ComputePT_L_OE(
            caseOverview, xmlCase,
            from1YearPlus28Days,
            from1YearPlus28Days,
            to1YearMinus28Days,
            from1YearPlus28Days);
    }
}
