/*
 * Counts primary lung cases and compares the count with a fixed minimum of 200. Each case's
 * category decides whether it enters the numerator. There is no denominator, so only the numerator
 * flags are set. The static category test is public so that other indicators can limit themselves
 * to primary cases.
 */
namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;
using System.Collections.Generic;

public class Kn01a_PrimaryCases : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("48888D2F-BF34-4E4F-87E1-A57785AC3538");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Primärfälle" },
        { "EN", "Primary cases" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "≥ 200" },
        { "EN", "≥ 200" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => false;

    /// <summary>
    /// A count of exactly 200 reaches the target and 199 does not; with no numerator value the
    /// target counts as missed.
    /// </summary>
    public override bool IsTargetReached
    {
        get
        {
            if (Numerator.HasValue)
            {
                return Numerator.Value >= 200;
            }

            return false;
        }
    }

    public override bool IsUnplausible => false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Primärfälle" },
        { "EN", "Primary cases" },
    };

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    /// <summary>
    /// Writes only the numerator flag for the case at idx in the shared case list.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInNumerator[idx] = IsPrimaryCase(_cases[idx]);
    }

    /// <summary>
    /// Primary means category NO, ONV, ONN or the no-tissue ON category; R, F and every other
    /// category return false.
    /// </summary>
    public static bool IsPrimaryCase(CaseOverview caseData)
    {
        return caseData.CaseCategory switch
        {
            LungeCaseCategory.NO
            or LungeCaseCategory.CategoryONV
            or LungeCaseCategory.CategoryONN
            or LungeCaseCategory.CategoryONPatientKeinGewebe => true,
            _ => false
        };
    }

    public Kn01a_PrimaryCases(IReadOnlyList<CaseOverview> cases)
        : base(cases)
    {
    }
}
