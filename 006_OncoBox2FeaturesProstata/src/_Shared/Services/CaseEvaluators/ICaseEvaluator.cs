using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators;

public interface ICaseEvaluator
{
	void Evaluate(CaseOverview caseOverview, OncoBoxProstataPatientFall xmlCase);

	/// <summary>
	/// Evaluators run in ascending order; 0 is the default for implementations that do not set it.
	/// </summary>
	public int Priority => 0;
}
