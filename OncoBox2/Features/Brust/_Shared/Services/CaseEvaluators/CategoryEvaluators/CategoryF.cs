/*
 * Decides whether a breast case belongs to category F. Certification must be the "1" item, every
 * tumour-manifestation value must be FM, and at least one distant-metastasis group must carry a
 * location and a date that FromXmlDate turns into a non-null value.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Xml.Brust;
using Q = OncoBox2.Xml.Brust.Fields.Patient.Fall;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.CategoryEvaluators;

internal class CategoryF : ICategoryEvaluator
{
    public BrustCaseCategory Category => BrustCaseCategory.F;

    public bool CaseMatches(OncoBoxBrustPatientFall xmlCase)
    {
        var d = xmlCase.Diagnose;

        // 1) Zertifizierung == Ja (== "1")
        if (d.Zertifizierung != OncoBoxBrustPatientFallDiagnoseZertifizierung.Item1) return false;

        // All is true for an empty list, so a case without any manifestation values passes this
        // check.
        if (!d.Tumormanifestation.All(v => v == tumormanifestation_mehrfachtypWert.FM)) return false;

        // Any is false for an empty list, so a case needs at least one metastasis group to match.
        if (!xmlCase.Fernmetastase.Any(group => ValidFernmetastaseGroup(group))) return false;

        return true;
    }

    private bool ValidFernmetastaseGroup(OncoBoxBrustPatientFallFernmetastase group)
    {
        if (string.IsNullOrEmpty(group.Fernmetastase_Lokalisation)) return false;
        if (group.Fernmetastase_Diagnosedatum.FromXmlDate() is null) return false;
        return true;
    }
}
