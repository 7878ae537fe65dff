/*
 * Reports PT_L_OE_5 for the five-year horizon and Unknown for the shorter ones. It needs a
 * diagnosis date, then lets CategoryPT_L_OE.ComputePT_L_OE decide with two bounds built around the
 * fifth anniversary of diagnosis.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;

class CategoryPT_L_OE_5 : ICategoryEQClinicalEvaluator
{
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year => DarmCaseEQClinicalCategory.Unknown;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years => DarmCaseEQClinicalCategory.Unknown;
    public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years => DarmCaseEQClinicalCategory.PT_L_OE_5;

    public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // guard
        if (!caseOverview.DateDiagnosis.HasValue)
        {
            return false;
        }

        var dateDiagnosis = caseOverview.DateDiagnosis.Value;

        // The years are added first and the days second, so the bound is counted from the
        // anniversary, not from the diagnosis day. With 28 corridor days the two bounds lie 28
        // days after and before it, and the earlier one fills only the third window argument.
        var from5YearsPlus28Days = dateDiagnosis.AddYears(EQCorridor.Nach5Jahren.Years).AddDays(EQCorridor.Nach5Jahren.Days);
        var to5YearsMinus28Days = dateDiagnosis.AddYears(EQCorridor.Nach5Jahren.Years).AddDays(-EQCorridor.Nach5Jahren.Days);

        // The argument order binds specific bounds to the main and follow-up windows. Keep the
        // mapping when editing.
        return CategoryPT_L_OE.ComputePT_L_OE(
            caseOverview, xmlCase,
            from5YearsPlus28Days,
            from5YearsPlus28Days,
            to5YearsMinus28Days,
            from5YearsPlus28Days);
    }
}
