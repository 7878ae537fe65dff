using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQClinicalEvaluators
{
    /// <summary>
    /// One clinical EQ category per follow-up horizon: one, three and five years.
    /// </summary>
    interface ICategoryEQClinicalEvaluator
    {
        public BrustCaseEQClinicalCategory CategoryEQClinicalAfter1Year { get; }
        public BrustCaseEQClinicalCategory CategoryEQClinicalAfter3Years { get; }
        public BrustCaseEQClinicalCategory CategoryEQClinicalAfter5Years { get; }

        public bool CaseMatches(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase);
    }
}
