/*
 * Assigns PT_V_OE_1 in the one-year slot only; the other slots report NONE. CaseMatches needs a
 * diagnosis date and hands CategoryPT_V_OE.Compute_PT_V_OE a single cutoff derived from
 * EQCorridor.Nach1Jahr.
 */
using System;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators
{
    internal class CategoryPT_V_OE_1 : ICategoryEQClinicalEvaluator
    {
        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.PT_V_OE_1;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.NONE;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.NONE;

        public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
        {
            if (!caseOverview.DateDiagnosis.HasValue) { return false; }

            DateTime diagnoseDate = caseOverview.DateDiagnosis.Value;

            // Only the upper edge of the corridor is used here. Years are added first, so a
            // diagnosis on 29 February lands on 28 February before the days are added.
            DateTime corridorEnd = diagnoseDate
                .AddYears(EQCorridor.Nach1Jahr.Years)
                .AddDays(EQCorridor.Nach1Jahr.Days);

            return CategoryPT_V_OE.Compute_PT_V_OE
                (caseOverview,
                xmlCase,
                corridorEnd
                );
        }
    }
}
