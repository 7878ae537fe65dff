/*
 * Adds one Deficit for each follow-up entry in OriginalXmlData that has a report date (Meldedatum)
 * but leaves the active/passive follow-up field blank or whitespace-only, and shows the formatted
 * report date next to "leer".
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class FollowUPDefects : ICaseEvaluator
{
    public int Priority => 0;

    public void Evaluate(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        foreach (var followUp in caseOverview.OriginalXmlData.Follow_Up.Where(x => !string.IsNullOrWhiteSpace(x.Meldedatum) && string.IsNullOrWhiteSpace(x.Follow_Up_Aktiv_Passiv)))
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Meldedatum; Aktives/Passives Follow-Up",
                Comments = "Es wurde keine Angabe über ein Aktives/Passives Follow-Up gemacht.",
                XmlValues = followUp.Meldedatum.AsFormattedDate() + "; leer"
            });
        }
    }
}
