/*
 * Adds one deficit for every follow-up that has a report date but no active/passive indication,
 * listing that report date in the problem.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

/// <summary>
/// Prüft, ob in einem Follow-Up alle nötigen Angaben gemacht worden sind.
/// </summary>
public class FollowUPDefects : ICaseEvaluator
{
    public int Priority => 0;
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // The follow-ups are read from caseOverview.OriginalXmlData rather than from the xmlCase
        // parameter. Follow-ups without a Meldedatum are not examined at all.
        IEnumerable<OncoBoxDarmPatientFallFollow_Up> followUPsWithWrongStatus =
            caseOverview.OriginalXmlData.Follow_Up
                .Where(x => !string.IsNullOrWhiteSpace(x.Meldedatum) &&
                            string.IsNullOrWhiteSpace(x.Follow_Up_Aktiv_Passiv)
                );

        foreach (OncoBoxDarmPatientFallFollow_Up followUp in followUPsWithWrongStatus)
        {
            // AsFormattedDate is applied to the raw Meldedatum string for display, and the missing
            // field is always shown as "leer".
            caseOverview.Problems.Add(
                new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Meldedatum; Aktives/Passives Follow-Up",
                    Comments = "Es wurde keine Angabe über ein Aktives/Passives Follow-Up gemacht.",
                    XmlValues = $"{followUp.Meldedatum.AsFormattedDate()}; leer"
                }
            );
        }
    }
}
