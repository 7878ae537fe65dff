/*
 * Assigns PT_V_MED_5 in the five-year slot only; the other slots report NONE. CaseMatches needs a
 * diagnosis date and hands CategoryPT_V_ME.ComputePT_V_ME a single cutoff derived from
 * EQCorridor.Nach5Jahren.
 */
using System;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators
{
    internal class CategoryPT_V_ME_5 : ICategoryEQClinicalEvaluator
    {

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.NONE;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.NONE;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.PT_V_MED_5;

        public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
        {
            if (!caseOverview.DateDiagnosis.HasValue) { return false; }

            DateTime diagnoseDate = caseOverview.DateDiagnosis.Value;

            // Only the upper edge of the corridor is used here. With Years 5 and Days 90, for
            // example, the cutoff lies five years and then 90 more days after diagnosis.
            DateTime corridorEnd = diagnoseDate
                .AddYears(EQCorridor.Nach5Jahren.Years)
                .AddDays(EQCorridor.Nach5Jahren.Days);

            return CategoryPT_V_ME.ComputePT_V_ME
                (caseOverview,
                xmlCase,
                corridorEnd
                );
        }
    }
}
