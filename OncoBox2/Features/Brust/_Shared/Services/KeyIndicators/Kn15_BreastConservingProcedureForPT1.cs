/*
 * Computes a breast-case indicator whose denominator holds ONV, ONN and R cases with a
 * pathological postoperative T in the T1 group, and for ONV/ONN also T0. Its numerator holds those
 * cases with at least one XListBET operation and no XListMastektomie operation. ProcessCase sets
 * the denominator flag first and evaluates the numerator only for cases in it. The target is
 * reached at a PercentAchieved of 70 or more, and the indicator is never flagged implausible.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn15_BreastConservingProcedureForPT1 : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("FFF41766-7094-4F11-B628-501AC02CB972");
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Brusterhaltendes Vorgehen bei pT1 (inkl. (y)pT1 u. (y)pT0)",
        ["EN"] = "Breast-conserving procedure for pT1 (incl. (y)pT1 u. (y)pT0)",
    };
    public override Dictionary<string, string> TargetValueDescription => new()
    {
        ["DE"] = "≥ 70%",
        ["EN"] = "≥ 70%",
    };
    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        ["DE"] = "---",
        ["EN"] = "---",
    };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string> NumeratorDescription => new()
    {
        ["DE"] = "Primärfälle des Nenners mit BET (endgültiger Operationszustand)",
        ["EN"] = "Primary cases of the denominator with BCS (final surgical condition)",
    };
    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = "Operierte Primärfälle mit pT1 (inkl. (y)pT1 u. (y)pT0)",
        ["EN"] = "Surgical primary cases with pT1 (incl. (y)pT1 and (y)pT0)",
    };

    /// <summary>
    /// A null PercentAchieved never reaches the target; 70 reaches it, 69.9 does not.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value >= 70;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // The operation list is read once and checked twice: first for any XListBET operation,
        // then for the absence of every XListMastektomie one. A case with both kinds stays in the
        // denominator but leaves the numerator.
        var ops = caseOverview.OriginalXmlData.Operation;
        if (!ops.Any(op =>
                OpsValueChecker.ValidOperationGroup(
                    op,
                    OPSCodes.XListBET,
                    x => x.OPS
                )
            )
        )
        {
            return false;
        }
        if (!ops.Any(op =>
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
        if (caseOverview.CaseCategory is BrustCaseCategory.ONV or BrustCaseCategory.ONN)
        {
            var diagnose = caseOverview.OriginalXmlData.Diagnose;
            // Operated primary cases count only with a pathological ("p") postoperative T, with
            // or without the "y" prefix.
            if (diagnose.Postop_T_c_p != "p")
            {
                return false;
            }
            // Matching is exact and case-sensitive, so "T1C" or a padded " T1" is rejected, and a
            // null Postop_T is not in the list and excludes the case.
            var valid = new List<string> { "T0", "T1", "T1mi", "T1a", "T1b", "T1c" };
            return valid.Contains(diagnose.Postop_T);
        }
        else if (caseOverview.CaseCategory == BrustCaseCategory.R)
        {
            var diagnose = caseOverview.OriginalXmlData.Diagnose;
            if (diagnose.Postop_T_c_p != "p")
            {
                return false;
            }
            // Unlike ONV/ONN, an R case with Postop_T "T0" is left out of the denominator.
            var valid = new List<string> { "T1", "T1mi", "T1a", "T1b", "T1c" };
            return valid.Contains(diagnose.Postop_T);
        }
        // Any category other than ONV, ONN or R never enters the denominator.
        return false;
    }

    public Kn15_BreastConservingProcedureForPT1(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
