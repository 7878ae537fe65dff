/*
 * Reports PT_L_ME_5 for the five-year horizon only, with Unknown for the one- and three-year
 * horizons. A case without a diagnosis date never matches. Otherwise the class builds two bounds
 * around the fifth anniversary of diagnosis and lets CategoryPT_L_ME.ComputePT_L_ME decide.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;

class CategoryPT_L_ME_5 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.Unknown;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years => DarmCaseEQClinicalCategory.Unknown;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years => DarmCaseEQClinicalCategory.PT_L_ME_5;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // guard
        if (!caseOverview.DateDiagnosis.HasValue)
        {
            return false;
        }

        var dateDiagnosis = caseOverview.DateDiagnosis.Value;

        // This bound adds the corridor days and the next one subtracts them. With a five-year,
        // 28-day corridor they fall 28 days after and 28 days before the fifth anniversary. The
        // later bound fills three of the four window arguments.
        var from5YearsMinus28Days = dateDiagnosis.AddYears(EQCorridor.Nach5Jahren.Years).AddDays(EQCorridor.Nach5Jahren.Days);
        var to5YearsMinus28Days = dateDiagnosis.AddYears(EQCorridor.Nach5Jahren.Years).AddDays(-EQCorridor.Nach5Jahren.Days);

        // The argument order decides which computed bound is used for the main window and which
        // for the follow-up window, so swapping them changes the result.
        return CategoryPT_L_ME.ComputePT_L_ME(
            caseOverview, xmlCase,
            from5YearsMinus28Days,
            from5YearsMinus28Days,
            to5YearsMinus28Days,
            from5YearsMinus28Days);
    }
}
