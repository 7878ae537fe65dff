using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

/// <summary>
/// Checks relation of a date to other dates for warnings (not for deficits!).
///
/// These require know-how in the area and should be carefully added.
/// </summary>
public class DateChronologyWarnings : ICaseEvaluator
{
    public int Priority => 0;

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        CheckDateSystemicherapyAndTumourkonfPrae(caseOverview, xmlCase);
    }

    /// <summary>
    /// Checks that the dates of systemic therapy are all after the date of the pre. tumor confernece.
    /// </summary>
    private void CheckDateSystemicherapyAndTumourkonfPrae(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // Only pre-therapy conferences ("praeth") with a parseable date count, and the earliest
        // one is taken. A therapy is warned about only when it starts before that first
        // conference.
        var prae = xmlCase.Tumorkonferenz.Where(t => t.Tumorkonferenz_Typ == "praeth" && t.Tumorkonferenz_Datum.FromXmlDate().HasValue).OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate()).FirstOrDefault();
        // Without such a conference there is nothing to compare against, so no warning is raised.
        if (prae == null)
        {
            return;
        }

        var dateTumourkonferenz = prae.Tumorkonferenz_Datum.FromXmlDate();

        for (int i = 0; i < xmlCase.Systemtherapie.Length; i++)
        {
            var dateSystemtherapieBegin = xmlCase.Systemtherapie[i].Systemtherapie_Beginn.FromXmlDate();
            var fieldNames = "Beginndatum Systemtherapie; Datum Tumorkonferenz";
            string comment = "Das Datum der präth. Tumorkonferenz liegt nach dem Beginndatum der Systemtherapie.";

            if (dateSystemtherapieBegin is not null && dateTumourkonferenz is not null)
            {
                // Only calendar days are compared, so a start on the same day as the conference is
                // not warned. Entries with no parseable start are skipped.
                if (dateSystemtherapieBegin.Value.Date < dateTumourkonferenz.Value.Date)
                {
                    // This is a warning, not a deficit, and the entry number is one-based.
                    caseOverview.Problems.Add(
                        new CaseProblem
                        {
                            ProblemType = ProblemType.Warning,
                            FieldNames = fieldNames,
                            Comments = $"{comment} ({i + 1})",
                            XmlValues = dateSystemtherapieBegin.AsXmlDate() + "; " + dateTumourkonferenz.AsXmlDate(),
                        });
                }
            }
        }
    }
}
