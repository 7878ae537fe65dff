/*
 * Reports PT_L_OE_3 for the three-year horizon and Unknown for the one- and five-year horizons. It
 * needs a diagnosis date and otherwise defers to CategoryPT_L_OE.ComputePT_L_OE with bounds around
 * the third anniversary.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;

class CategoryPT_L_OE_3 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.Unknown;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years => DarmCaseEQClinicalCategory.PT_L_OE_3;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years => DarmCaseEQClinicalCategory.Unknown;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // guard
        if (!caseOverview.DateDiagnosis.HasValue)
        {
            return false;
        }

        var dateDiagnosis = caseOverview.DateDiagnosis.Value;

        // Adding the corridor days gives the later bound and subtracting them gives the earlier
        // one. For a three-year, 28-day corridor they sit 28 days on either side of the third
        // anniversary. The later bound is passed three times.
        var from3YearsPlus28Days = dateDiagnosis.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(EQCorridor.Nach3Jahren.Days);
        var to3YearsMinus28Days = dateDiagnosis.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(-EQCorridor.Nach3Jahren.Days);

        // The argument order binds specific bounds to the main and follow-up windows. Keep the
        // mapping when editing.
        return CategoryPT_L_OE.ComputePT_L_OE(
            caseOverview, xmlCase,
            from3YearsPlus28Days,
            from3YearsPlus28Days,
            to3YearsMinus28Days,
            from3YearsPlus28Days);
    }
}
