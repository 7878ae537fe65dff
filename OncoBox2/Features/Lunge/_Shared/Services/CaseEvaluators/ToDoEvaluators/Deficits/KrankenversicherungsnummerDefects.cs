/*
 * Reports an overlong health insurance number from the DigiNet patient data, and only when the app
 * runs the DigiNet module. Evaluate looks the patient up by caseOverview.PatientId in the shared
 * DigiNetData dictionary and returns silently when the entry is absent or null. Otherwise it adds
 * a single deficit through AddDeficit when the number is longer than 10 characters.
 */
using OncoBox2.Core;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class KrankenversicherungsnummerDefects : ICaseEvaluator
{
    public int Priority => 0;

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        if (MainApp.Instance.Module != ModuleInfo.DigiNet)
        {
            return;
        }

        if (!MainApp.Instance.DataService.DigiNetData.TryGetValue(
                caseOverview.PatientId, out var digiNetPatient))
        {
            return;
        }

        var patient = MainApp.Instance.DataService.DigiNetData[caseOverview.PatientId];

        if (patient == null)
        {
            return;
        }

        // A null number counts as length 0 and raises nothing. A number with 11 characters raises
        // a deficit, and one with exactly 10 does not.
        if ((patient.BasicData.Krankenversicherungsnummer?.Length ?? 0) > 10)
        {
            const string fieldNames = "Krankenversichertennummer (DigiNet-XML)";
            const string comment = "Die Krankenversichertennummer hat mehr als 10 Zeichen. Es sind maximal 10 Zeichen erlaubt.";
            var xmlValues = patient.BasicData.Krankenversicherungsnummer ?? "";
            AddDeficit(caseOverview, fieldNames, comment, xmlValues);
        }
    }

    private static void AddDeficit(CaseOverview caseOverview, string fieldNames, string comment, string xmlValues)
    {
        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = fieldNames,
            Comments = comment,
            XmlValues = xmlValues
        });
    }
}
