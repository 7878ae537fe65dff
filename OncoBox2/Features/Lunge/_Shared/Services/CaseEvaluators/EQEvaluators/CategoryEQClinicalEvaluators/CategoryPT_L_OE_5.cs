/*
 * Assigns the PT_L_OE_5 clinical category in the five-year slot only; the one-year and three-year
 * slots report NONE. CaseMatches needs a diagnosis date. It builds a window around the five-year
 * point from EQCorridor.Nach5Jahren and lets CategoryPT_L_OE.ComputePT_L_OE decide.
 */
using System;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators
{
    internal class CategoryPT_L_OE_5 : ICategoryEQClinicalEvaluator
    {
        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.NONE;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.NONE;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.PT_L_OE_5;

        public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
        {
            if (!caseOverview.DateDiagnosis.HasValue) { return false; }

            DateTime diagnoseDate = caseOverview.DateDiagnosis.Value;

            // The window is diagnosis + Years ± Days. With Years 5 and Days 90, for example, it
            // opens 90 days before the fifth anniversary and closes 90 days after it.
            DateTime corridorEnd = diagnoseDate
                .AddYears(EQCorridor.Nach5Jahren.Years)
                .AddDays(EQCorridor.Nach5Jahren.Days);
          
            DateTime corridorStart = diagnoseDate
                .AddYears(EQCorridor.Nach5Jahren.Years)
                .AddDays(-EQCorridor.Nach5Jahren.Days);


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
