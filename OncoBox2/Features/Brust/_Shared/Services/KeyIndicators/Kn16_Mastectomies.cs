/*
 * Computes the share of ONV, ONN and R cases that have any XListMastektomie operation. The
 * denominator applies no histology, stage or BET check. A case with both BET and mastectomy
 * operations therefore counts in this numerator, while Kn14, Kn15 and Kn17 drop it. The target
 * always reports as reached, and results outside 15 to 40 are flagged implausible.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn16_Mastectomies : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("17AE39D8-CBD4-4C6A-8287-AD996CCB8EB5");
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Mastektomien",
        ["EN"] = "Mastectomies",
    };
    public override Dictionary<string, string> TargetValueDescription => new()
    {
        ["DE"] = "Derzeit keine Vorgaben",
        ["EN"] = "No target value",
    };
    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        ["DE"] = "< 15%; > 40%",
        ["EN"] = "< 15%; > 40%",
    };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string> NumeratorDescription => new()
    {
        ["DE"] = "Primärfälle des Nenners mit Mastektomien (endgültiger Operationszustand)",
        ["EN"] = "Primary cases of the denominator with mastectomies (final surgical condition)",
    };
    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = "Operierte Primärfälle",
        ["EN"] = "Surgical primary cases",
    };
    public override bool IsTargetReached => true;
    /// <summary>
    /// Both bounds are exclusive: 12 or 41 is implausible, while 15 and 40 are not, and a null
    /// PercentAchieved never is.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved.HasValue && (
        PercentAchieved.Value < 15 || PercentAchieved.Value > 40
    );

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // A mastectomy in a case of another category sets neither flag, because the numerator is
        // only tested after the denominator passes.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // One matching operation is enough; further mastectomy operations do not change the
        // result.
        if (caseOverview.OriginalXmlData.Operation.Any(op =>
                OpsValueChecker.ValidOperationGroup(
                    op,
                    OPSCodes.XListMastektomie,
                    x => x.OPS
                )
            )
        )
        {
            return true;
        }
        return false;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // The `is ... or ...` pattern binds tighter than ||, so this reads as (ONV or ONN) || R.
        return caseOverview.CaseCategory is BrustCaseCategory.ONV or BrustCaseCategory.ONN ||
               caseOverview.CaseCategory == BrustCaseCategory.R;
    }
    
    public Kn16_Mastectomies(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
