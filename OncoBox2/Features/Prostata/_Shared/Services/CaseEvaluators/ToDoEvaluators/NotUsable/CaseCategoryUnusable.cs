/*
 * Marks a case as not usable and records a NotUsable problem asking for complete data when no case
 * category could be determined; cases with any category are left unchanged. It relies on the
 * category having been set on the overview beforehand.
 */
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable;
public class CaseCategoryUnusable : ICaseEvaluator
{
    public int Priority => 30;

    public void Evaluate(CaseOverview caseOverview, OncoBoxProstataPatientFall xmlCase)
    {
        if (caseOverview.CaseCategory is ProstataCaseCategory.NotDefined)
        {
            caseOverview.IsNotUsable = true;

            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Fallkategorie",
                Comments = "Die Fallkategorie kann nicht bestimmt werden. Bitte prüfen Sie die Vollständigkeit der Angaben.",
                XmlValues = "leer",
            });
        }

        return;
    }
}
