/*
 * Decides whether a prostate case belongs to category F: the diagnosis must be flagged for
 * certification, every tumour manifestation entry must equal one specific value, and at least one
 * distant-metastasis group must carry both a localisation and a diagnosis date that FromXmlDate
 * turns into a value.
 */
using OncoBox2.Extensions;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.CategoryEvaluators;
internal class CategoryF : ICategoryEvaluator
{
    public ProstataCaseCategory Category => ProstataCaseCategory.AK_CaseCategory_F;

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        if (diagnose.Zertifizierung != OncoBoxProstataPatientFallDiagnoseZertifizierung.ja)
            return false;

        // Needed because All is true on an empty sequence, so a case with no manifestations would
        // otherwise pass the next check.
        if (!diagnose.Tumormanifestation.Any())
            return false;

        if (!diagnose.Tumormanifestation.All(v => v == tumormanifestation_mehrfachtypWert.Item2))
            return false;

        if (!xmlCase.Fernmetastase.Any(group => this.ValidFernmetastaseGroup(group)))
            return false;

        return true;
    }

    // helper

    private bool ValidFernmetastaseGroup(OncoBoxProstataPatientFallFernmetastase group)
    {
        if (string.IsNullOrEmpty(group.Fernmetastase_Lokalisation))
            return false;

        var isDate = group.Fernmetastase_Diagnosedatum.FromXmlDate()?.Date;
        if (isDate == null)
            return false;

        return true;
    }
}
