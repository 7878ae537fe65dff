/*
 * Defines a check that uses both the case overview and its XML case to decide whether one EQ
 * category applies.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators
{
    interface ICategoryEQEvaluator
    {
        public DarmCaseEQCategory CategoryEQ { get; }
        public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase);
    }
}
