/*
 * Computes a breast-case indicator. Its denominator holds ONV, ONN and R cases that have an R0
 * histology, at least one XListBET operation and no XListMastektomie operation. Its numerator
 * holds those denominator cases with exactly one XListBET operation. ProcessCase fills the
 * inherited per-case flags, testing the numerator only when the denominator flag is set, so
 * numerator cases are always a subset. The target always counts as reached, and the result is
 * flagged implausible when PercentAchieved is below 70.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn14_NumberSurgicalProceduresForR0 : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("8C7A119F-0AA3-4740-9460-811E5A66FEEE");
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Anzahl operative Eingriffe für R0-Resektion bei BET",
        ["EN"] = "Number of surgical procedures for R0 resection for BCS",
    };
    public override Dictionary<string, string> TargetValueDescription => new()
    {
        ["DE"] = "Derzeit keine Vorgaben",
        ["EN"] = "No target value",
    };
    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        ["DE"] = "<70%",
        ["EN"] = "<70%",
    };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string> NumeratorDescription => new()
    {
        ["DE"] = "Primärfälle des Nenners mit nur einem operativen Eingriff bis zum endgültigen Operationszustand BET",
        ["EN"] = "Primary cases of the denominator with only one surgical procedure up to final surgical condition BCS",
    };
    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = "Operierte Primärfälle mit BET und R0",
        ["EN"] = "Surgical primary cases with BCS and R0",
    };

    /// <summary>
    /// No target exists, so the indicator reports as reached whatever PercentAchieved holds, null
    /// included.
    /// </summary>
    public override bool IsTargetReached => true;
    /// <summary>
    /// A null PercentAchieved is never implausible; 69.9 is implausible, 70 is not.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved.HasValue && PercentAchieved.Value < 70;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The && short-circuits, so the numerator check only runs for cases already in the
        // denominator.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // This counts matches instead of using Any. A case with two XListBET operations gives 2
        // and stays out of the numerator, while a count of 0 cannot occur because the denominator
        // already demanded one. Mastectomy is not checked again, because the denominator excluded
        // it.
        if (caseOverview.OriginalXmlData.Operation.Count(op =>
            OpsValueChecker.ValidOperationGroup(
                op,
                OPSCodes.XListBET,
                x => x.OPS
            )
        ) == 1)
        {
            return true;
        }
        return false;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Only ONV, ONN and R can enter; any other category falls through to the final false.
        if (caseOverview.CaseCategory is BrustCaseCategory.ONV or BrustCaseCategory.ONN ||
            caseOverview.CaseCategory == BrustCaseCategory.R)
        {
            // At least one histology entry must carry residual status exactly "R0", compared
            // case-sensitively; an empty Histologie list excludes the case.
            if (!caseOverview.OriginalXmlData.Histologie.Any(h =>
                    ValidHistology(h)
                )
            )
            {
                return false;
            }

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
            // A case with any XListMastektomie operation is excluded even when it also has an
            // XListBET operation.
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
        }
        return false;
    }
    
    private bool ValidHistology(OncoBoxBrustPatientFallHistologie h)
    {
        return h.Lokale_Beurteilung_Residualstatus == "R0";
    }

    public Kn14_NumberSurgicalProceduresForR0(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
