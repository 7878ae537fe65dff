/*
 * Computes the share of primary invasive cases with breast-conserving surgery for which a dated
 * tumour board recommended the therapy value ST. For ONV cases the pre-operative tumour category
 * decides the denominator, and for ONN cases the post-operative one decides it; both also need
 * BasicData.IsWithOPBET. ProcessCase sets the denominator flag first and ANDs it into the
 * numerator flag. The target is reached at a PercentAchieved of 90 or more, and the result is
 * never implausible.
 */
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using static OncoBox2.Features.Brust._Shared.Models.CaseBasicData;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn04_RadiotherapyAfterBCS : KeyIndicatorBase
{
    public Kn04_RadiotherapyAfterBCS(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("D51DE175-83E8-456E-84AC-BE9AA7FB8BF5");

    public override Dictionary<string, string> Name => new()
    {
        [LanguageNames.German] = "Strahlentherapie nach BET bei inv. Mammakarzinom",
        [LanguageNames.English] = "Radiotherapy after BCS in the case of invasive breast cancer"
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        [LanguageNames.German] = "≥ 90%",
        [LanguageNames.English] = "≥ 90%"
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
        [LanguageNames.German] = "Primärfälle des Nenners, denen eine Radiatio empfohlen wurde",
        [LanguageNames.English] = "Primary cases of the denominator for whom radiotherapy was recommended"
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        [LanguageNames.German] = "Primärfälle mit invasivem Mammakarzinom und BET (ohne primär M1 Pat.)",
        [LanguageNames.English] = "Primary cases with an invasive breast cancer and BCS (without primary M1 pat.)"
    };

    public override bool IsTargetReached => PercentAchieved >= 90;
    public override bool IsUnplausible => false; // Immer false

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] &&
                                IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return caseOverview.OriginalXmlData.Tumorkonferenz.Any(t => IsValid(t));
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // T1 to T4 and NPlus count. Any other TumorCategory value leaves the case out. The list is
        // built anew on every call.
        var validTnmCategories = new List<TumorCategory>
            { TumorCategory.T1, TumorCategory.T2, TumorCategory.T3, TumorCategory.T4, TumorCategory.NPlus };
        
        // Only the pre-operative category is checked for ONV. For example, an ONV case with
        // PreopTumorCategory T2 and IsWithOPBET true enters the denominator whatever its
        // PostopTumorCategory is.
        if (caseOverview.CaseCategory == BrustCaseCategory.ONV &&
            validTnmCategories.Contains(caseOverview.BasicData.PreopTumorCategory) && 
            caseOverview.BasicData.IsWithOPBET)
        {
            return true;
        }

        // This branch mirrors the ONV one but reads PostopTumorCategory. Category NO matches
        // neither branch, so such cases fall through to false.
        if (caseOverview.CaseCategory == BrustCaseCategory.ONN &&
            validTnmCategories.Contains(caseOverview.BasicData.PostopTumorCategory) && 
            caseOverview.BasicData.IsWithOPBET)
        {
            return true;
        }

        return false;
    }

    private bool IsValid(
        OncoBox2.Xml.Brust.OncoBoxBrustPatientFallTumorkonferenz t)
    {
        // A board counts only if it has a parseable date and ST is among its therapy
        // recommendations. An undated board that recommends ST does not count.
        return t.Tumorkonferenz_Datum.FromXmlDate().HasValue &&
               t.Empfehlung_Therapie.Contains(
                   empfehlung_therapie_mehrfachtypWert.ST);
    }
}
