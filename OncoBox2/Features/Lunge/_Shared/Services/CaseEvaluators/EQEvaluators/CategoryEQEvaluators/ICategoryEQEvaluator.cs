/*
 * Contract for one EQ category check: the category it stands for, and whether a case matches it.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators
{
    interface ICategoryEQEvaluator
    {
        public LungeCaseEQCategory CategoryEQ { get; }
        public bool CaseMatches(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase);
    }
}
