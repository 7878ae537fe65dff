using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// One case category: the category it stands for and the test whether a case belongs to it.
/// </summary>
internal interface ICategoryEvaluator
{
    LungeCaseCategory Category { get; }

    bool CaseMatches(OncoBoxLungePatientFall xmlCase);
}
