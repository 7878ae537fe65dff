/*
 * Adds an EQCorridor value to the case record; record equality also compares it.
 */
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators;

namespace OncoBox2.Features.Darm._Shared.Models;

public record CaseMatrixEQClinical : CaseMatrixEQ
{
    public EQCorridor EQCorridor { get; set; }
}
