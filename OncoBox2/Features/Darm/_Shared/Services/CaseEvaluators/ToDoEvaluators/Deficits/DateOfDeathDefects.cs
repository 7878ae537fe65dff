/*
 * Checks the documented death date for consistency: a death date needs the "Tod tumorbedingt"
 * field filled, a "J" or "N" in that field needs a death date, and no operation, radiotherapy,
 * systemic therapy or social-service contact may be dated after death. Evaluate runs the two
 * field-pair checks on the patient overview and then CheckDateOrder. CheckDateOrder returns early
 * when there is no death date and otherwise hands the death date to one helper per kind of record.
 * Each violation adds its own deficit to caseOverview.Problems, so one case can collect several.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

/// <summary>
/// Prüft, ob im Sterbedatum und im Feld Tod tumorbedingt kein leer, ob Sterbedatum nach Operationsdatum oder Beratung
/// Sozialdienst liegt.
/// </summary>
public class DateOfDeathDefects : ICaseEvaluator
{
    public int Priority => 0;
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        // The death date comes from the PatientOverview, while the tumour-related flag is read
        // from the patient's original XML master data.
        PatientOverview patient = caseOverview.Patient;

        // Null-conditional access and the empty-string fallback turn a missing Stammdaten block or
        // field into an empty value, so the checks below need no null handling.
        string patientTumorbedingt = patient.OriginalXmlData.Stammdaten?.Tod_tumorbedingt?.Trim() ?? string.Empty;

        if (patient.DeathDate.HasValue && string.IsNullOrWhiteSpace(patientTumorbedingt))
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Sterbedatum; Tod tumorbedingt",
                Comments = "Es ist ein Sterbedatum dokumentiert, jedoch ist das Feld \"Tod tumorbedingt\" leer.",
                XmlValues = $"{patient.DeathDateXml}; leer"
            });
        }

        if (!patient.DeathDate.HasValue)
        {
            // Only the exact codes J and N count as documented here; any other non-empty value
            // without a death date raises nothing.
            if (patientTumorbedingt == "J" || patientTumorbedingt == "N")
            {
                caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Tod tumorbedingt",
                    Comments = "Das Feld \"Tod tumorbedingt\" ist dokumentiert, jedoch ist das Sterbedatum nicht dokumentiert.",
                    XmlValues = $"leer; {patientTumorbedingt}"
                });
            }
        }

        // Runs whatever the outcome of the checks above, so a case can report both a missing field
        // and a date order problem.
        CheckDateOrder(caseOverview, xmlCase, patient);
    }

    private static void CheckDateOrder(
        CaseOverview caseOverview,
        OncoBoxDarmPatientFall xmlCase,
        PatientOverview patient
    )
    {
        DateTime? deathDate = patient.DeathDate;

        // Without a death date there is nothing to compare against, so none of the date order
        // checks run.
        if (deathDate == null)
        {
            return;
        }

        CheckOperationDate(caseOverview, xmlCase, patient, deathDate.Value);
        CheckRadioTherapy(caseOverview, xmlCase, patient, deathDate.Value);
        CheckSystemTherapy(caseOverview, xmlCase, patient, deathDate.Value);

        // The contact date is a single string on the Psychosozial block, so it goes through
        // WhenDateBefore; the lambda builds the problem only when the comparison fails.
        WhenDateBefore(deathDate.Value, xmlCase.Psychosozial.Sozialdienstkontakt, caseOverview, () =>
            new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Sterbedatum; Beratung Sozialdienst",
                Comments = "Das Sterbedatum liegt vor dem Datum des Kontakts.",
                XmlValues = $"{patient.DeathDateXml}; {xmlCase.Psychosozial.Sozialdienstkontakt}"
            }
        );
    }

    /// <summary>
    /// Parses xmlDateString and adds the problem produced by deficitMaker only when the string
    /// yields a date later than deathDate; a string that yields no value, or a date equal to the
    /// death date, adds nothing.
    /// </summary>
    private static void WhenDateBefore(
        DateTime deathDate,
        string xmlDateString,
        CaseOverview caseOverview,
        Func<CaseProblem> deficitMaker
    )
    {
        DateTime? compareDate = xmlDateString.FromXmlDate();

        if (compareDate.HasValue)
        {
            // The comparison is strict, so an equal date is accepted.
            if (deathDate < compareDate.Value)
            {
                caseOverview.Problems.Add(deficitMaker());
            }
        }
    }

    /// <summary>
    /// For each systemic therapy entry, compares both the start and the end date against the death
    /// date, so one entry can add up to two deficits, each tagged with its 1-based entry position.
    /// </summary>
    private static void CheckSystemTherapy(
        CaseOverview caseOverview,
        OncoBoxDarmPatientFall xmlCase,
        PatientOverview patient,
        DateTime deathDate
    )
    {
        for (int index = 0; index < xmlCase.Systemtherapie.Length; index++)
        {
            string beginDateString = xmlCase.Systemtherapie[index].Systemtherapie_Beginn;
            DateTime? beginDate = beginDateString.FromXmlDate();

            if (beginDate.HasValue)
            {
                if (deathDate < beginDate.Value)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = "Sterbedatum; Beginndatum Systemtherapie",
                        Comments = $"Das Sterbedatum liegt vor dem Beginndatum der Systemtherapie. ({index + 1})",
                        XmlValues = $"{patient.DeathDateXml}; {beginDateString}"
                    });
                }
            }

            // The same variables now hold the end date string and its parsed value, and that end
            // date string is what the second deficit reports in XmlValues.
            beginDateString = xmlCase.Systemtherapie[index].Systemtherapie_Ende;
            beginDate = beginDateString.FromXmlDate();

            if (beginDate.HasValue)
            {
                if (deathDate < beginDate.Value)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = "Sterbedatum; Enddatum Systemtherapie",
                        Comments = $"Das Sterbedatum liegt vor dem Enddatum der Systemtherapie. ({index + 1})",
                        XmlValues = $"{patient.DeathDateXml}; {beginDateString}"
                    });
                }
            }
        }
    }

    /// <summary>
    /// Same check as CheckSystemTherapy, applied to the start and end dates of the radiotherapy
    /// entries.
    /// </summary>
    private static void CheckRadioTherapy(
        CaseOverview caseOverview,
        OncoBoxDarmPatientFall xmlCase,
        PatientOverview patient,
        DateTime deathDate
    )
    {
        for (int index = 0; index < xmlCase.Strahlentherapie.Length; index++)
        {
            string beginDateString = xmlCase.Strahlentherapie[index].Strahlentherapie_Beginn;
            DateTime? beginDate = beginDateString.FromXmlDate();

            if (beginDate.HasValue)
            {
                if (deathDate < beginDate.Value)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = "Sterbedatum; Beginndatum Strahlentherapie",
                        Comments = $"Das Sterbedatum liegt vor dem Beginndatum der Strahlentherapie. ({index + 1})",
                        XmlValues = $"{patient.DeathDateXml}; {beginDateString}"
                    });
                }
            }

            beginDateString = xmlCase.Strahlentherapie[index].Strahlentherapie_Ende;
            beginDate = beginDateString.FromXmlDate();

            if (beginDate.HasValue)
            {
                if (deathDate < beginDate.Value)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = "Sterbedatum; Enddatum Strahlentherapie",
                        Comments = $"Das Sterbedatum liegt vor dem Enddatum der Strahlentherapie. ({index + 1})",
                        XmlValues = $"{patient.DeathDateXml}; {beginDateString}"
                    });
                }
            }
        }
    }

    /// <summary>
    /// Adds one deficit for each operation whose OP_Datum lies after the death date, reporting the
    /// raw date string as documented.
    /// </summary>
    private static void CheckOperationDate(
        CaseOverview caseOverview,
        OncoBoxDarmPatientFall xmlCase,
        PatientOverview patient,
        DateTime deathDate
    )
    {
        for (int index = 0; index < xmlCase.Operation.Length; index++)
        {
            string operationDateString = xmlCase.Operation[index].OP_Datum;
            DateTime? operationDate = operationDateString.FromXmlDate();

            if (operationDate.HasValue)
            {
                if (deathDate < operationDate.Value)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = "Sterbedatum; Datum Operation",
                        Comments = $"Das Sterbedatum liegt vor dem Datum Operation. ({index + 1})",
                        XmlValues = $"{patient.DeathDateXml}; {operationDateString}"
                    });
                }
            }
        }
    }
}
