/*
 * Computes, case by case, the share of elective rectal resections that end with a local R0 status.
 * The denominator uses the case's BasicData flags: rectum, resection column, and either the
 * primary or the regrowth-WW row. The numerator scans every histology record of the case and is
 * set only for denominator cases. IsUnplausible is fixed to false, so no plausibility threshold
 * applies.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn20_LocalR0ResectionRectum : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("7B57F43D-3899-4AA8-A491-A58E8C58EA22");
    public override Dictionary<string, string?> Name => new() { { "DE", "Lokale R0-Resektionen Rektum" }, { "EN", "Local R0 Resections Rectum" } };
    public override Dictionary<string, string?> TargetValueDescription => new() { { "DE", "≥ 90%" }, { "EN", "≥ 90%" } };
    public override Dictionary<string, string?> PlausabilityDescription => new() { { "DE", "---" }, { "EN", "---" } };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string?> NumeratorDescription => new()
    {
        {
            "DE",
            "Operationen des Nenners mit lokalen R0-Resektionen nach Abschluss der operativen Therapie"
        },
        {
            "EN",
            "Surgeries of the denominator with local R0 resections after completion of surgical treatment"
        }
    };
    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string?> DenominatorDescription => new()
    {
        {
            "DE",
            "Elektive Rektum-OP's (ohne TVE)"
        },
        {
            "EN",
            "Elective rectum surgeries (operative) (without transanal wall resection)"
        }
    };

    /// <summary>
    /// Inclusive lower bound: 90 meets the target and 89.99 does not.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value >= 90;

    #region Unused
    public override bool IsUnplausible => false;

    #endregion

    public Kn20_LocalR0ResectionRectum(IReadOnlyList<CaseOverview> cases) : base(cases) {}

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    #region private section

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        var histories = caseOverview.OriginalXmlData.Histologie;
        // A single histology record with "R0" is enough, whichever operation it belongs to. An
        // empty histology list yields false.
        return histories.Any(HasLocalR0ResidualStatus);
    }

    private static bool HasLocalR0ResidualStatus(OncoBoxDarmPatientFallHistologie histologie)
    {
        // This is an exact string comparison, so null or any differently written value does not
        // match.
        return histologie.Lokale_Beurteilung_Residualstatus == "R0";
    }
    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var basicData = caseOverview.BasicData;
        // Both variants require a rectum case in the resection column. They differ only in the
        // row: primary or regrowth-WW.
        var isRectumPrimaryOp =
            caseOverview.IsRektum
            && basicData.IsResectionColumn
            && basicData.IsRow_Primary;
        var isRectumPrimaryRg =
            caseOverview.IsRektum
            && basicData.IsResectionColumn
            && basicData.IsRow_RegrowthWW;
        return isRectumPrimaryOp || isRectumPrimaryRg;
    }

    #endregion
}
