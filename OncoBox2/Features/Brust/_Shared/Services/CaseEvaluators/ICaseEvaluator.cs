using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators
{
    /// <summary>
    /// Each evaluator reads one XML case and writes results or problems into the shared case
    /// overview.
    /// </summary>
    public interface ICaseEvaluator
    {
        void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase);
        /// <summary>
        /// Evaluators run in ascending order (the to-do evaluators use 0).
        /// </summary>
        int Priority { get; }
    }

}
