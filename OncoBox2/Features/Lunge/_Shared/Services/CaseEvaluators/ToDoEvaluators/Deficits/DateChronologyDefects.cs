/*
 * Flags every radiotherapy and systemic therapy entry whose end date falls before its start date,
 * adding one deficit per such entry to the case overview's problem list. Evaluate runs the
 * radiotherapy check first and then the systemic therapy check, so radiotherapy deficits are
 * listed first. Both loops follow the same steps: parse both dates, skip incomplete entries,
 * compare the days, then report.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class DateChronologyDefects : ICaseEvaluator
{
    public int Priority => 0;

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        CheckRadiotherapies(caseOverview, xmlCase);
        CheckSystemictherapies(caseOverview, xmlCase);
    }

    private void CheckRadiotherapies(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        for (var i = 0; i < xmlCase.Strahlentherapie.Length; i++)
        {
            var beginnDateTime = xmlCase.Strahlentherapie[i].Strahlentherapie_Beginn.FromXmlDate();
            var endeDateTime = xmlCase.Strahlentherapie[i].Strahlentherapie_Ende.FromXmlDate();
            const string fieldNames = "Enddatum Strahlentherapie; Beginndatum Strahlentherapie";
            const string comment = "Das Enddatum der Strahlentherapie liegt vor dem Beginndatum der Strahlentherapie.";

            // An entry is skipped when FromXmlDate gives no value for its start or its end, so a
            // therapy with only a start date raises nothing here.
            if (!beginnDateTime.HasValue || !endeDateTime.HasValue)
            {
                continue;
            }

            // Only calendar days are compared, so an end on the same day as the start passes. A
            // start on day 10 with an end on day 9 fails and is reported.
            if (endeDateTime.Value.Date >= beginnDateTime.Value.Date)
            {
                continue;
            }

            // The suffix is the one-based entry position, so the third radiotherapy is reported
            // with "(3)". XmlValues lists the end date before the start date, in the same order as
            // fieldNames.
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = fieldNames,
                Comments = $"{comment} ({i + 1})",
                XmlValues = $"{endeDateTime.AsXmlDate()}; {beginnDateTime.AsXmlDate()}"
            });
        }
    }

    private void CheckSystemictherapies(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        for (var i = 0; i < xmlCase.Systemtherapie.Length; i++)
        {
            var beginnDateTime = xmlCase.Systemtherapie[i].Systemtherapie_Beginn.FromXmlDate();
            var endeDateTime = xmlCase.Systemtherapie[i].Systemtherapie_Ende.FromXmlDate();
            const string fieldNames = "Enddatum Systemtherapie; Beginndatum Systemtherapie";
            const string comment = "Das Enddatum der Systemtherapie liegt vor dem Beginndatum der Systemtherapie.";

            // This follows the radiotherapy rule: a missing date skips the entry, and an end on
            // the same day as the start passes.
            if (!beginnDateTime.HasValue || !endeDateTime.HasValue)
            {
                continue;
            }

            if (endeDateTime.Value.Date >= beginnDateTime.Value.Date)
            {
                continue;
            }

            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = fieldNames,
                Comments = $"{comment} ({i + 1})",
                XmlValues = $"{endeDateTime.AsXmlDate()}; {beginnDateTime.AsXmlDate()}"
            });
        }
    }
}
