/*
 * Flags radiotherapy and systemic therapy entries whose end date falls on an earlier calendar day
 * than their start date. Each offending entry adds one deficit to the case overview's problem
 * list. Evaluate runs the radiotherapy pass before the systemic pass, so radiotherapy problems are
 * listed first. Entries where either date gives no value from FromXmlDate are skipped.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class DateChronologyDefects
    : ICaseEvaluator
{
    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        CheckRadiotherapies(caseOverview, xmlCase);
        CheckSystemictherapies(caseOverview, xmlCase);
    }

    private void CheckRadiotherapies(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        for (int n = 0; n < xmlCase.Strahlentherapie.Length; n++)
        {
            DateTime? start = xmlCase.Strahlentherapie[n].Strahlentherapie_Beginn.FromXmlDate();
            DateTime? end = xmlCase.Strahlentherapie[n].Strahlentherapie_Ende.FromXmlDate();
            var fieldNames = "Enddatum Strahlentherapie; Beginndatum Strahlentherapie";
            var desc = "Das Enddatum der Strahlentherapie liegt vor dem Beginndatum der Strahlentherapie.";
            

            // Only the .Date parts are compared, so time of day is ignored: an end one calendar
            // day before the start is flagged, while an end on the same day as the start is not.
            if (
                start.HasValue &&
                end.HasValue &&
                end.Value.Date < start.Value.Date
            )
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = fieldNames,
                    Comments = $"{desc} ({n+1})",
                    XmlValues = end.AsXmlDate() + "; " + start.AsXmlDate()
                });
            }
        }
    }

    private void CheckSystemictherapies(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        for (int n = 0; n < xmlCase.Systemtherapie.Length; n++)
        {
            DateTime? start = xmlCase.Systemtherapie[n].Systemtherapie_Beginn.FromXmlDate();
            DateTime? end = xmlCase.Systemtherapie[n].Systemtherapie_Ende.FromXmlDate();
            var fieldNames = "Enddatum Systemtherapie; Beginndatum Systemtherapie";
            var desc = "Das Enddatum der Systemtherapie liegt vor dem Beginndatum der Systemtherapie.";
            

            // Applies the same rule as the radiotherapy check, with the date comparison nested
            // inside the presence test.
            if (
                start.HasValue &&
                end.HasValue
            )
            {
                if (end.Value.Date < start.Value.Date)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = fieldNames,
                        Comments = $"{desc} ({n+1})",
                        XmlValues = end.AsXmlDate() + "; " + start.AsXmlDate()
                    });
                }
            }
        }
    }
}
