/*
 * Computes the share of primary cases (category NO, ONV or ONN) that have at least one tumour
 * board entry of type "praeth" whose date FromXmlDate turns into a value. The base class supplies
 * _cases and the two per-case flag arrays. ProcessCase sets both flags for one index, and the
 * numerator flag can only be true when the denominator flag is. The target is met when the base
 * class's PercentAchieved is 50 or more, and the result is never flagged as implausible.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn02_PretherapeuticTumourBoard : KeyIndicatorBase
{
    public Kn02_PretherapeuticTumourBoard(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("BFC5AE7B-0879-41E1-BFFD-1E31D83F9370");

    /// <summary>
    /// Each read builds a new dictionary keyed by language name, so a caller that changes the
    /// returned one does not alter later reads.
    /// </summary>
    public override Dictionary<string, string> Name => new()
    {
        [LanguageNames.German] = "Prätherapeutische Fallbesprechung",
        [LanguageNames.English] = "Pretherapeutic tumour board"
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        [LanguageNames.German] = "≥ 50%",
        [LanguageNames.English] = "≥ 50%"
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        [LanguageNames.German] = "---",
        [LanguageNames.English] = "---"
    };

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        [LanguageNames.German] = "Primärfälle des Nenners, die in der prätherapeutischen Tumorkonferenz vorgestellt wurden",
        [LanguageNames.English] = "Primary cases of the denominator presented in the pretherapeutic tumour board"
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        [LanguageNames.German] = "Primärfälle",
        [LanguageNames.English] = "Primary cases"
    };

    public override bool IsTargetReached => PercentAchieved >= 50;
    public override bool IsUnplausible => false; // Immer false

    public override void ProcessCase(int idx)
    {
        // The denominator is decided first because the numerator test reuses it. A case outside
        // the denominator is never counted in the numerator, whatever its tumour board data.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] &&
                                IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return caseOverview.OriginalXmlData.Tumorkonferenz.Any(t => IsValidTumorBoard(t));
    }
    
    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        return caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN;
    }

    /// <summary>
    /// Both conditions must hold. An entry typed "praeth" with a missing or unparseable date does
    /// not count, and neither does a dated entry of any other type.
    /// </summary>
    private bool IsValidTumorBoard(OncoBox2.Xml.Brust.OncoBoxBrustPatientFallTumorkonferenz t)
    {
        return t.Tumorkonferenz_Datum.FromXmlDate().HasValue &&
               t.Tumorkonferenz_Typ == "praeth";
    }
}
