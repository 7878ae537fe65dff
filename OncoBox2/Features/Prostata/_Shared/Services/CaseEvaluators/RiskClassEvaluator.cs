/*
 * Assigns a risk class by trying six risk rules in a fixed order and taking the first that
 * matches, and in debug mode logs the result as an informational problem. It reads the case
 * category already stored on the overview, so that category must be set before Evaluate runs.
 */
using OncoBox2.Core;
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.RiskEvaluators;
using OncoBox2.Xml.Prostata;
using OncoBox2.Xml.Prostata.Fields.Patient.Fall.Diagnose;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators;
public class RiskClassEvaluator : ICaseEvaluator
{
    /// <summary>
    /// Order matters because the rules overlap and the first match wins: a T3a N0 M0 case with PSA
    /// 25 fits both locally advanced and local high, and is classed locally advanced because that
    /// rule comes earlier.
    /// </summary>
    private readonly IRiskClassEvaluator[] _evaluators =
    [
        new RiskAdvancedM1(),
        new RiskLocallyAdvancedN1(),
        new RiskLocallyAdvanced(),
        new RiskLocalHigh(),
        new RiskLocalIntermediate(),
        new RiskLocalLow(),
    ];

    public int Priority => 20;

    public void Evaluate(CaseOverview caseOverview, OncoBoxProstataPatientFall xmlCase)
    {
        caseOverview.RiskClass = this.GetRiskClass(caseOverview, xmlCase);

        if (AppConstants.IsDebugModeON)
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Info,
                FieldNames = "Risikoklassifizierung",
                XmlValues = "for testing...",
                Comments = $"Risk class: {caseOverview.RiskClassName} ({caseOverview.RiskClass})",
            });
        }
    }

    private ProstataRiskClass GetRiskClass(CaseOverview caseOverview, OncoBoxProstataPatientFall xmlCase)
    {
        // Only categories NI and IV get a risk class; every other category yields NotDefined
        // without consulting the rules.
        if (caseOverview.CaseCategory != ProstataCaseCategory.NI &&
            caseOverview.CaseCategory != ProstataCaseCategory.IV)
        {
            return ProstataRiskClass.NotDefined;
        }

        var instance = _evaluators.FirstOrDefault(s => s.CaseMatches(xmlCase));
        return instance is not null
            ? instance.RiskClass
            : ProstataRiskClass.NotDefined;
    }
}
