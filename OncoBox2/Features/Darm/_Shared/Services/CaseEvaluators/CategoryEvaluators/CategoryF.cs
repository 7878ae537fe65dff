/*
 * Decides whether a case falls into category F. Certification must be Item1 and every tumor
 * manifestation must be Item2. At least one distant-metastasis group must also have a known
 * localisation and a parseable diagnosis date.
 */
using OncoBox2.Extensions;
using OncoBox2.Xml.Darm;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Fernmetastase.Fernmetastase_Lokalisation;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.CategoryEvaluators;

class CategoryF : ICategoryEvaluator
{
    public CategoryF()
    {
    }

    public DarmCaseCategory Category => DarmCaseCategory.F;

    public bool CaseMatches(OncoBoxDarmPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        if (diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item1)
        {
            return false;
        }

        // All alone would accept an empty list. This Any check makes sure at least one
        // manifestation exists before the All check rejects any other value.
        if (!diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.Item2))
        {
            return false;
        }

        if (!diagnose.Tumormanifestation.All(v => v == tumormanifestation_mehrfachtypWert.Item2))
        {
            return false;
        }

        /* Fernmetastase */
        if (!xmlCase.Fernmetastase.Any(group => ValidFernmetastaseGroup(group)))
        {
            return false;
        }

        return true;
    }

    private bool ValidFernmetastaseGroup(OncoBoxDarmPatientFallFernmetastase group)
    {
        if (!Fernmetastase_Lokalisation_values.All.Contains(group.Fernmetastase_Lokalisation))
        {
            return false;
        }

        if (group.Fernmetastase_Diagnosedatum.FromXmlDate() == null)
        {
            return false;
        }

        return true;
    }
}
