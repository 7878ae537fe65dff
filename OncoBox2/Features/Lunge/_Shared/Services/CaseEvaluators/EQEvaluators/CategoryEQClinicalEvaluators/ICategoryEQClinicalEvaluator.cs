/*
 * Contract for clinical follow-up categories: one category per 1-, 3- and 5-year slot, with NONE
 * where an evaluator does not apply, plus a match test over the case overview and its raw XML
 * case.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators
{
    interface ICategoryEQClinicalEvaluator
    {
        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter1Year { get; }
        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter3Years { get; }
        public LungeCaseEQClinicalCategory CategoryEQClinicalAfter5Years { get; }
        public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase);
    }
}
