/*
 * Measures how many cases with category R or F were presented in a tumour board. For each case
 * index, ProcessCase first marks the denominator from the case category. It then marks the
 * numerator only for denominator cases that have at least one tumour board entry with a readable
 * date. Unlike Kn02a and Kn03, this check ignores the board type. A result of at least 90 percent
 * reaches the target.
 */
using System.Collections.Generic;
using OncoBox2.Extensions;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

public class Kn02b_PresentationOfNewRecurrences : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("{4C40ED78-42E3-4B68-8293-0A1BC0F52638}");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Vorstellung neu aufgetretener Rezidive u/o Fernmetastasen nach vorheriger kurativer Behandlung in Tumorkonferenz" },
        { "EN", "Presentation of new recurrences and/or distant metastases after prior curative treatment in the tumour board" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "≥ 90%" },
        { "EN", "≥ 90%" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Pat. des Nenners, die in der Tumorkonferenz vorgestellt wurden" },
        { "EN", "Patients of the denominator who were presented in the tumour board" },
    };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Pat. mit neuaufgetretenem Rezidiv u/o Fernmetastasen nach vorheriger kurativer Behandlung (R0 Resektion)" },
        { "EN", "Patients with new recurrence and/or remote metastases after prior curative treatment" },
    };

    /// <summary>
    /// At exactly 90 the target is reached; without a percentage it is missed.
    /// </summary>
    public override bool IsTargetReached
    {
        get
        {
            if (PercentAchieved.HasValue)
            {
                return PercentAchieved.Value >= 90;
            }

            return false;
        }
    }

    public override bool IsUnplausible => false;

    public override bool IndicatorNeedsPatients => false;

    /// <summary>
    /// The denominator flag must be written first, because the numerator line reads it back; in the
    /// other order the numerator would be combined with whatever the array held before.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    /// <summary>
    /// Board type is not checked: one entry with a parseable date is enough, and entries whose date
    /// is missing or unreadable are skipped. An empty board list gives false.
    /// </summary>
    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        var presented = caseOverview.OriginalXmlData.Tumorkonferenz.Any(t => 
            t.Tumorkonferenz_Datum.FromXmlDate().HasValue);

        return presented;
    }


    /// <summary>
    /// The same R/F category test as Kn01b's numerator, so this denominator selects the same cases
    /// as that indicator.
    /// </summary>
    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var lungeCaseCategory = caseOverview.CaseCategory;

        if (lungeCaseCategory == LungeCaseCategory.R ||
            lungeCaseCategory == LungeCaseCategory.F)
        {
            return true;
        }

        return false;
    }

    public Kn02b_PresentationOfNewRecurrences(IReadOnlyList<CaseOverview> cases)
        : base(cases)
    {
    }
}
