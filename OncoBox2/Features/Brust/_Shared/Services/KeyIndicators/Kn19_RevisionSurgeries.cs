/*
 * Computes a breast key indicator: the share of cases in category ONV or ONN whose operation
 * history shows an operation with intention "R" dated on or after the earliest operation with
 * complication timing "P" or "B". ProcessCase marks one case index in the denominator and
 * numerator flag arrays, and only a denominator case can enter the numerator. The resulting
 * percentage is then judged against a target of at most 5 and flagged as implausible below 0.01.
 */
using System;

using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn19_RevisionSurgeries : KeyIndicatorBase
{
    //Brust KN 19	Revisionsoperationen		Anteil der Revisionsoperationen im Nenner	≤ 5%

    public Kn19_RevisionSurgeries(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("696FBA1D-B934-4D8F-AE11-030B4F27CA90");

    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        ["DE"] = "Revisionsoperationen",
        ["EN"] = "Revision surgeries"
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        ["DE"] = "≤ 5%",
        ["EN"] = "≤ 5%"
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        ["DE"] = "< 0,01%",
        ["EN"] = "< 0,01%"
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        ["DE"] = "Primärfälle des Nenners mit Revisionsoperationen infolge von postoperativen Komplikationen (nur operierte Primärfälle)",
        ["EN"] = "Primary cases of the denominator with revision surgeries as a consequence of postoperative complications (only surgical primary cases)"
    };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
    {
        ["DE"] = "Operierte Primärfälle",
        ["EN"] = "Surgical primary cases"
    };

    public override bool IsTargetReached
    {
        get
        {
            // A null percentage is reported as neither reaching the target nor implausible.
            if (PercentAchieved == null) return false;
            // The bound is inclusive, so a value of exactly 5 reaches the target while 5.01 does
            // not.
            return PercentAchieved <= 5;
        }
    }

    public override bool IsUnplausible
    {
        get
        {
            if (PercentAchieved == null) return false;
            // Strict comparison: 0 counts as implausible, but exactly 0.01 does not.
            return PercentAchieved < 0.01m;
        }
    }

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The && short-circuits, so the numerator check runs only for denominator cases.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // If any single operation has an unparseable date, the whole case is excluded, even when
        // the other operations would qualify.
        var ops = caseOverview.OriginalXmlData.Operation;

        // mind. 1 OP mit nicht parsbarem Datum => return false;
        if (ops.Any(o => o.OP_Datum.FromXmlDate() is null)) return false;

        // erste postop/intraop OP finden
        var firstPostOperation = ops
            .OrderBy(o => o.OP_Datum.FromXmlDate())
            .FirstOrDefault(op => op.OP_Datum.FromXmlDate() is not null
                                  && (op.OP_Komplikationen_Zeitpunkt == "P" || op.OP_Komplikationen_Zeitpunkt == "B"));

        if (firstPostOperation is null) return false;

        // letzte OP mit OP_Intention "R" finden
        var firstOPWithIntentionR = ops
            .OrderByDescending(o => o.OP_Datum.FromXmlDate())
            .FirstOrDefault(op => op.OP_Datum.FromXmlDate() is not null && op.OP_Intention == "R");

        // The descending sort means only the latest "R" operation is compared, so an earlier "R"
        // operation cannot qualify the case on its own.
        if (firstOPWithIntentionR is null) return false;

        // prüfen, das firstOPWithIntentionR >= firstPostOperation

        var postOpDateTime = firstPostOperation.OP_Datum.FromXmlDate();
        var intR_OPDateTime = firstOPWithIntentionR.OP_Datum.FromXmlDate();
        // Same-day counts: a complication and a revision both dated day 10 give true, while an "R"
        // operation on day 9 gives false.
        if (postOpDateTime <= intR_OPDateTime) return true;

        return false;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Only these two categories form the denominator.
        return caseOverview.CaseCategory == BrustCaseCategory.ONV
               || caseOverview.CaseCategory == BrustCaseCategory.ONN;
    }
}
