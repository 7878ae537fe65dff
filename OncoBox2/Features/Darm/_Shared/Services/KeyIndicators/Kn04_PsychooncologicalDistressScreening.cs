/*
 * Computes the distress-screening key indicator from the case list. The denominator takes cases
 * whose CaseCategory is in a fixed set of eight categories, and the numerator takes those among
 * them whose psychosocial record has DistressScreening equal to the literal "J". ProcessCase fills
 * the base class's per-case flags, and IsTargetReached compares the resulting PercentAchieved
 * against 65%.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn04_PsychooncologicalDistressScreening : KeyIndicatorBase
{
    public override Guid? UniqueId { get; } = Guid.Parse("A8B47ACA-45A7-482A-B51F-66933F02FEB5");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Psychoonkologisches Distress-Screening" },
        { "EN", "Psychooncological Distress Screening" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "≥ 65%" },
        { "EN", "≥ 65%" }
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations { get; } = true;

    public override bool HasCustomNumerator { get; } = false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Pat. des Nenners, die psychoonkologisch gescreent wurden" },
        { "EN", "Patients of the denominator who were screened psycho-oncologically" },
    };

    public override bool HasCustomDenominator { get; } = false;

    public override bool HasDenominator { get; } = true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Primärfälle Gesamt + Pat. mit neuaufgetretenem Rezidiv und/oder Fernmetastasen (= Kennzahl 1)" },
        { "EN", "Total primary cases + patients with new recurrence and/or distant metastases (= indicator 1)" },
    };

    public override bool IsTargetReached
    {
        get
        {
            // A missing percentage counts as not reached; 65.0 passes, 64.9 fails.
            if (PercentAchieved.HasValue)
            {
                return PercentAchieved.Value >= 65m;
            }
            return false;
        }
    }

    public override bool IsUnplausible { get; } = false;

    public Kn04_PsychooncologicalDistressScreening(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The short-circuit keeps the numerator flags a subset of the denominator flags and skips
        // the screening lookup for excluded cases.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Only an exact, case-sensitive match with "J" counts; "j" or any other value leaves the
        // case out of the numerator.
        return caseOverview.OriginalXmlData.Psychosozial.DistressScreening == "J";
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        return IsPrimaryOrRecurrenceCase(caseOverview);
    }

    private static bool IsPrimaryOrRecurrenceCase(CaseOverview caseOverview)
    {
        var category = caseOverview.CaseCategory;
        // These are the same eight categories the social-service indicator uses. A case with any
        // category outside this set stays out of both numerator and denominator.
        return category
            is DarmCaseCategory.NO
            or DarmCaseCategory.ONV
            or DarmCaseCategory.ONN
            or DarmCaseCategory.RWW
            or DarmCaseCategory.E
            or DarmCaseCategory.WW
            or DarmCaseCategory.R
            or DarmCaseCategory.F;
    }
}
