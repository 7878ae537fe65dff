/*
 * Marks the case as not usable and records one NotUsable problem when the age-at-diagnosis value
 * is null, empty or only whitespace. Any other text passes without a problem, including text that
 * is not a number.
 */
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable;

/// <summary>
/// OBSS-187
/// </summary>
public class AgeAtDiagnosisUnusable : ICaseEvaluator
{
    public int Priority => 0;
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var ageAtDiagnosisAsXmlValue = xmlCase.Diagnose.Alter;
        if (string.IsNullOrWhiteSpace(ageAtDiagnosisAsXmlValue))
        {
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Alter bei Diagnose",
                Comments = "Das Alter bei Diagnose ist leer.",
                XmlValues = "leer"
            });
        }
    }
}
