/*
 * Gives each case a category by running all five category checks and combining every match into
 * one flag value. A case that fits more than one category gets a warning and is marked unusable. A
 * case with no match keeps NotDefined and gets no problem.
 */
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.CategoryEvaluators;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators;

public class CaseCategoryEvaluator : ICaseEvaluator
{
	public int Priority => 10;

	private readonly ICategoryEvaluator[] _evaluators =
	[
		new CategoryNI(),
		new CategoryIV(),
		new CategoryZ(),
		new CategoryR(),
		new CategoryF()
	];

	public void Evaluate(CaseOverview caseOverview, OncoBoxProstataPatientFall xmlCase)
	{
		// The category starts as NotDefined and each match adds its flag to it.
		caseOverview.CaseCategory = ProstataCaseCategory.NotDefined;

		int matchCount = 0;
		foreach (var evaluator in _evaluators)
		{
			if (evaluator.CaseMatches(xmlCase))
			{
				// Flags are OR-ed, so two matches give a value that carries both, and the warning
				// text below shows that value.
				caseOverview.CaseCategory |= evaluator.Category;
				matchCount++;
			}
		}

		if (matchCount > 1)
		{
			caseOverview.Problems.Add(new CaseProblem { ProblemType = ProblemType.Warning, FieldNames = "", XmlValues = "", Comments = $"Cannot determine case category (several matches: {caseOverview.CaseCategory})" });
			caseOverview.IsNotUsable = true;
		}
	}
}
