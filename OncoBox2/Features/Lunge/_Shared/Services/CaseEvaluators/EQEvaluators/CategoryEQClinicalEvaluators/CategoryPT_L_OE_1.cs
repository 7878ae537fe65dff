/*
 * Assigns the PT_L_OE_1 clinical category in the one-year slot only; the three-year and five-year
 * slots report NONE. CaseMatches needs a diagnosis date. It builds a window around the first
 * anniversary from EQCorridor.Nach1Jahr and lets CategoryPT_L_OE.ComputePT_L_OE decide.
 */
using System;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators
{
    internal class CategoryPT_L_OE_1 : ICategoryEQClinicalEvaluator
    {
        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.PT_L_OE_1;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.NONE;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.NONE;

        public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
        {
            if (!caseOverview.DateDiagnosis.HasValue) { return false; }

            DateTime diagnoseDate = caseOverview.DateDiagnosis.Value;

            // AddYears runs before AddDays, so a diagnosis on 29 February first moves to 28
            // February and is then shifted by the day offset in each direction.
            DateTime corridorEnd = diagnoseDate
                .AddYears(EQCorridor.Nach1Jahr.Years)
                .AddDays(EQCorridor.Nach1Jahr.Days);
          
            DateTime corridorStart = diagnoseDate
                .AddYears(EQCorridor.Nach1Jahr.Years)
                .AddDays(-EQCorridor.Nach1Jahr.Days);


            // The end date fills the first, second and fourth date arguments and the start fills
            // only the third. This order must match ComputePT_L_OE's parameters.
            return CategoryPT_L_OE.ComputePT_L_OE
                (caseOverview, 
                xmlCase, 
                corridorEnd,
                corridorEnd,
                corridorStart,
                corridorEnd
                );
        }
    }
}
