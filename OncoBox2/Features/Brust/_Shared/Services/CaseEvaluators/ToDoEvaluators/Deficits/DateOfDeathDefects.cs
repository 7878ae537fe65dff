/*
 * Flags breast-cancer cases whose documented death date conflicts with other data. Each
 * inconsistency is appended to caseOverview.Problems as a Deficit. Evaluate first checks that the
 * death date and the "Tod tumorbedingt" field are documented together. It then always calls
 * CheckDateOrder, which returns at once when there is no death date. Otherwise it compares the
 * death date against every operation date, every radiotherapy and systemic therapy start and end
 * date, and the social-service contact date. The resulting deficits are appended in that order.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class DateOfDeathDefects : ICaseEvaluator
{
    public int Priority => 0;

    public void Evaluate(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        PatientOverview patientOverview = caseOverview.Patient;
        
        // A death date paired with a blank or whitespace-only tumor-related-death field yields a
        // deficit; the report shows the raw DeathDateXml next to "leer".
        if (patientOverview.DeathDate.HasValue == true
            && patientOverview.TumorRelatedDeath.Trim() == "")
        {
            caseOverview.Problems.Add(new()
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Sterbedatum; Tod tumorbedingt",
                Comments = "Es ist ein Sterbedatum dokumentiert, jedoch ist das Feld \"Tod tumorbedingt\" leer.",
                XmlValues = patientOverview.DeathDateXml + "; leer"
            });
        }

        // The reverse case is flagged only when the trimmed field matches J or N through
        // AnyValueOf; any other non-blank value without a death date produces nothing here.
        if (patientOverview.DeathDate.HasValue == false 
            && patientOverview.TumorRelatedDeath.Trim().AnyValueOf("J", "N"))
        {
            caseOverview.Problems.Add(new()
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Sterbedatum; Tod tumorbedingt",
                Comments = "Das Feld \"Tod tumorbedingt\" ist dokumentiert, jedoch ist das Sterbedatum nicht dokumentiert.",
                XmlValues = "leer" + "; " + patientOverview.TumorRelatedDeath
            });
        }

        // Runs after both presence checks, so date-order deficits always follow them in Problems.
        CheckDateOrder(caseOverview, xmlCase, patientOverview);
    }

    private static void CheckDateOrder(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase, PatientOverview patient)
    {
        // Without a death date there is nothing to order against, so none of the date comparisons
        // run.
        if (patient.DeathDate.HasValue == false) return;

        DateTime deathDate = patient.DeathDate!.Value;
        
        CheckOperationDate(caseOverview, xmlCase, patient, deathDate);
        CheckRadioTherapy(caseOverview, xmlCase, patient, deathDate);
        CheckSystemTherapy(caseOverview, xmlCase, patient, deathDate);

        
        // The lambda captures patient and xmlCase, so the CaseProblem is built only when
        // WhenDateBefore finds the contact date after the death date.
        WhenDateBefore(deathDate, xmlCase.Psychosozial.Sozialdienstkontakt, caseOverview, () => new()
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = "Sterbedatum; Beratung Sozialdienst",
            Comments = "Das Sterbedatum liegt vor dem Datum des Kontakts.",
            XmlValues = patient.DeathDateXml + "; " + xmlCase.Psychosozial.Sozialdienstkontakt
        });
    }

    /// <summary>
    /// Shared helper for single date fields: parses the XML string with FromXmlDate and calls
    /// deficitMaker only for a date strictly later than deathDate.
    /// </summary>
    private static void WhenDateBefore(DateTime deathDate, string? xmlDateString, CaseOverview caseOverview, Func<CaseProblem> deficitMaker)
    {
        var date = xmlDateString.FromXmlDate();
        // The comparison is strict, so a date equal to the death date is accepted; a string that
        // yields no date, such as an empty one, is skipped.
        if (date.HasValue && deathDate < date.Value)
        {
            caseOverview.Problems.Add(deficitMaker());
        }
    }
    
    private static void CheckSystemTherapy(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase, PatientOverview patient, DateTime deathDate)
    {
        // Each therapy entry is checked for both its start and its end, so one entry can add two
        // deficits. The message carries the 1-based position: a death on 2023-03-01 and an end
        // date of 2023-03-05 in the second entry gives "(2)".
        for (int i = 0; i < xmlCase.Systemtherapie.Length; i++)
        {
            string xml = xmlCase.Systemtherapie[i].Systemtherapie_Beginn;
            var date = xml.FromXmlDate();
            if (date.HasValue && deathDate < date.Value)
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Beginndatum Systemtherapie",
                    Comments = "Das Sterbedatum liegt vor dem Beginndatum der Systemtherapie. (" + (i + 1) + ")",
                    XmlValues = patient.DeathDateXml + "; " + xml
                });
            }
            
            xml = xmlCase.Systemtherapie[i].Systemtherapie_Ende;
            date = xml.FromXmlDate();
            if (date.HasValue && deathDate < date.Value)
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Enddatum Systemtherapie",
                    Comments = "Das Sterbedatum liegt vor dem Enddatum der Systemtherapie. (" + (i + 1) + ")",
                    XmlValues = patient.DeathDateXml + "; " + xml
                });
            }
        }
    }

    private static void CheckRadioTherapy(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase, PatientOverview patient, DateTime deathDate)
    {
        // Mirrors CheckSystemTherapy for radiotherapy entries, with the same strict comparison and
        // 1-based numbering in the message.
        for (int i = 0; i < xmlCase.Strahlentherapie.Length; i++)
        {
            string xml = xmlCase.Strahlentherapie[i].Strahlentherapie_Beginn;
            var date = xml.FromXmlDate();
            if (date.HasValue && deathDate < date.Value)
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Beginndatum Strahlentherapie",
                    Comments = "Das Sterbedatum liegt vor dem Beginndatum der Strahlentherapie. (" + (i + 1) + ")",
                    XmlValues = patient.DeathDateXml + "; " + xml
                });
            }
            
            xml = xmlCase.Strahlentherapie[i].Strahlentherapie_Ende;
            date = xml.FromXmlDate();
            if (date.HasValue && deathDate < date.Value)
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Enddatum Strahlentherapie",
                    Comments = "Das Sterbedatum liegt vor dem Enddatum der Strahlentherapie. (" + (i + 1) + ")",
                    XmlValues = patient.DeathDateXml + "; " + xml
                });
            }
        }
    }

    private static void CheckOperationDate(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase, PatientOverview patient, DateTime deathDate)
    {
        // Operations have only OP_Datum, so each operation adds at most one deficit; XmlValues
        // keeps the raw XML date string rather than a formatted one.
        for (int i = 0; i < xmlCase.Operation.Length; i++)
        {
            string xml = xmlCase.Operation[i].OP_Datum;
            var date = xml.FromXmlDate();
            if (date.HasValue && deathDate < date.Value)
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Sterbedatum; Datum Operation",
                    Comments = "Das Sterbedatum liegt vor dem Datum Operation. (" + (i + 1) + ")",
                    XmlValues = patient.DeathDateXml + "; " + xml
                });
            }
        }
    }
}
