using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators;

public interface ICaseEvaluator
{
	void Evaluate(CaseOverview caseOverview, OncoBoxProstataPatientFall xmlCase);

	/// <summary>
	/// Evaluators run in ascending order.
	/// </summary>
	int Priority { get; }
}
