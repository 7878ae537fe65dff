using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators;

/// <summary>
/// Evaluators write derived values into the case overview; Priority defaults to 0 for
/// implementations that do not override it.
/// </summary>
public interface ICaseEvaluator
{
	void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase);

	public int Priority
	{
		get { return 0; }
	}
}
