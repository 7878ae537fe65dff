/*
 * Defines a check that decides whether an XML case belongs to one category.
 */
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.CategoryEvaluators
{
    interface ICategoryEvaluator
    {
        public DarmCaseCategory Category { get; }
        public bool CaseMatches(OncoBoxDarmPatientFall xmlCase);
    }
}
