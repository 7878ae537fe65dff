/*
 * Marks the case as not usable when the category already stored on the case overview is Unknown.
 * It reads only CaseCategory from the overview and nothing from the XML, so the result depends on
 * that value having been set before this evaluator runs.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable;

/// <summary>
/// OBSS-113
/// </summary>
public class CaseCategoryUnusable : ICaseEvaluator
{
    public int Priority => 30;
    
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        if (caseOverview.CaseCategory == DarmCaseCategory.Unknown)
        {
            caseOverview.IsNotUsable = true;
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.NotUsable,
                FieldNames = "Fallkategorie",
                Comments = "Die Fallkategorie kann nicht bestimmt werden. Bitte prüfen Sie die Vollständigkeit der Angaben.",
                XmlValues = "leer"
            });
        }
    }
}
