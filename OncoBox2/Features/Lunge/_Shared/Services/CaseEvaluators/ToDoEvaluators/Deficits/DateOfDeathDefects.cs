/*
 * Checks a patient's death data for consistency. The death date and the tumor-related-death field
 * must be documented together, and no operation, radiotherapy, systemic therapy or social service
 * contact may be dated after the death. Evaluate first compares the two death fields from
 * caseOverview.Patient. It then always calls CheckDateOrder, which returns early when there is no
 * death date and otherwise runs the section checks in a fixed order, appending deficits to
 * caseOverview.Problems.
 */
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class DateOfDeathDefects : ICaseEvaluator
{
    public int Priority => 0;

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase) 
    {
        var patient = caseOverview.Patient;

        // A death date combined with a blank or whitespace-only "Tod tumorbedingt" value gives one
        // deficit. The value is trimmed before the comparison.
        if (patient.DeathDate != null && patient.TumorRelatedDeath.Trim() == "") 
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Sterbedatum; Tod tumorbedingt",
                Comments = "Es ist ein Sterbedatum dokumentiert, jedoch ist das Feld \"Tod tumorbedingt\" leer.",
                XmlValues = $"{patient.DeathDateXml}; leer"
            });
        }
        else if (null == patient.DeathDate && patient.TumorRelatedDeath.Trim().AnyValueOf("J", "N"))
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Sterbedatum; Tod tumorbedingt",
                Comments = "Das Feld \"Tod tumorbedingt\" ist dokumentiert, jedoch ist das Sterbedatum nicht dokumentiert.",
                XmlValues = $"leer; {patient.TumorRelatedDeath}"
            });
        }
        
        // This runs whichever branch above was taken, so date-order deficits can appear alongside
        // a missing-field deficit.
        CheckDateOrder(caseOverview, xmlCase, patient);
    }
    
    private static void CheckDateOrder(
        CaseOverview caseOverview,
        OncoBoxLungePatientFall xmlCase,
        PatientOverview patient)
    {
        var deathDate = patient.DeathDate;

        if (!deathDate.HasValue)
        {
            return;
        }

        // Deficits are appended in this order: operations, radiotherapies, systemic therapies,
        // then the social service contact.
        CheckOperationDate(caseOverview, xmlCase, patient, deathDate.Value);
        CheckRadioTherapy(caseOverview, xmlCase, patient, deathDate.Value);
        CheckSystemTherapy(caseOverview, xmlCase, patient, deathDate.Value);

        // The social service contact is a single date string, not a list, so it yields at most one
        // deficit and carries no position suffix.
        WhenDateBefore(deathDate.Value, xmlCase.Psychosozial.Sozialdienstkontakt, caseOverview,
            () => new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Sterbedatum; Beratung Sozialdienst",
                Comments = "Das Sterbedatum liegt vor dem Datum des Kontakts.",
                XmlValues = patient.DeathDateXml + "; " + xmlCase.Psychosozial.Sozialdienstkontakt
            });
    }

    /// <summary>
    /// Parses xmlDateString and calls deficitMaker only when the parsed date is strictly later than
    /// deathDate, so the CaseProblem is built only when it is needed. Nothing is added for a date
    /// on or before the death date, or for a string that FromXmlDate gives no value for.
    /// </summary>
    private static void WhenDateBefore(DateTime deathDate, string xmlDateString, CaseOverview caseOverview, Func<CaseProblem> deficitMaker)
    {
        var dateTime = xmlDateString.FromXmlDate();
        
        if (!dateTime.HasValue || !(deathDate < dateTime.Value))
        {
            return;
        }
        
        caseOverview.Problems.Add(deficitMaker());
    }

    private static void CheckSystemTherapy(
        CaseOverview caseOverview,
        OncoBoxLungePatientFall xmlCase,
        PatientOverview patient,
        DateTime deathDate)
    {
        // Each entry is checked against both its start and its end date, so one entry can yield
        // two deficits, each tagged with its one-based position.
        for (var i = 0; i < xmlCase.Systemtherapie.Length; i++)
        {
            var dateString = xmlCase.Systemtherapie[i].Systemtherapie_Beginn;
            var beginnDateTime = dateString.FromXmlDate();

            // The comparison is strict, so a start equal to the death date passes.
            if (beginnDateTime != null && deathDate < beginnDateTime.Value)
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Beginndatum Systemtherapie",
                    Comments = $"Das Sterbedatum liegt vor dem Beginndatum der Systemtherapie. ({i + 1})",
                    XmlValues = $"{patient.DeathDateXml}; {dateString}"
                });
            }

            dateString = xmlCase.Systemtherapie[i].Systemtherapie_Ende;
            var endeDateTime = dateString.FromXmlDate();

            // XmlValues shows the end date string as it was documented, without reformatting.
            if (endeDateTime != null && deathDate < endeDateTime.Value)
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Enddatum Systemtherapie",
                    Comments = $"Das Sterbedatum liegt vor dem Enddatum der Systemtherapie. ({i + 1})",
                    XmlValues = $"{patient.DeathDateXml}; {dateString}"
                });
            }
        }
    }

    private static void CheckRadioTherapy(
        CaseOverview caseOverview,
        OncoBoxLungePatientFall xmlCase,
        PatientOverview patient,
        DateTime deathDate)
    {
        for (var i = 0; i < xmlCase.Strahlentherapie.Length; i++)
        {
            var dateString = xmlCase.Strahlentherapie[i].Strahlentherapie_Beginn;
            var beginnDateTime = dateString.FromXmlDate();

            if (beginnDateTime != null && deathDate < beginnDateTime.Value)
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Beginndatum Strahlentherapie",
                    Comments = $"Das Sterbedatum liegt vor dem Beginndatum der Strahlentherapie. ({i + 1})",
                    XmlValues = $"{patient.DeathDateXml}; {dateString}"
                });
            }

            dateString = xmlCase.Strahlentherapie[i].Strahlentherapie_Ende;
            // The end date is parsed into the variable that held the start date, so this second
            // check compares the end date with the death date.
            beginnDateTime = dateString.FromXmlDate();

            if (beginnDateTime != null && deathDate < beginnDateTime.Value)
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Enddatum Strahlentherapie",
                    Comments = $"Das Sterbedatum liegt vor dem Enddatum der Strahlentherapie. ({i + 1})",
                    XmlValues = $"{patient.DeathDateXml}; {dateString}"
                });
            }
        }
    }

    private static void CheckOperationDate(
        CaseOverview caseOverview,
        OncoBoxLungePatientFall xmlCase,
        PatientOverview patient,
        DateTime deathDate)
    {
        // Adds one deficit for each operation whose OP_Datum is strictly after the death date,
        // tagged with the operation's one-based position.
        for (var i = 0; i < xmlCase.Operation.Length; i++)
        {
            var dateString = xmlCase.Operation[i].OP_Datum;

            var beginnDateTime = dateString.FromXmlDate();
            if (beginnDateTime != null && deathDate < beginnDateTime.Value)
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Datum Operation",
                    Comments = $"Das Sterbedatum liegt vor dem Datum Operation. ({i + 1})",
                    XmlValues = $"{patient.DeathDateXml}; {dateString}"
                });
            }
        }
    }
}
