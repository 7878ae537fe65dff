/*
 * Computes how often the stoma position was marked before elective rectal surgery with stoma
 * creation. The case's operations are filtered to those that SurgeryGroupUtil.IsElective accepts
 * and whose stoma field is "P" or "D". That filtered set serves two purposes. Together with case
 * category, rectum location and the absence of any TVE OPS code, it decides the denominator. It
 * also feeds the numerator, which needs a marking of "J" on at least one of those operations.
 * ProcessCase tests the numerator only for denominator cases.
 */
using System.Linq;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn21_StomaPositionMarking : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("EBBFBE79-9A3A-467D-91DC-6BB519D0A148");
    public override Dictionary<string, string?> Name =>
        new()
        {
            { "DE", "Anzeichnung Stomaposition" }, { "EN", "Marking of Stoma Position" }
        };
    public override Dictionary<string, string?> TargetValueDescription => new() { { "DE", "≥ 90%" }, { "EN", "≥ 90%" } };
    public override Dictionary<string, string?> PlausabilityDescription => new() { { "DE", "---" }, { "EN", "---" } };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string?> NumeratorDescription => new()
    {
        {
            "DE",
            "Pat. des Nenners mit präoperativer Anzeichnung der Stomaposition"
        },
        {
            "EN",
            "Patients of the denominator with preoperative marking of the stoma position"
        }
    };
    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string?> DenominatorDescription => new()
    {
        {
            "DE",
            "Pat. mit RK, bei denen eine elektive Operation mit Stomaanlage durchgeführt wurde (ohne TVE)"
        },
        {
            "EN",
            "Patients with rectal cancer who had elective surgery with stoma creation (without transanal full-thickness excision)"
        }
    };

    /// <summary>
    /// Inclusive: 90 meets the target.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value >= 90;

    #region Unused

    public override bool IsUnplausible => false;

    #endregion

    public Kn21_StomaPositionMarking(IReadOnlyList<CaseOverview> cases) : base(cases) {}

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    #region private section

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        var denominatorSurgeryGroups = GetDenominatorSurgeryGroups(caseOverview);
        // The marking may be on any of the elective stoma operations, not necessarily the first
        // one.
        return denominatorSurgeryGroups.Any(HasPreoperativeStomaPositionMarking);
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // The filter is lazy and is only enumerated by the final Any. Because of the
        // short-circuiting &&, that happens only when the earlier conditions hold. The same filter
        // is built again for the numerator.
        var denominatorSurgeryGroups = GetDenominatorSurgeryGroups(caseOverview);
        return IsIncludedCaseCategory(caseOverview)
               && IsRectumCase(caseOverview)
               && HasNoTveSurgeryGroup(caseOverview)
               && denominatorSurgeryGroups.Any();
    }

    private static bool HasNoTveSurgeryGroup(CaseOverview caseOverview)
    {
        // Every operation of the case is checked, not only elective or stoma operations. A single
        // operation with a TVE code removes the whole case, while a case with no operations passes
        // this test.
        return caseOverview.OriginalXmlData.Operation
            .All(operation => OpsValueChecker.NoOPSCodeIsValid(operation.OPS, OPSCodes.TVEList));
    }

    private static IEnumerable<OncoBoxDarmPatientFallOperation> GetDenominatorSurgeryGroups(CaseOverview caseOverview)
    {
        return caseOverview.OriginalXmlData.Operation
            .Where(operation =>
                SurgeryGroupUtil.IsElective(operation)
                && HasStomaCreation(operation));
    }

    private static bool HasPreoperativeStomaPositionMarking(OncoBoxDarmPatientFallOperation operation)
    {
        return operation.Anzeichnung_Stomaposition == "J";
    }

    private static bool IsIncludedCaseCategory(CaseOverview caseOverview)
    {
        // RWW is accepted alongside ONV and ONN, matching the rectal leakage indicator.
        return caseOverview.CaseCategory is DarmCaseCategory.ONV
            or DarmCaseCategory.ONN
            or DarmCaseCategory.RWW;
    }

    private static bool HasStomaCreation(OncoBoxDarmPatientFallOperation operation)
    {
        // Both "P" and "D" count as stoma creation. Any other value, or null, does not.
        return operation.OP_mit_Stoma is "P" or "D";
    }

    private static bool IsRectumCase(CaseOverview caseOverview)
    {
        return caseOverview.IsRektum;
    }

    #endregion
}
