/*
 * Accepts a case into category R when its Zertifizierung is R, its Tumormanifestation includes PC
 * or LM, and its ICD code is in the list for Version "10" or "11". Unlike the other categories, no
 * staging, PSA, histology or therapy data is checked.
 */
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.CategoryEvaluators;

internal class CategoryR : ICategoryEvaluator
{
    private static readonly string[] specSheetF90 = ["C61"];
    private static readonly string[] specSheetF92 = ["2C82", "2C82.Y", "2C82.0", "2C82.Z"];

    public ProstataCaseCategory Category => ProstataCaseCategory.R;

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        // Kategorie R
        //      Zertifiziert = Rezidiv
        //      Tumormanifestation = PC oder LM

        OncoBoxProstataPatientFallDiagnose diagnose = xmlCase.Diagnose;
        if (diagnose.Zertifizierung != OncoBoxProstataPatientFallDiagnoseZertifizierung.R) return false;
        if (!diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.PC || v == tumormanifestation_mehrfachtypWert.LM)) return false;

        // Any other Version value rejects the case before either ICD list is consulted.
        if (diagnose.Version != "10" && diagnose.Version != "11") return false;
        if (diagnose.Version == "10" && !specSheetF90.Contains(diagnose.ICD_10)) return false;
        if (diagnose.Version == "11" && !specSheetF92.Contains(diagnose.ICD_11)) return false;

        return true;
    }
}
