/*
 * Flags radiotherapy and systemic therapy entries whose end date falls before their start date,
 * adding one deficit per offending entry to the case overview's problem list. Evaluate runs the
 * two loops in turn over the XML case's arrays. Both loops parse the two date strings of an entry,
 * skip the entry when either yields no value, and compare only the calendar dates.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

/// <summary>
/// Prüft, ob das Enddatum eines Datumsfeldes nicht vor dem Beginndatum liegt
/// </summary>
public class DateChronologyDefects : ICaseEvaluator
{
    public int Priority => 0;
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        CheckRadiotherapies(caseOverview, xmlCase);
        CheckSystemictherapies(caseOverview, xmlCase);
    }

    private void CheckRadiotherapies(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        for (int index = 0; index < xmlCase.Strahlentherapie.Length; index++)
        {
            var start = xmlCase.Strahlentherapie[index].Strahlentherapie_Beginn.FromXmlDate();
            var end = xmlCase.Strahlentherapie[index].Strahlentherapie_Ende.FromXmlDate();
            var fieldName = "Enddatum Strahlentherapie; Beginndatum Strahlentherapie";
            var comment = "Das Enddatum der Strahlentherapie liegt vor dem Beginndatum der Strahlentherapie.";

            // Entries where FromXmlDate yields no value for either date are skipped, so a therapy
            // without an end date raises nothing here.
            if (start.HasValue && end.HasValue)
            {
                // Comparing .Date drops the time part, so an end on the same day as the start is
                // accepted; a start on the 10th and an end on the 9th of the same month is
                // flagged.
                if (end.Value.Date < start.Value.Date)
                {
                    // Each deficit carries the 1-based entry position, so the third entry yields
                    // "(3)", and it lists the values end first, matching the order in fieldName.
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = fieldName,
                        Comments = $"{comment} ({index + 1})",
                        XmlValues = $"{end.AsXmlDate()}; {start.AsXmlDate()}"
                    });
                }
            }
        }
    }

    private void CheckSystemictherapies(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        for (int index = 0; index < xmlCase.Systemtherapie.Length; index++)
        {
            var start = xmlCase.Systemtherapie[index].Systemtherapie_Beginn.FromXmlDate();
            var end = xmlCase.Systemtherapie[index].Systemtherapie_Ende.FromXmlDate();
            var fieldName = "Enddatum Systemtherapie; Beginndatum Systemtherapie";
            var comment = "Das Enddatum der Systemtherapie liegt vor dem Beginndatum der Systemtherapie.";

            if (start.HasValue && end.HasValue)
            {
                if (end.Value.Date < start.Value.Date)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = fieldName,
                        Comments = $"{comment} ({index + 1})",
                        XmlValues = $"{end.AsXmlDate()}; {start.AsXmlDate()}"
                    });
                }
            }
        }
    }
}
