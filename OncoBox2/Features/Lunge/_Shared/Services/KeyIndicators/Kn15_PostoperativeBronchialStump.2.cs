/*
 * Computes the share of resection-category cases with a specific post-operative complication.
 * ProcessCase sets the base class's denominator flag from the case category and tests the
 * numerator only for cases in the denominator. A case enters the numerator when one of its
 * operations lists the complication type value Item1 and has timing "P". The target is met at 5%
 * or below, and values at or below 0.01% are flagged as implausible.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn15_PostoperativeBronchialStump : KeyExpertiseIndicator
{
    #region Settings

    public override Guid? UniqueId => Guid.Parse("{4334A6A2-FFCE-4257-B6D2-22F4A70188F5}");

    public override Dictionary<string, string> Name => new() { ["DE"] = "Postoperative Bronchusstumpf-/Anastomoseninsuffizienz", ["EN"] = "Post-operative bronchial stump/anastomotic insufficiency" };

    public override Dictionary<string, string> TargetValueDescription => new() { ["DE"] = "≤ 5%", ["EN"] = "≤ 5%" };

    private const int TargetValue = 5;
    private const decimal TargetPlausability = 0.01m;

    public override Dictionary<string, string> PlausabilityDescription => new() { ["DE"] = "< 0,01%", ["EN"] = "< 0,01%" };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new() { ["DE"] = "Primärfälle des Nenners mit postoperativen Bronchusstumpf-/ Anastomoseninsuff.", ["EN"] = "Primary cases of the denominator with post-operative bronchial stump/anastomotic insufficiency" };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new() { ["DE"] = "Operative Primärfälle (= Kennzahl 11a)", ["EN"] = "Surgical primary cases (= indicator 11a)" };

    /// <summary>
    /// A null PercentAchieved makes this lifted comparison false.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved <= TargetValue;

    public override bool IsChildTargetReached(KeySubindicatorBase child) => child.PercentAchieved <= TargetValue;

    /// <summary>
    /// Inclusive: 0% is flagged, and a null value gives false.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved <= TargetPlausability;

    public override bool IsChildValueUnplausible(KeySubindicatorBase child) => child.PercentAchieved <= TargetPlausability;

    public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;
    private readonly GenericSubIndicator[] _subIndicators;

    #endregion

    #region Calculation

    /// <summary>
    /// The denominator flag must be set before the numerator, which is ANDed with it.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        // Compute basic criteria for this case of the denominator
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);

        // Compute final numerator
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Both conditions must hold on the same operation. Unlike the other resection indicators,
        // no operation date or OPS code is checked here. The timing match is exact and
        // case-sensitive.
        return caseOverview.OriginalXmlData.Operation.Any(op =>
            op.OP_Komplikationen_Art.Contains(op_komplikationen_art_mehrfachtypWert.Item1) &&
                    op.OP_Komplikationen_Zeitpunkt == "P");
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Only the category is checked, so a case with no operations still counts in the
        // denominator.
        if (caseOverview.CaseCategory == LungeCaseCategory.Lungenresektion ||
            caseOverview.CaseCategory == LungeCaseCategory.AndereTherapie)
        {
            return true;
        }

        return false;
    }
    #endregion

    /// <summary>
    /// Builds three sub-indicators named 1 to 3, which are hidden when they have no value or no
    /// target.
    /// </summary>
    public Kn15_PostoperativeBronchialStump(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
        _subIndicators = new GenericSubIndicator[3];
        for (var i = 1; i <= 3; i++)
        {
            _subIndicators[i - 1] = new GenericSubIndicator(
                this,
                hideWhenNoValue: true,
                hideWhenNoTarget: true,
                name: new()
                {
                    ["DE"] = $"Thoraxchirurgie {i}",
                    ["EN"] = $"Thoracic surgery {i}"
                }
            );
        }
    }
}
