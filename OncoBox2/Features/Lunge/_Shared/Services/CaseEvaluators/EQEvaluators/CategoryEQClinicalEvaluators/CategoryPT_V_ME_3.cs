/*
 * Assigns PT_V_MED_3 in the three-year slot only; the other slots report NONE. CaseMatches needs a
 * diagnosis date and hands CategoryPT_V_ME.ComputePT_V_ME a single cutoff derived from
 * EQCorridor.Nach3Jahren.
 */
using System;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators
{
    internal class CategoryPT_V_ME_3 : ICategoryEQClinicalEvaluator
    {

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.NONE;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.PT_V_MED_3;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.NONE;

        public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
        {
            if (!caseOverview.DateDiagnosis.HasValue) { return false; }

            DateTime diagnoseDate = caseOverview.DateDiagnosis.Value;

            // Only the upper edge of the corridor is used here. Years are added first, so a
            // diagnosis on 29 February lands on 28 February before the days are added.
            DateTime corridorEnd = diagnoseDate
                .AddYears(EQCorridor.Nach3Jahren.Years)
                .AddDays(EQCorridor.Nach3Jahren.Days);

            return CategoryPT_V_ME.ComputePT_V_ME
                (caseOverview,
                xmlCase,
                corridorEnd
                );
        }
    }
}
