/*
 * Computes 30-day mortality after resection for cases in the resection or other-therapy
 * categories. ProcessCase sets the base class's denominator flag from the category alone, and it
 * sets the numerator flag only for those cases. For the numerator, the earliest dated operation
 * with a matching OPS prefix is taken and compared with the patient's death date. The target is
 * met at 5% or below, and values at or below 0.01% are flagged as implausible.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn14_LethalityAfterResections : KeyExpertiseIndicator
{
    #region Settings

    public override Guid? UniqueId => Guid.Parse("{91E08749-FB43-47FF-9BB7-B4593EFD7899}");

    public override Dictionary<string, string> Name => new() { ["DE"] = "30d-Letalität nach Resektionen", ["EN"] = "30d lethality after resections" };

    public override Dictionary<string, string> TargetValueDescription => new() { ["DE"] = "≤ 5%", ["EN"] = "≤ 5%" };

    /// <summary>
    /// Both constants are percentages compared directly with PercentAchieved.
    /// </summary>
    private const int TargetValue = 5;
    private const decimal TargetPlausability = 0.01m;

    public override Dictionary<string, string> PlausabilityDescription => new() { ["DE"] = "< 0,01%", ["EN"] = "< 0,01%" };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new() { ["DE"] = "Primärfälle des Nenners, die postoperativ innerhalb von 30d verstorben sind", ["EN"] = "Primary cases of the denominator who died post-operative within 30d" };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new() { ["DE"] = "Operative Primärfälle (= Kennzahl 11a)", ["EN"] = "Surgical primary cases (= indicator 11a)" };

    /// <summary>
    /// This is a lifted comparison, so a null PercentAchieved gives false and a missing value
    /// counts as not reached.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved <= TargetValue;

    public override bool IsChildTargetReached(KeySubindicatorBase child) => child.PercentAchieved <= TargetValue;

    /// <summary>
    /// The comparison is inclusive, so a value of exactly 0% is flagged and a null value is not.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved <= TargetPlausability;

    public override bool IsChildValueUnplausible(KeySubindicatorBase child) => child.PercentAchieved <= TargetPlausability;

    public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;
    private readonly GenericSubIndicator[] _subIndicators;

    #endregion

    #region Calculation

    /// <summary>
    /// The numerator depends on the denominator flag, so the denominator must be set first.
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
        // Operations are sorted by date ascending and the first qualifying one is used. For
        // example, with operations on 1 March and 20 March and a death on 15 April, the 1 March
        // operation gives 45 days and the case is excluded, even though the later operation was 26
        // days earlier.
        var operation = caseOverview.OriginalXmlData.Operation
            .OrderBy(o => o.OP_Datum.FromXmlDate())
            .FirstOrDefault(op => IsValidOperation(op));
        if (operation is null) return false;
        var opDate = operation.OP_Datum.FromXmlDate();
        if (opDate is null) return false;

        var deathDate = caseOverview.Patient.DeathDate;
        // Patients with no recorded death date never enter the numerator.
        if(deathDate is null) return false;

        if (operation.OP_Datum.FromXmlDate() is not null)
        {
            // Both values are cut to whole days, so the time of day is ignored and a death on day
            // 30 counts while day 31 does not. A death dated before the operation gives a negative
            // count, which also passes the check.
            var resultDays = (deathDate.Value.Date - opDate.Value.Date).TotalDays;
            if (resultDays <= 30) return true;
        }
        return false;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // The category alone decides, so cases in these categories with no qualifying operation
        // stay in the denominator.
        if (caseOverview.CaseCategory == LungeCaseCategory.Lungenresektion ||
            caseOverview.CaseCategory == LungeCaseCategory.AndereTherapie)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// This uses the same prefix match as the VATS indicator but has no VATS/RATS flag check;
    /// undated operations are rejected before the code list is parsed.
    /// </summary>
    private bool IsValidOperation(OncoBoxLungePatientFallOperation operation)
    {
        if (operation == null) return false;

        if (operation.OP_Datum.FromXmlDate() == null)
            return false;

        const string OPSCodes = "5-323 | 5-324 | 5-325 | 5-327 | 5-328";

        var opsValues = OpsValueParser.ExtractValues(OPSCodes);

        foreach (var op in operation.OPS)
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
    /// Creates three sub-indicators, labelled 1 to 3, which are hidden when they have no value or
    /// no target.
    /// </summary>
    public Kn14_LethalityAfterResections(IReadOnlyList<CaseOverview> cases) : base(cases)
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
