using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.RiskEvaluators;

/// <summary>
/// Matches a case against one risk class; each implementation reports which ProstataRiskClass it
/// tests via RiskClass and decides membership in CaseMatches.
/// </summary>
internal interface IRiskClassEvaluator
{
    /// <summary>
    /// Gets the risk class.
    /// </summary>
    public ProstataRiskClass RiskClass { get; }

    /// <summary>
    /// Evaluates the given case.
    /// </summary>
    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase);
}
