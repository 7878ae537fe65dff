using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators;

/// <summary>
/// Evaluators write derived values into the case overview; each states its Priority (0 for the
/// ones without a particular order).
/// </summary>
public interface ICaseEvaluator
{
	void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase);

	public int Priority { get; }
}
