using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators
{
    /// <summary>
    /// Decides whether a case belongs to one case category (Falldefinition).
    /// </summary>
    public interface ICategoryEvaluator
    {
        BrustCaseCategory Category { get; }

        bool CaseMatches(OncoBoxBrustPatientFall xmlCase);
    }
}
