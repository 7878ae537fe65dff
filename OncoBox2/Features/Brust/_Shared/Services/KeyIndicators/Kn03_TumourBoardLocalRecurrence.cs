/*
 * Computes the share of recurrence or metastasis cases (category R or F) that were discussed in at
 * least one dated tumour board of type "praeth", "postop" or "postth". ProcessCase sets the
 * denominator flag for a case index, then sets the numerator flag, which also requires the
 * denominator flag. No target applies, so IsTargetReached is fixed to true. A PercentAchieved
 * under 70 marks the result implausible.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn03_TumourBoardLocalRecurrence : KeyIndicatorBase
{
    public Kn03_TumourBoardLocalRecurrence(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("B145C0DE-E63D-4FC3-91B8-63384D4010D9");

    public override Dictionary<string, string> Name => new()
    {
        [LanguageNames.German] = "Fallbesprechung bei Lokalrezidiv/ Metastasen",
        [LanguageNames.English] = "Tumour board local recurrence/metastases"
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        [LanguageNames.German] = "Derzeit keine Vorgaben",
        [LanguageNames.English] = "No target value"
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        [LanguageNames.German] = "<70%",
        [LanguageNames.English] = "<70%"
    };

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        [LanguageNames.German] = "Pat. des Nenners, die in der Tumorkonferenz vorgestellt wurden",
        [LanguageNames.English] = "Patients of the denominator presented in the tumour board"
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        [LanguageNames.German] =
            "Pat. mit neuaufgetretenem (Lokal-) Rezidiv und/ oder Fernmetastasen (= Kennzahl 13b) (ohne primär M1 Pat.)",
        [LanguageNames.English] =
            "Patients with 1st (local) recurrence and/or with 1st remote metastasis (= indicator 13b) (without primary M1 pat.)"
    };

    /// <summary>
    /// This is fixed to true because the indicator has no target value; only the plausibility check
    /// below can flag the result.
    /// </summary>
    public override bool IsTargetReached => true;
    /// <summary>
    /// A result of 69.9 is implausible, while exactly 70 is plausible because the comparison is
    /// strict.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved < 70;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] &&
                                IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // One qualifying entry is enough. A case with an empty Tumorkonferenz collection gets
        // false from Any.
        return caseOverview.OriginalXmlData.Tumorkonferenz.Any(t => IsValid(t));
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Primary categories such as NO, ONV and ONN are left out here; only R and F enter the
        // denominator.
        return caseOverview.CaseCategory == BrustCaseCategory.R ||
               caseOverview.CaseCategory == BrustCaseCategory.F;
    }

    private bool IsValid(OncoBox2.Xml.Brust.OncoBoxBrustPatientFallTumorkonferenz t)
    {
        // The board type must match one of the three codes exactly, with case and spelling as
        // written. A dated entry of any other type is ignored.
        return t.Tumorkonferenz_Datum.FromXmlDate().HasValue &&
               (t.Tumorkonferenz_Typ == "praeth" ||
                t.Tumorkonferenz_Typ == "postop" ||
                t.Tumorkonferenz_Typ == "postth");
    }
}
