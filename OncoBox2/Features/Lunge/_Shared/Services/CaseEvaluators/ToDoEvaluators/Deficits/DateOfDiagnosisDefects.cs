/*
 * Flags a Deficit for every histology, operation, radiotherapy start or systemic therapy start
 * date that lies before the case's diagnosis date. Cases without a diagnosis date are skipped
 * completely. Each check walks its XML array and passes the raw date string, field names and
 * message to AddDeficitWhenGroupDateAfter, which numbers the message by entry and hands a problem
 * factory to WhenDateAfter. Only WhenDateAfter parses and compares the date, so entries with
 * missing or unparsable dates add nothing.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

/// <summary>
/// Checks relation of diagnosis date to other dates.
/// </summary>
public class DateOfDiagnosisDefects : ICaseEvaluator
{
    public int Priority => 0;

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        CheckDateOrder(caseOverview, xmlCase);
    }

    /// <summary>
    ///  - DateOfDiagnosis vs. histology, operation, radiotherapy and systemic therapy dates
    /// </summary>
    private static void CheckDateOrder(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        if (caseOverview.DateDiagnosis == null)
        {
            // nothing to do
            return;
        }

        // The comparison uses the parsed DateDiagnosis from the overview, while the stored
        // XmlValues use the raw Diagnosedatum string from the XML.
        var diagnosisDate = caseOverview.DateDiagnosis.Value;

        // Each check adds its own problems independently, so a case can collect deficits from all
        // four groups.
        CheckHistologyDate(caseOverview, xmlCase, diagnosisDate);
        CheckOperationDate(caseOverview, xmlCase, diagnosisDate);
        CheckRadioTherapy(caseOverview, xmlCase, diagnosisDate);
        CheckSystemTherapy(caseOverview, xmlCase, diagnosisDate);
    }

    /// <summary>
    /// The comparison is strict: an entry dated the same as the diagnosis adds nothing. For
    /// example, diagnosis 2021-03-10 against an operation dated 2021-03-05 adds a problem. The
    /// factory is called only when a problem is actually added.
    /// </summary>
    private static void WhenDateAfter(DateTime diagnosisDate, string xmlDateString, CaseOverview caseOverview, Func<CaseProblem> deficitMaker)
    {
        var lymphectomieDate = xmlDateString.FromXmlDate();
        if (lymphectomieDate is not null && diagnosisDate > lymphectomieDate)
        {
            caseOverview.Problems.Add(deficitMaker());
        }
    }

    /// <summary>
    /// The 1-based entry number is appended to the comment, so index 0 gives "(1)". XmlValues joins
    /// the two raw date strings with "; ".
    /// </summary>
    private static void AddDeficitWhenGroupDateAfter(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, DateTime diagnosisDate, int i, string dateString, string fieldNames, string comment)
    {
        WhenDateAfter(diagnosisDate, dateString, caseOverview, () => new CaseProblem()
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = fieldNames,
            Comments = $"{comment} ({i + 1})",
            XmlValues = xmlCase.Diagnose.Diagnosedatum + "; " + dateString,
        });
    }

    private static void CheckHistologyDate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, DateTime diagnosisDate)
    {
        // Expects Histologie to be non-null; an empty array adds no problems.
        for (var tumorIndex = 0; tumorIndex < xmlCase.Histologie.Length; tumorIndex++)
        {
            var dateString = xmlCase.Histologie[tumorIndex].Tumor_Histologiedatum;
            var fieldNames = $"Diagnosedatum; Tumor Histologiedatum";
            var comment = $"Das Diagnosedatum liegt nach dem  Histologiedatum des Tumors.";
            AddDeficitWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, tumorIndex, dateString, fieldNames, comment);
        }
    }

    private static void CheckOperationDate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, DateTime diagnosisDate)
    {
        // Operation entries are numbered by their position in the Operation array.
        for (var tumorIndex = 0; tumorIndex < xmlCase.Operation.Length; tumorIndex++)
        {
            var dateString = xmlCase.Operation[tumorIndex].OP_Datum;
            var fieldNames = $"Diagnosedatum; Datum Operation";
            var comment = $"Das Diagnosedatum liegt nach dem Datum der Operation.";
            AddDeficitWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, tumorIndex, dateString, fieldNames, comment);
        }
    }

    private static void CheckRadioTherapy(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, DateTime diagnosisDate)
    {
        // Radiotherapy is compared by its start date only.
        for (var tumorIndex = 0; tumorIndex < xmlCase.Strahlentherapie.Length; tumorIndex++)
        {
            var dateString = xmlCase.Strahlentherapie[tumorIndex].Strahlentherapie_Beginn;
            var fieldNames = $"Diagnosedatum; Beginndatum Strahlentherapie";
            var comment = $"Das Diagnosedatum liegt nach dem Beginndatum der Strahlentherapie.";
            AddDeficitWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, tumorIndex, dateString, fieldNames, comment);
        }
    }

    private static void CheckSystemTherapy(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase, DateTime diagnosisDate)
    {
        // Systemic therapy is compared by its start date only.
        for (var tumorIndex = 0; tumorIndex < xmlCase.Systemtherapie.Length; tumorIndex++)
        {
            var dateString = xmlCase.Systemtherapie[tumorIndex].Systemtherapie_Beginn;
            var fieldNames = $"Diagnosedatum; Beginndatum Systemtherapie";
            var comment = $"Das Diagnosedatum liegt nach dem Beginndatum der Systemtherapie.";
            AddDeficitWhenGroupDateAfter(caseOverview, xmlCase, diagnosisDate, tumorIndex, dateString, fieldNames, comment);
        }
    }
}
