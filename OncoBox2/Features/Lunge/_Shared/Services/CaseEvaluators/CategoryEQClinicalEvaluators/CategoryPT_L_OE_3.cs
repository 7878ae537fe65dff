using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEQClinicalEvaluators
{
    /// <summary>
    /// Assigns the PT_L_OE_3 category only in the three-year evaluation. The one-year and five-year
    /// slots stay NONE.
    /// </summary>
    class CategoryPT_L_OE_3 : ICategoryEQClinicalEvaluator
    {
        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year => LungeCaseEQClinicalCategory.NONE;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years => LungeCaseEQClinicalCategory.PT_L_OE_3;

        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years => LungeCaseEQClinicalCategory.NONE;

        public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
        {
            // Without a diagnosis date no window can be computed, so the case is never in the
            // category.
            if (!caseOverview.DateDiagnosis.HasValue)
            {
                return false;
            }

            var diagnosisOverview = caseOverview.DateDiagnosis.Value;

            // Named after ComputePT_L_OE's parameters: all dates but the start of the any-follow-up
            // window add Nach3Jahren.Days, the start subtracts them. For example, with 3 years and
            // 30 days from 1 March, the others land on 31 March three years later and the start
            // on 30 January.
            var deathCompareDate = diagnosisOverview.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(EQCorridor.Nach3Jahren.Days);

            var allFUPsCompareDate = diagnosisOverview.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(EQCorridor.Nach3Jahren.Days);

            var anyFUPCompareDateStart = diagnosisOverview.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(-EQCorridor.Nach3Jahren.Days);

            var anyFUPCompareDateEnd = diagnosisOverview.AddYears(EQCorridor.Nach3Jahren.Years).AddDays(EQCorridor.Nach3Jahren.Days);

            // Whether the case matches, given these bounds, is decided entirely by ComputePT_L_OE.
            return CategoryPT_L_OE.ComputePT_L_OE(caseOverview, xmlCase, deathCompareDate, allFUPsCompareDate, anyFUPCompareDateStart, anyFUPCompareDateEnd);
        }
    }
}
