/*
 * Computes 30-day postoperative mortality per case index. The denominator comes only from the
 * case's BasicData row and column flags. The numerator separately picks the earliest dated
 * operation whose OPS codes fall in OPSCodes.OperativList, then checks that this operation was
 * elective and that the patient's death date lies no more than 30 days after it. IsInNumerator is
 * public and static, so the numerator rule can be applied without an instance; ProcessCase still
 * evaluates it only for denominator cases.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Extensions;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn19_PostoperativeMortality : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("16B61CCC-9F9F-4F6F-BD6D-0EC76973F28F");
    public override Dictionary<string, string?> Name => new() { { "DE", "Mortalität postoperativ" }, { "EN", "Postoperative Mortality" } };
    public override Dictionary<string, string?> TargetValueDescription => new() { { "DE", "≤ 5%" }, { "EN", "≤ 5%" } };
    public override Dictionary<string, string?> PlausabilityDescription => new() { { "DE", "< 0,01%" }, { "EN", "< 0,01%" } };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string?> NumeratorDescription => new()
    {
        {
            "DE", "Pat. des Nenners, die innerhalb von 30 d postoperativ verstorben sind"
        },
        {
            "EN",
            "Patients of the denominator who died within 30 days post-operative"
        }
    };
    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string?> DenominatorDescription => new()
    {
        {
            "DE",
            "Elektiv operierte Pat. (ohne TVE)"
        },
        {
            "EN",
            "Patients with elective surgery (without transanal wall resection)"
        }
    };

    /// <summary>
    /// Inclusive: exactly 5.0 meets the target.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value <= 5.0M;

    public override bool IsUnplausible => PercentAchieved.HasValue && PercentAchieved.Value < 0.01M;

    public Kn19_PostoperativeMortality(IReadOnlyList<CaseOverview> cases) : base(cases) {}

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    #region private section

    private bool IsValidForNumerator(CaseOverview caseOverview) => IsInNumerator(caseOverview);
    public static bool IsInNumerator(CaseOverview caseOverview)
    {
        var op = GetFirstOperativeSurgery(caseOverview);

        // Both dates must be present. A case without a recorded death, or without a dated
        // qualifying operation, is never in the numerator.
        var opDate = op?.OP_Datum.FromXmlDate();
        var deathDate = caseOverview.Patient.DeathDate;
        if (deathDate.HasValue && opDate.HasValue)
        {
            // The earliest qualifying operation itself must be elective ("E"). If that operation
            // was not elective, the case is excluded even when a later elective operation came
            // before the death.
            return op is
            {
                Notfall_Elektiv: "E"
            }
            && opDate != null
            && deathDate != null
            && deathDate.Value <= opDate.Value.AddDays(30);
        }
        else
        {
            return false;
        }
    }

    private bool IsValidForDenominator(CaseOverview caseOverview) => IsElectivelyResectedCase(caseOverview);

    private static OncoBoxDarmPatientFallOperation? GetFirstOperativeSurgery(CaseOverview caseOverview)
    {
        // Operations without a usable date are filtered out first, which is why OrderBy can read
        // .Value without a null check. FirstOrDefault yields null when no operation qualifies.
        return caseOverview.OriginalXmlData
            .Operation
            .Where(o=>o.OP_Datum.FromXmlDate().HasValue&& OpsValueChecker.ValidOperationGroup(o, OPSCodes.OperativList, x => x.OPS))
            .OrderBy(o=>o.OP_Datum.FromXmlDate().Value)
            .FirstOrDefault();
    }
    private static bool IsElectivelyResectedCase(CaseOverview caseOverview)
    {
        var basicData = caseOverview.BasicData;
        // Colon cases need the primary row. Rectum cases may be in either the primary row or the
        // regrowth-WW row. Every path also requires the resection column.
        var isOperated = caseOverview.IsKolon
                         && basicData.IsRow_Primary
                         && basicData.IsResectionColumn;
        var isRectumPrimaryOp =
                          caseOverview.IsRektum
                          && basicData.IsRow_Primary
                          && basicData.IsResectionColumn;
        var isRectumPrimaryRg =
            caseOverview.IsRektum
            && basicData.IsRow_RegrowthWW
            && basicData.IsResectionColumn;
        return isOperated || isRectumPrimaryOp || isRectumPrimaryRg;
    }

    #endregion
}
