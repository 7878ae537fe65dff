/*
 * Decides whether a prostate case belongs to category NI. It applies the same Diagnose, histology
 * and ICD checks as CategoryIV, without the Zufallsbefund check. The case must also show no
 * operation or radiotherapy data, and its Systemtherapie groups may only have a Therapieart of
 * "AS" or "WW". Private helpers each judge one group, and CaseMatches combines them with All and
 * Any.
 */
using OncoBox2.Extensions;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.CategoryEvaluators;

#pragma warning disable IDE1006 // Naming Styles

internal class CategoryNI : ICategoryEvaluator
{
    private static readonly string[] specSheetF19 = ["C61"];
    private static readonly string[] specSheetF21 = ["2C82", "2C82.Y", "2C82.0", "2C82.Z"];

    public ProstataCaseCategory Category => ProstataCaseCategory.NI;

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        OncoBoxProstataPatientFallDiagnose diagnose = xmlCase.Diagnose;
        if (diagnose.Zertifizierung != OncoBoxProstataPatientFallDiagnoseZertifizierung.N) return false;
        if (!diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.PC)) return false;
        if (string.IsNullOrWhiteSpace(diagnose.PSA_Wert)) return false;
        if (string.IsNullOrEmpty(diagnose.Praeth_T)) return false;
        if (string.IsNullOrEmpty(diagnose.Praeth_N)) return false;
        if (string.IsNullOrEmpty(diagnose.Praeth_M)) return false;
        if (!xmlCase.Histologie.Any(group => ValidHistologyGroup(group))) return false;

        if (diagnose.Version != "10" && diagnose.Version != "11") return false;
        if (diagnose.Version == "10" && !specSheetF19.Contains(diagnose.ICD_10)) return false;
        if (diagnose.Version == "11" && !specSheetF21.Contains(diagnose.ICD_11)) return false;

        // Every operation group must be empty and every radiotherapy group undated; a case with no
        // groups at all passes both checks.
        if (!xmlCase.Operation.All(group => EmptyOperationGroup(group))) return false;
        if (!xmlCase.Strahlentherapie.All(group => EmptyStrahlentherapieGroup(group))) return false;
        // Together with the next line this needs at least one "AS" or "WW" group and no other
        // kind. An empty list, an added "CH" group, or a group with a null Therapieart rejects the
        // case.
        if (!xmlCase.Systemtherapie.Any(group => IsWatchfulSystemtherapieGroup(group))) return false;
        if (xmlCase.Systemtherapie.Any(group => !IsWatchfulSystemtherapieGroup(group))) return false;

        return true;
    }

    private bool ValidHistologyGroup(OncoBoxProstataPatientFallHistologie group)
    {
        // praeth
        if (group.Zeitpunkt_Gleason?.Trim() != "praeth") return false;
        if (string.IsNullOrEmpty(group.Gleason_Score1)) return false;
        if (string.IsNullOrEmpty(group.Gleason_Score2)) return false;
        return true;
    }

    private bool EmptyOperationGroup(OncoBoxProstataPatientFallOperation group)
    {
        if (group.OP_Datum.FromXmlDate() != null) return false;
        // A null OPS list counts as empty, and so does a list holding only blank entries.
        if (group.OPS != null && group.OPS.Any(ops => !string.IsNullOrWhiteSpace(ops))) return false;
        return true;
    }

    private bool EmptyStrahlentherapieGroup(OncoBoxProstataPatientFallStrahlentherapie group)
    {
        // Only the start date marks a radiotherapy group as used; its other fields are not read.
        if (group.Strahlentherapie_Beginn.FromXmlDate() != null) return false;
        return true;
    }

    private bool IsWatchfulSystemtherapieGroup(OncoBoxProstataPatientFallSystemtherapie group)
    {
        return group.Systemtherapie_Therapieart?.Trim() is "AS" or "WW";
    }
}
