using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Represents an evaluator for a specific category.
/// </summary>
internal interface ICategoryEvaluator
{
    /// <summary>
    /// Evaluates the given case.
    /// </summary>
    bool CaseMatches(OncoBoxProstataPatientFall xmlCase);

    /// <summary>
    /// Gets the category.
    /// </summary>
    ProstataCaseCategory Category{ get; }
}
