/*
 * Accepts a case into category Z when it is certified N with PC manifestation and has a dated
 * operation with an accepted OPS code and Zufallsbefund "J". It also needs non-empty Postop_T,
 * Postop_N and Postop_M, a "postop" Histologie group with both Gleason scores, and a PSA value
 * with a readable date. Unlike CategoryIV and CategoryNI, no Version or ICD code is checked.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Prostata._Shared.Constants;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.CategoryEvaluators;

internal class CategoryZ : ICategoryEvaluator
{
    public ProstataCaseCategory Category => ProstataCaseCategory.Z;

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        OncoBoxProstataPatientFallDiagnose diagnose = xmlCase.Diagnose;
        if (diagnose.Zertifizierung != OncoBoxProstataPatientFallDiagnoseZertifizierung.N) return false;
        if (!diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.PC)) return false;
        // Only one operation group must qualify; the other groups are not checked.
        if (!xmlCase.Operation.Any(group => ValidOperationGroup(group))) return false;
        if (string.IsNullOrEmpty(diagnose.Postop_T)) return false;
        if (string.IsNullOrEmpty(diagnose.Postop_N)) return false;
        if (string.IsNullOrEmpty(diagnose.Postop_M)) return false;
        if (!xmlCase.Histologie.Any(group => ValidHistologyGroup(group))) return false;
        if (string.IsNullOrWhiteSpace(diagnose.PSA_Wert)) return false;
        if (diagnose.Datum_PSA.FromXmlDate() == null) return false;

        return true;
    }

    private bool ValidOperationGroup(OncoBoxProstataPatientFallOperation group)
    {
        if (group.OP_Datum.FromXmlDate() == null) return false;
        if (!OpsValueChecker.ValidOperationGroup(group, OPSCodes.RZEList, x => x.OPS)) return false;
        // The date and OPS checks come first, so Zufallsbefund "J" alone does not qualify a group,
        // and a null value fails.
        return group.Zufallsbefund?.Trim() == "J";
    }

    private bool ValidHistologyGroup(OncoBoxProstataPatientFallHistologie group)
    {
        // postop
        if (group.Zeitpunkt_Gleason?.Trim() != "postop") return false;
        if (string.IsNullOrEmpty(group.Gleason_Score1)) return false;
        if (string.IsNullOrEmpty(group.Gleason_Score2)) return false;
        return true;
    }
}
