/*
 * Computes a ratio indicator over lung cases. ProcessCase works on one case index and writes two
 * flags into the base class's per-case arrays: whether the case is in the denominator and, only if
 * it is, whether it is also in the numerator. The denominator takes cases of the resection or
 * other-therapy categories that have a dated operation with an OPS code starting with one of the
 * listed entries, including 5-327 and 5-328. The numerator uses the same list without those two
 * entries. Both checks use ValidOperationGroup for the date test and the prefix match. The target
 * is always reported as reached, and a percentage below 50 is flagged as implausible.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn12_RatioOfBroncho : KeyExpertiseIndicator
{
    #region Settings

    public override Guid? UniqueId => Guid.Parse("{5F178B7F-E7CA-4CB4-A3E1-EFFB3ED2CA45}");

    public override Dictionary<string, string> Name => new() { ["DE"] = "Verhältnis Broncho-/Angioplastischen Operationen zu Pneumonektomien", ["EN"] = "Ratio of broncho-/angioplasty surgeries to pneumonectomies" };

    public override Dictionary<string, string> TargetValueDescription => new() { ["DE"] = "Derzeit keine Vorgaben", ["EN"] = "No target value" };

    /// <summary>
    /// Threshold in percent, used by the description text and by both implausibility checks, so
    /// changing it here keeps them in step.
    /// </summary>
    private const int PlausabilityTarget = 50;

    public override Dictionary<string, string> PlausabilityDescription => new() { ["DE"] = $"< {PlausabilityTarget}%", ["EN"] = $"< {PlausabilityTarget}%" };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new() { ["DE"] = "Primärfälle des Nenners mit Broncho-/Angioplastischen Operationen", ["EN"] = "Primary cases of denominator with broncho-/angioplasty surgeries" };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new() { ["DE"] = "Primärfälle mit Pneumonektomien und Primärfälle mit Broncho-/Angioplastischen Operationen", ["EN"] = "Primary cases with pneumonectomies and primary cases with broncho-/angioplasty surgeries" };

    public override bool IsTargetReached => true;

    public override bool IsChildTargetReached(KeySubindicatorBase child) => true;

    public override bool IsUnplausible
    {
        get
        {
            // A missing percentage counts as plausible and is not compared; for example, 40 is
            // flagged and 50 is not.
            if (PercentAchieved == null) return false;
            return PercentAchieved < PlausabilityTarget;
        }
    }

    /// <summary>
    /// Applies the same rule as IsUnplausible to each sub-indicator's own percentage.
    /// </summary>
    public override bool IsChildValueUnplausible(KeySubindicatorBase child)
    {
        if (child.PercentAchieved == null) return false;
        return child.PercentAchieved < PlausabilityTarget;
    }

    public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;
    private readonly GenericSubIndicator[] _subIndicators;

    #endregion

    #region Calculation

    /// <summary>
    /// The denominator flag must be set first because the numerator is ANDed with it, so a case
    /// outside the denominator never counts in the numerator and its numerator check is skipped.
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
        // A case qualifies if any one of its operations matches; a case with no operations yields
        // false.
        var operations = caseOverview.OriginalXmlData.Operation;

        // The list is passed to OpsValueParser.ExtractValues on every call, and each value it
        // yields is matched as a prefix, so an entry such as 5-325.1 also accepts any longer code
        // that begins with it.
        const string OPSCodes = @"5-324.22 | 5-324.23 | 5-324.32 | 5-324.33 | 
                            5-324.34 | 5-324.62 | 5-324.a2 | 5-324.a3 | 
                            5-324.a4 | 5-324.a5 | 5-324.b2 | 5-324.b3 | 
                            5-324.b4 | 5-324.x2 | 5-324.x3 | 5-324.x4 | 
                            5-324.x5 | 5-324.72 | 5-324.73 | 5-324.74 | 
                            5-325.1 | 5-325.2 | 5-325.3 | 5-325.4 | 
                            5-325.6 | 5-325.7 | 5-325.8 | 5-325.9";

        if (operations.Any(op => ValidOperationGroup(op, OPSCodes))) return true;
        return false;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Only these two categories can enter the denominator; every other category returns false
        // without inspecting any operation.
        if (caseOverview.CaseCategory == LungeCaseCategory.Lungenresektion ||
            caseOverview.CaseCategory == LungeCaseCategory.AndereTherapie)
        {
            var operations = caseOverview.OriginalXmlData.Operation;

            // The numerator list plus 5-327 and 5-328, so an operation that matches the numerator
            // list also matches this one.
            const string OPSCodes = @"5-324.22 | 5-324.23 | 5-324.32 | 5-324.33 | 
                                5-324.34 | 5-324.62 | 5-324.a2 | 5-324.a3 | 
                                5-324.a4 | 5-324.a5 | 5-324.b2 | 5-324.b3 | 
                                5-324.b4 | 5-324.x2 | 5-324.x3 | 5-324.x4 | 
                                5-324.x5 | 5-324.72 | 5-324.73 | 5-324.74 | 
                                5-325.1 | 5-325.2 | 5-325.3 | 5-325.4 | 
                                5-325.6 | 5-325.7 | 5-325.8 | 5-325.9 | 
                                5-327 | 5-328";

            if (operations.Any(op => ValidOperationGroup(op, OPSCodes))) return true;
        }
        return false;
    }


    /// <summary>
    /// Returns true only when the operation's date parses and at least one of its OPS codes starts
    /// with at least one extracted value; the loops stop at the first hit.
    /// </summary>
    private bool ValidOperationGroup(OncoBoxLungePatientFallOperation group,
                                     string OPSCodes)
    {
        // An operation without a parsable date never counts, whatever its codes are.
        if (group.OP_Datum.FromXmlDate() == null) return false;

        var opsValues = OpsValueParser.ExtractValues(OPSCodes);

        foreach (var op in group.OPS)
        {
            foreach (var value in opsValues)
            {
                if (op.StartsWith(value)) return true;
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Creates three sub-indicators numbered 1 to 3 in their names and stored at indexes 0 to 2;
    /// all are hidden when they have no value or no target.
    /// </summary>
    public Kn12_RatioOfBroncho(IReadOnlyList<CaseOverview> cases) : base(cases)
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
