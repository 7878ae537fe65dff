using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators;

namespace OncoBox2.Features.Lunge._Shared.Models;

/// <summary>
/// The result-quality flags of one case for one follow-up corridor (1, 3, 5, 10 years), as
/// MatrixEQClinicalEvaluator sets them.
/// </summary>
public class CaseMatrixEQClinical : CaseMatrixEQ
{
    public EQCorridor EQCorridor { get; set; }
}
