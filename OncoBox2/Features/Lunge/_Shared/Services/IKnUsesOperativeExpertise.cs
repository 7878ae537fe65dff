using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services;

/// <summary>
/// Represents an interface for the check find the highest surgical expertise. 
/// </summary>
public interface IKnUsesOperativeExpertise
{
    void Init(IReadOnlyList<OncoBoxLungeOperative_Expertise> operativeExpertises);
    void EvaluateOperativeExpertise(bool[] opexMatchesFilter);
    /// <summary>
    /// The property has a public setter, so callers as well as implementers can replace the matched
    /// list.
    /// </summary>
    public IReadOnlyList<OncoBoxLungeOperative_Expertise> SurgicalExpertisesMatched { set; get; }
}
