/*
 * Computes the share of DCIS-type primary cases with BET that also have an axillary lymph node
 * removal operation. The denominator checks the category, the pretherapeutic and postoperative T
 * values against "Tis", "DCIS" and "Paget", then requires an XListBET operation and no
 * XListMastektomie operation. ONV/ONN and R cases differ only in which T field may be blank.
 * ProcessCase tests the numerator only for denominator cases. Lower is better here: the target is
 * reached at 5 or below, and the indicator is never implausible.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn17_LymphnodeRemovalInTheCaseOfDCIS : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("EF1414E7-EEC0-471F-9FD5-25450EFAFA05");
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "LK-Entfernung bei DCIS",
        ["EN"] = "Lymph node removal in the case of DCIS",
    };
    public override Dictionary<string, string> TargetValueDescription => new()
    {
        ["DE"] = "≤ 5%",
        ["EN"] = "≤ 5%",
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
        ["DE"] = "Primärfälle des Nenners mit axillärer Lymphknotenentnahme (primäre Axilladissektion oder Sentinel-Lymphknoten-Entfernung (SNB))",
        ["EN"] = "Primary cases of the denominator with axillary lymph node removal (primary axillary lymph node removal or sentinel lymph node removal)",
    };
    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = "Primärfälle DCIS mit abgeschlossener operativer Therapie und BET",
        ["EN"] = "Primary cases DCIS with completed surgical therapy and BCS",
    };

    /// <summary>
    /// At 5 the target is reached, at 5.1 it is not, and a null PercentAchieved never reaches it.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value <= 5;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Any single operation in NonXListLympknotenentnahmen puts the case in the numerator;
        // their count is irrelevant.
        if (caseOverview.OriginalXmlData.Operation.Any(op =>
                OpsValueChecker.ValidOperationGroup(
                    op,
                    OPSCodes.NonXListLympknotenentnahmen,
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
            var diag = caseOverview.OriginalXmlData.Diagnose;
            // For ONV/ONN the pretherapeutic T must equal one of the three values exactly; null or
            // blank fails because it matches none of them.
            if (diag.Praeth_T != "Tis" && diag.Praeth_T != "DCIS" && diag.Praeth_T != "Paget")
            {
                return false;
            }
            // Postop_T may be null, empty or whitespace, but any other value outside the three
            // excludes the case. For example, Praeth_T "DCIS" with Postop_T "T1a" is excluded,
            // while Postop_T "" goes on to the operation checks.
            if (
                diag.Postop_T != "Tis" && diag.Postop_T != "DCIS" && diag.Postop_T != "Paget" &&
                !String.IsNullOrWhiteSpace(diag.Postop_T)
            )
            {
                return false;
            }
            var ops = caseOverview.OriginalXmlData.Operation;
            if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(
                op,
                OPSCodes.XListBET,
                x => x.OPS
            )))
            {
                return false;
            }
            // The case enters only if no XListMastektomie operation exists besides the XListBET
            // one.
            if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(
                    op,
                    OPSCodes.XListMastektomie,
                    x => x.OPS
                )
            ))
            {
                return true;
            }
        }
        else if (caseOverview.CaseCategory == BrustCaseCategory.R)
        {
            // R cases swap the rule: Praeth_T may be blank, while Postop_T must be exactly "Tis",
            // "DCIS" or "Paget", so a null Postop_T excludes the case.
            var diag = caseOverview.OriginalXmlData.Diagnose;
            if (diag.Praeth_T != "Tis" && diag.Praeth_T != "DCIS" && diag.Praeth_T != "Paget" &&
                !String.IsNullOrWhiteSpace(diag.Praeth_T))
            {
                return false;
            }

            if (diag.Postop_T != "Tis" && diag.Postop_T != "DCIS" && diag.Postop_T != "Paget")
            {
                return false;
            }
            var ops = caseOverview.OriginalXmlData.Operation;
            if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(
                    op,
                    OPSCodes.XListBET,
                    x => x.OPS
                )
            ))
            {
                return false;
            }
            if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(
                op,
                OPSCodes.XListMastektomie,
                x => x.OPS
            )))
            {
                return true;
            }
        }
        // This is reached by categories other than ONV, ONN and R, and by qualifying cases that
        // include a mastectomy operation.
        return false;
    }

    public Kn17_LymphnodeRemovalInTheCaseOfDCIS(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
