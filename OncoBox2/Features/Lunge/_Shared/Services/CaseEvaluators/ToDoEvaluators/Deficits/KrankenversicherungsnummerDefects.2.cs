/*
 * In the DigiNet module only, looks up the case's patient in the DigiNet data and reports a health
 * insurance number longer than 10 characters.
 */
using OncoBox2.Core;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class KrankenversicherungsnummerDefects
    : ICaseEvaluator
{
    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // The check is skipped in every other module.
        if (MainApp.Instance.Module != ModuleInfo.DigiNet)
        {
            return;
        }

        // Checking the key first keeps the indexer on the next line from throwing for patients
        // absent from the DigiNet data.
        if(!MainApp.Instance.DataService.DigiNetData.TryGetValue(caseOverview.PatientId, out var _))
        {
            return;
        }

        DigiNetPatient patient = MainApp.Instance.DataService.DigiNetData[caseOverview.PatientId];

        if (patient == null)
        {
            return;
        }

        // A null number makes ?.Length null, the comparison is false, and nothing is reported. An
        // 11-character number is flagged, while a 10-character one passes.
        if(patient.BasicData.Krankenversicherungsnummer?.Length > 10)
        {
            var fieldNames = "Krankenversichertennummer (DigiNet-XML)";
            var desc = "Die Krankenversichertennummer hat mehr als 10 Zeichen. Es sind maximal 10 Zeichen erlaubt.";
            var xmlValues = patient.BasicData.Krankenversicherungsnummer ?? "";
            AddDeficit(caseOverview, fieldNames, desc, xmlValues);
        }
    }

    /// <summary>
    /// Wraps the given texts into a Deficit-type CaseProblem and appends it to the case's problem
    /// list.
    /// </summary>
    static void AddDeficit(CaseOverview caseOverview, string fieldNames, string comment, string xmlValues)
    {
        caseOverview.Problems.Add(
            new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = fieldNames,
                Comments = comment,
                XmlValues = xmlValues
            });
    }
}
