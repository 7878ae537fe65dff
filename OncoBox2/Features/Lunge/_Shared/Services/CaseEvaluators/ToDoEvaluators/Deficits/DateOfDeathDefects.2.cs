/*
 * Checks that a patient's death date agrees with the tumor-related-death field, and that no
 * treatment or contact is dated after death. Evaluate first runs two checks in opposite
 * directions: a death date without a cause, and a cause without a death date. It then calls
 * CheckDateOrder. CheckDateOrder stops when there is no death date. Otherwise it compares the
 * death date against operations, radiotherapy, systemic therapy and the social service contact, in
 * that order. Every mismatch adds one deficit to caseOverview.Problems.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class DateOfDeathDefects
    : ICaseEvaluator
{
    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var patient = caseOverview.Patient;

        // Trimming makes a whitespace-only value count as empty, the same as a blank one.
        if (patient.DeathDate.HasValue && patient.TumorRelatedDeath.Trim() == "")
        {
            caseOverview.Problems.Add
            (
                new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Tod tumorbedingt",
                    Comments = "Es ist ein Sterbedatum dokumentiert, jedoch ist das Feld \"Tod tumorbedingt\" leer.",
                    XmlValues = $"{patient.DeathDateXml}; leer"
                }
            );
        }

        // Only the trimmed values J and N trigger this check, so other non-blank values with no
        // death date are not reported here. XmlValues still shows the untrimmed field.
        if (!patient.DeathDate.HasValue && patient.TumorRelatedDeath.Trim().AnyValueOf(new[] { "J", "N" }))
        {
            caseOverview.Problems.Add
            (
                new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Tod tumorbedingt",
                    Comments = "Das Feld \"Tod tumorbedingt\" ist dokumentiert, jedoch ist das Sterbedatum nicht dokumentiert.",
                    XmlValues = $"leer; {patient.TumorRelatedDeath}"
                }
            );
        }

        // Runs whatever the two checks above found.
        CheckDateOrder(caseOverview, xmlCase, patient);
    }

    /// <summary>
    /// The death date is unwrapped once and passed as a plain DateTime to each check. The order of
    /// the calls sets the order of the problems in the list.
    /// </summary>
    static void CheckDateOrder(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, PatientOverview patient)
    {
        var deathDate = patient.DeathDate;

        if (!deathDate.HasValue)
        {
            return;
        }

        CheckOperationDate(caseOverview, xmlCase, patient, deathDate.Value);

        CheckRadioTherapy(caseOverview, xmlCase, patient, deathDate.Value);

        CheckSystemTherapy(caseOverview, xmlCase, patient, deathDate.Value);

        // There is only one social service contact date, so this problem carries no entry number.
        WhenDateBefore
        (
            deathDate.Value,
            xmlCase.Psychosozial.Sozialdienstkontakt,
            caseOverview,
            () => new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Sterbedatum; Beratung Sozialdienst",
                Comments = "Das Sterbedatum liegt vor dem Datum des Kontakts.",
                XmlValues = patient.DeathDateXml + "; " + xmlCase.Psychosozial.Sozialdienstkontakt
            }
        );
    }

    /// <summary>
    /// deficitMaker is invoked only when the date is after death, so the problem and its strings
    /// are built only when they are needed. The comparison is a strict &lt; on full DateTime
    /// values: a date equal to the death date is not flagged. A blank or unconvertible string that
    /// gives no value is ignored.
    /// </summary>
    static void WhenDateBefore
    (
        DateTime deathDate,
        string xmlDateString,
        CaseOverview caseOverview,
        Func<CaseProblem> deficitMaker
    )
    {
        var date = xmlDateString.FromXmlDate();
        if (date.HasValue && deathDate < date.Value)
        {
            caseOverview.Problems.Add
            (deficitMaker());
        }
    }

    /// <summary>
    /// Start and end are checked independently, so one entry can produce two problems. XmlValues
    /// reports the raw XML strings rather than reformatted dates.
    /// </summary>
    static void CheckSystemTherapy(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, PatientOverview patient, DateTime deathDate)
    {
        for (int n = 0; n < xmlCase.Systemtherapie.Length; n++)
        {
            var xmlStartDate = xmlCase.Systemtherapie[n].Systemtherapie_Beginn;
            var start = xmlStartDate.FromXmlDate();

            if (start.HasValue && deathDate < start.Value)
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Beginndatum Systemtherapie",
                    Comments = $"Das Sterbedatum liegt vor dem Beginndatum der Systemtherapie. ({n+1})",
                    XmlValues = patient.DeathDateXml + "; " + xmlStartDate
                });
            }

            var xmlEndDate = xmlCase.Systemtherapie[n].Systemtherapie_Ende;
            var end = xmlEndDate.FromXmlDate();

            if (end.HasValue && deathDate < end.Value)
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Enddatum Systemtherapie",
                    Comments = $"Das Sterbedatum liegt vor dem Enddatum der Systemtherapie. ({n+1})",
                    XmlValues = patient.DeathDateXml + "; " + xmlEndDate
                });
            }
        }
    }

    /// <summary>
    /// Mirrors CheckSystemTherapy for radiotherapy entries, with the same 1-based numbering and
    /// independent start and end checks.
    /// </summary>
    static void CheckRadioTherapy(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, PatientOverview patient, DateTime deathDate)
    {
        for (int n = 0; n < xmlCase.Strahlentherapie.Length; n++)
        {
            var xmlStartDate = xmlCase.Strahlentherapie[n].Strahlentherapie_Beginn;
            var start = xmlStartDate.FromXmlDate();

            if (start.HasValue && deathDate < start.Value)
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Beginndatum Strahlentherapie",
                    Comments = $"Das Sterbedatum liegt vor dem Beginndatum der Strahlentherapie. ({n+1})",
                    XmlValues = patient.DeathDateXml + "; " + xmlStartDate
                });
            }

            var xmlEndDate = xmlCase.Strahlentherapie[n].Strahlentherapie_Ende;
            var end = xmlEndDate.FromXmlDate();

            if (end.HasValue && deathDate < end.Value)
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Enddatum Strahlentherapie",
                    Comments = $"Das Sterbedatum liegt vor dem Enddatum der Strahlentherapie. ({n+1})",
                    XmlValues = patient.DeathDateXml + "; " + xmlEndDate
                });
            }
        }
    }

    /// <summary>
    /// Each operation whose date is after death yields one problem, numbered by its 1-based
    /// position.
    /// </summary>
    static void CheckOperationDate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, PatientOverview patient, DateTime deathDate)
    {
        for (int n = 0; n < xmlCase.Operation.Length; n++)
        {
            var xmlDate = xmlCase.Operation[n].OP_Datum;
            var date = xmlDate.FromXmlDate();

            if (date.HasValue && deathDate < date.Value)
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Datum Operation",
                    Comments = $"Das Sterbedatum liegt vor dem Datum Operation. ({n+1})",
                    XmlValues = patient.DeathDateXml + "; " + xmlDate
                });
            }
        }
    }
}
