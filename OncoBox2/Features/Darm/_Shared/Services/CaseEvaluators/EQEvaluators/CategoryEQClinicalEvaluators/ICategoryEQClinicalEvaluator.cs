/*
 * Defines a check that uses a case overview together with its XML case to decide a match. It also
 * exposes three clinical categories, one each for the one-, three- and five-year points.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators
{
    interface ICategoryEQClinicalEvaluator
    {
        public DarmCaseEQClinicalCategory CategoryEQClinicalAfter1Year { get; }
        public DarmCaseEQClinicalCategory CategoryEQClinicalAfter3Years { get; }
        public DarmCaseEQClinicalCategory CategoryEQClinicalAfter5Years { get; }
        public bool CaseMatches(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase);
    }
}
