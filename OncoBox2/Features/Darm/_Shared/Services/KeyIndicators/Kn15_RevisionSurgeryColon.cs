/*
 * Computes a rate of elective colon cases whose qualifying operation is followed within 30 days by
 * a revision operation. ProcessCase first decides denominator membership from the case's basic
 * data, and only denominator cases are tested for the numerator. The numerator test takes the
 * earliest dated, elective, non-revision operation from the operative OPS group that has
 * postoperative complications. It then takes the earliest revision operation on or after that date
 * and checks that it falls within 30 days. The base class holds the case list and the per-case
 * flag arrays this code fills.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn15_RevisionSurgeryColon : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("9BFB052A-8846-463D-81F4-6AF4750DF6E3");

    // Указываем имя
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Revisions-OP's Kolon",
        ["EN"] = "Revision Surgeries Colon",
    };

    /// <summary>
    /// Display text only; the actual comparison is in IsTargetReached.
    /// </summary>
    public override Dictionary<string, string> TargetValueDescription => new()
    {
        ["DE"] = "≤ 15%",
        ["EN"] = "≤ 15%",
    };

    /// <summary>
    /// Display text only; the actual bounds are applied in IsUnplausible.
    /// </summary>
    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        ["DE"] = "< 0,01%; >10%",
        ["EN"] = "< 0,01%; >10%",
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string> NumeratorDescription => new()
    {
        ["DE"] = "Operationen des Nenners mit Revisionsoperationen infolge von perioperativen Komplikationen innerhalb von 30 d nach OP (nicht gezählt werden: diagnostische Spüllaparoskopien)",
        ["EN"] = "Surgeries of the denominator with revision surgery due to perioperative complications within 30 days of surgery (not to be counted: diagnostic irrigation laparoscopies)",
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = "Elektive Kolon-Operationen",
        ["EN"] = "Elective colon surgeries",
    };

    /// <summary>
    /// Inclusive bound: exactly 15% counts as reached. With no computed percentage the target is
    /// treated as not reached.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value <= 15m;
    /// <summary>
    /// Checked independently of the target, so a rate such as 12% is both target-reached and
    /// flagged here; a missing percentage is never flagged.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved.HasValue && (PercentAchieved.Value < 0.01m || PercentAchieved.Value > 10m);

    // Обработка одного случая
    public override void ProcessCase(int idx)
    {
        // Indexes into the base class's case list and flag arrays, so idx must be a valid position
        // in the cases passed to the constructor.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // Short-circuits so the operation scan runs only for denominator cases, keeping the
        // numerator a subset of the denominator.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview) => HasRevisionSurgeryWithin30Days(caseOverview);

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var basicData = caseOverview.BasicData;

        // All three conditions must hold; a primary case without a colon resection is excluded.
        return caseOverview.IsKolon
            && basicData.IsRow_Primary
            && basicData.IsResectionColumn;
    }

    /// <summary>
    /// Operations with no parseable date are dropped before ordering, so the returned operation
    /// always has a date. Returns null when none qualifies.
    /// </summary>
    private static Xml.Darm.OncoBoxDarmPatientFallOperation? GetFirstEligibleOperation(CaseOverview caseOverview)
        => caseOverview.OriginalXmlData.Operation
            .Select(operation => new
            {
                Operation = operation,
                OP_Datum = operation.OP_Datum.FromXmlDate(),
            })
            .Where(o => o.OP_Datum.HasValue && IsEligibleFirstOperation(o.Operation))
            .OrderBy(o => o.OP_Datum)
            .Select(o => o.Operation)
            .FirstOrDefault();

    /// <summary>
    /// Uses &gt;= so a revision on the same day as the first operation is included. Only the
    /// earliest one is returned; any later revision is further from the first operation and cannot
    /// pass the 30-day check if the earliest fails.
    /// </summary>
    private static Xml.Darm.OncoBoxDarmPatientFallOperation? GetFirstRevisionSurgeryFrom(CaseOverview caseOverview, DateTime operation1Date)
        => caseOverview.OriginalXmlData.Operation
            .Select(operation => new
            {
                Operation = operation,
                OP_Datum = operation.OP_Datum.FromXmlDate(),
            })
            .Where(o => o.OP_Datum.HasValue && o.OP_Datum.Value >= operation1Date && IsRevisionOperation(o.Operation))
            .OrderBy(o => o.OP_Datum)
            .Select(o => o.Operation)
            .FirstOrDefault();

    private static bool HasRevisionSurgeryWithin30Days(CaseOverview caseOverview)
    {
        var operation1 = GetFirstEligibleOperation(caseOverview);
        if (operation1 == null)
        {
            return false;
        }

        // The null-forgiving access holds because GetFirstEligibleOperation only returns
        // operations whose date parsed.
        var operation1Date = operation1.OP_Datum.FromXmlDate()!.Value;

        var operation2 = GetFirstRevisionSurgeryFrom(caseOverview, operation1Date);

        // A case with an eligible operation but no later revision, or only a revision after the
        // window, is left out of the numerator.
        return operation2 != null
               && IsSecondOperationWithin30Days(operation1Date, operation2);
    }

    /// <summary>
    /// The complication timing check sits on the first operation, not on the revision.
    /// </summary>
    private static bool IsEligibleFirstOperation(Xml.Darm.OncoBoxDarmPatientFallOperation operation)
        => IsDatedOperativeOperation(operation)
           && IsNotRevisionOperation(operation)
           && HasPostoperativeComplications(operation)
           && IsElectiveOperation(operation);

    private static bool IsDatedOperativeOperation(Xml.Darm.OncoBoxDarmPatientFallOperation operation)
        => operation.OP_Datum.FromXmlDate() != null
           && OpsValueChecker.ValidOperationGroup(operation, OPSCodes.OperativList, (x => x.OPS));

    private static bool IsNotRevisionOperation(Xml.Darm.OncoBoxDarmPatientFallOperation operation)
        => operation.OP_Intention != "R";

    /// <summary>
    /// Pattern match accepts exactly "P" or "B"; null or any other code fails.
    /// </summary>
    private static bool HasPostoperativeComplications(Xml.Darm.OncoBoxDarmPatientFallOperation operation)
        => operation.OP_Komplikationen_Zeitpunkt is "P" or "B";

    private static bool IsElectiveOperation(Xml.Darm.OncoBoxDarmPatientFallOperation operation)
        => operation.Notfall_Elektiv == "E";

    private static bool IsRevisionOperation(Xml.Darm.OncoBoxDarmPatientFallOperation operation)
        => operation.OP_Intention == "R";

    /// <summary>
    /// The upper bound is inclusive: a first operation on 1 March and a revision on 31 March
    /// qualify, but 1 April does not. The date is known to parse because
    /// GetFirstRevisionSurgeryFrom filtered on it.
    /// </summary>
    private static bool IsSecondOperationWithin30Days(DateTime operation1Date, Xml.Darm.OncoBoxDarmPatientFallOperation operation2)
        => operation2.OP_Datum.FromXmlDate()!.Value <= operation1Date.AddDays(30);

    /// <summary>
    /// The case list is handed to the base class, which the per-case flags are indexed against.
    /// </summary>
    public Kn15_RevisionSurgeryColon(IReadOnlyList<CaseOverview> cases)
        : base(cases) { }
}
