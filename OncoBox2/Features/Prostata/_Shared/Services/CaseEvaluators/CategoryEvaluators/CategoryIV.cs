/*
 * Decides whether a prostate case belongs to category IV through a chain of early-exit checks in
 * CaseMatches: the Diagnose record, a Histologie group with Zeitpunkt_Gleason "praeth", the
 * Zufallsbefund of every operation, and the ICD code for the declared Version. A case that passes
 * these still needs one qualifying treatment from operation, radiotherapy, Systemtherapie or
 * Sonstige_Therapie. Each treatment is judged one group at a time by a private Valid* helper
 * against the static specSheet code arrays.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Prostata._Shared.Constants;
using OncoBox2.Xml.Prostata;
using OncoBox2.Xml.Prostata.Fields.Patient.Fall.Systemtherapie.Sonstige_Therapie;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.CategoryEvaluators;

#pragma warning disable IDE1006 // Naming Styles

internal class CategoryIV : ICategoryEvaluator
{
    /// <summary>
    /// Codes are matched with exact, case-sensitive string equality and are not trimmed.
    /// </summary>
    private static readonly string[] specSheetF48 = ["C61"];
    private static readonly string[] specSheetF50 = ["2C82", "2C82.Y", "2C82.0", "2C82.Z"];
    private static readonly string[] specSheetF56 = ["P", "P-ST", "IHDR", "ILDR"];
    private static readonly string[] specSheetF60 = ["CH", "HO", "IM", "ZS", "SZ", "CI", "CZ", "CIZ", "IZ", "BSC", "SO"];
    private static readonly string[] specSheetF63 = Sonstige_Therapie_values.All;

    public ProstataCaseCategory Category => ProstataCaseCategory.IV;

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        OncoBoxProstataPatientFallDiagnose diagnose = xmlCase.Diagnose;
        if (diagnose.Zertifizierung != OncoBoxProstataPatientFallDiagnoseZertifizierung.N) return false;
        if (!diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.PC)) return false;
        // PSA_Wert must contain non-whitespace text, while the Praeth_* fields only need to be
        // non-empty, so a single space passes them.
        if (string.IsNullOrWhiteSpace(diagnose.PSA_Wert)) return false;
        if (string.IsNullOrEmpty(diagnose.Praeth_T)) return false;
        if (string.IsNullOrEmpty(diagnose.Praeth_N)) return false;
        if (string.IsNullOrEmpty(diagnose.Praeth_M)) return false;
        if (!xmlCase.Histologie.Any(group => ValidHistologyGroup(group))) return false;
        // A null Zufallsbefund or any value other than "N" rejects the case, but a case with no
        // operation groups passes because All is true on an empty sequence.
        if (!xmlCase.Operation.All(group => group.Zufallsbefund?.Trim() == "N")) return false;

        if (diagnose.Version != "10" && diagnose.Version != "11") return false;
        if (diagnose.Version == "10" && !specSheetF48.Contains(diagnose.ICD_10)) return false;
        if (diagnose.Version == "11" && !specSheetF50.Contains(diagnose.ICD_11)) return false;

        // One match in any of the four treatment checks is enough; all four are computed before
        // they are combined.
        bool opMatch = xmlCase.Operation.Any(group => ValidOperationGroup(group));
        bool rtMatch = xmlCase.Strahlentherapie.Any(group => ValidStrahlentherapieGroup(group));
        bool stMatch = xmlCase.Systemtherapie.Any(group => ValidSystemtherapieGroup(group));
        // Scans the same Systemtherapie groups as the line above but reads Sonstige_Therapie,
        // still dated by Systemtherapie_Beginn.
        bool otMatch = xmlCase.Systemtherapie.Any(group => ValidSonstigeTherapieGroup(group));
        return opMatch || rtMatch || stMatch || otMatch;
    }

    private bool ValidHistologyGroup(OncoBoxProstataPatientFallHistologie group)
    {
        // praeth
        if (group.Zeitpunkt_Gleason?.Trim() != "praeth") return false;
        if (string.IsNullOrEmpty(group.Gleason_Score1)) return false;
        if (string.IsNullOrEmpty(group.Gleason_Score2)) return false;
        return true;
    }

    private bool ValidOperationGroup(OncoBoxProstataPatientFallOperation group)
    {
        // A group whose OP_Datum FromXmlDate cannot turn into a date is rejected before its OPS
        // codes are checked.
        if (group.OP_Datum.FromXmlDate() == null) return false;
        if (!OpsValueChecker.ValidOperationGroup(group, OPSCodes.RPEOrRZEList, x => x.OPS)) return false;
        return true;
    }

    private bool ValidStrahlentherapieGroup(OncoBoxProstataPatientFallStrahlentherapie group)
    {
        // A null Applikationsart is looked up as null, which is not in the list, so the group
        // fails.
        if (!specSheetF56.Contains(group.Strahlentherapie_Applikationsart?.Trim())) return false;
        if (group.Strahlentherapie_Beginn.FromXmlDate() == null) return false;
        return true;
    }

    private bool ValidSystemtherapieGroup(OncoBoxProstataPatientFallSystemtherapie group)
    {
        if (!specSheetF60.Contains(group.Systemtherapie_Therapieart?.Trim())) return false;
        if (group.Systemtherapie_Beginn.FromXmlDate() == null) return false;
        return true;
    }

    private bool ValidSonstigeTherapieGroup(OncoBoxProstataPatientFallSystemtherapie group)
    {
        if (!specSheetF63.Contains(group.Sonstige_Therapie?.Trim())) return false;
        if (group.Systemtherapie_Beginn.FromXmlDate() == null) return false;
        return true;
    }
}
