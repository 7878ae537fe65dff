/*
 * Adds a Deficit problem for each radiotherapy and systemic therapy entry whose end date falls on
 * an earlier calendar day than its start date. Evaluate checks radiotherapies first and systemic
 * therapies second, so their problems are appended in that order.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class DateChronologyDefects : ICaseEvaluator
{
    public int Priority => 0;

    public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        CheckRadiotherapies(caseOverview, xmlCase);
        CheckSystemictherapies(caseOverview, xmlCase);
    }

    private void CheckRadiotherapies(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        // Uses an index loop rather than foreach because the 1-based position i + 1 is appended to
        // the comment to identify the entry.
        for (int i = 0; i < xmlCase.Strahlentherapie.Length; i++)
        {
            var startdate = xmlCase.Strahlentherapie[i].Strahlentherapie_Beginn.FromXmlDate();
            var enddate = xmlCase.Strahlentherapie[i].Strahlentherapie_Ende.FromXmlDate();

            string fields = $"Enddatum Strahlentherapie; Beginndatum Strahlentherapie";
            string text = $"Das Enddatum der Strahlentherapie liegt vor dem Beginndatum der Strahlentherapie.";

            // Entries where either date is absent, or where FromXmlDate yields no value, are
            // skipped rather than reported.
            if (startdate.HasValue && enddate.HasValue)
            {
                // Only the date parts are compared, so an end on the same day as the start is not
                // flagged; start 2021-03-10 and end 2021-03-09 on the first entry gives a comment
                // ending "(1)".
                if (enddate.Value.Date < startdate.Value.Date)
                {
                    // XmlValues lists the end date before the start date, in the same order as
                    // FieldNames.
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = fields,
                        Comments = $"{text} ({i + 1})",
                        XmlValues = $"{enddate.AsXmlDate()}; {startdate.AsXmlDate()}"
                    });
                }
            }
        }
    }

    private void CheckSystemictherapies(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        for (int i = 0; i < xmlCase.Systemtherapie.Length; i++)
        {
            // Same rule and message layout as the radiotherapy loop, applied to the systemic
            // therapy entries.
            var startdate = xmlCase.Systemtherapie[i].Systemtherapie_Beginn.FromXmlDate();
            var enddate = xmlCase.Systemtherapie[i].Systemtherapie_Ende.FromXmlDate();

            string fields = $"Enddatum Systemtherapie; Beginndatum Systemtherapie";
            string text = $"Das Enddatum der Systemtherapie liegt vor dem Beginndatum der Systemtherapie.";

            if (startdate.HasValue && enddate.HasValue)
            {
                if (enddate.Value.Date < startdate.Value.Date)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = fields,
                        Comments = $"{text} ({i + 1})",
                        XmlValues = $"{enddate.AsXmlDate()}; {startdate.AsXmlDate()}"
                    });
                }
            }
        }
    }
}
