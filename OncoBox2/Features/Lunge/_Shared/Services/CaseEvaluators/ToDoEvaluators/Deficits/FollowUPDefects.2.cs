/*
 * Adds a deficit for each follow-up entry that has a report date but leaves the active/passive
 * field blank. It reads the follow-ups from caseOverview.OriginalXmlData, not from the xmlCase
 * argument.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class FollowUPDefects
    : ICaseEvaluator
{
    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // Entries without a Meldedatum are ignored entirely. Whitespace counts as blank in both
        // fields.
        foreach (var item in caseOverview.OriginalXmlData.Follow_Up
            .Where(x => !string.IsNullOrWhiteSpace(x.Meldedatum) && string.IsNullOrWhiteSpace(x.Follow_Up_Aktiv_Passiv)))
        {
            caseOverview.Problems.Add(
            new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Meldedatum; Aktives/Passives Follow-Up",
                Comments = $"Es wurde keine Angabe über ein Aktives/Passives Follow-Up gemacht.",
                XmlValues = $"{item.Meldedatum.AsFormattedDate()}; leer"
            });
        }
    }
}
