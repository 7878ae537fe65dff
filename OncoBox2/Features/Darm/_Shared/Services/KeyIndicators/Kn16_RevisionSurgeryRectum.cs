/*
 * Computes a rate of elective rectum cases whose qualifying operation is followed within 30 days
 * by a revision operation. ProcessCase sets denominator membership from the case's basic data,
 * then tests only denominator cases for the numerator. Rectum cases with a resection count when
 * the row is primary or regrowth after watch-and-wait. For the numerator, the earliest dated,
 * elective, non-revision operation from the operative OPS group with postoperative complications
 * is paired with the earliest revision on or after its date. The case counts when that revision
 * lies within 30 days.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn16_RevisionSurgeryRectum : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("F8211AA2-8AAF-425A-B8DC-59A48CA047F0");

    // Указываем имя
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Revisions-OP's Rektum",
        ["EN"] = "Revision Surgeries Rectum",
    };

    /// <summary>
    /// Display text only; the comparison itself is in IsTargetReached.
    /// </summary>
    public override Dictionary<string, string> TargetValueDescription => new()
    {
        ["DE"] = "≤ 15%",
        ["EN"] = "≤ 15%",
    };

    /// <summary>
    /// Display text only; the bounds are applied in IsUnplausible.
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
        ["DE"] = "Operationen des Nenners mit Revisionsoperationen infolge von perioperativen Komplikationen innerhalb von 30 d nach OP (nicht gezählt werden: diagnostische Spüllaparoskopien, endoskopische Einlage Vakuumschwamm)",
        ["EN"] = "Surgeries of the denominator with revision surgery due to perioperative complications within 30 days of surgery (not to be counted: diagnostic irrigation laparoscopies, endoscopic insertion of vacuum sponge)",
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = "Elektive Rektum-Operationen (ohne TVE)",
        ["EN"] = "Elective rectum surgeries (without transanal wall resection)",
    };

    /// <summary>
    /// Inclusive: exactly 15% still meets the target. A null percentage yields false.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value <= 15m;
    /// <summary>
    /// Independent of the target check, so for example 12% is target-reached and also flagged. A
    /// null percentage is never flagged.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved.HasValue && (PercentAchieved.Value < 0.01m || PercentAchieved.Value > 10m);

    // Обработка одного случая
    public override void ProcessCase(int idx)
    {
        // idx addresses both the case list and the flag arrays held by the base class.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // Numerator membership requires denominator membership first, so the operation scan is
        // skipped for excluded cases.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview) => HasRevisionSurgeryWithin30Days(caseOverview);

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var basicData = caseOverview.BasicData;

        // && binds tighter than ||, so this reads as rectum and resection and (primary or regrowth
        // after watch-and-wait). A rectum resection in any other row type is excluded.
        return caseOverview.IsRektum
               && basicData.IsResectionColumn
               && basicData.IsRow_Primary
               || caseOverview.IsRektum
               && basicData.IsResectionColumn
               && basicData.IsRow_RegrowthWW;
    }

    /// <summary>
    /// Undated operations are removed before ordering, so the result, if any, has a parseable date.
    /// Returns null when no operation meets every first-operation rule.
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
    /// The &gt;= comparison admits a revision dated the same day as the first operation. Only the
    /// earliest match is returned, which is enough because later revisions are further from the
    /// start date.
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
        // No eligible first operation means no numerator, whatever revisions the case has.
        var operation1 = GetFirstEligibleOperation(caseOverview);
        if (operation1 == null)
        {
            return false;
        }

        // The null-forgiving access relies on GetFirstEligibleOperation having filtered out
        // undated operations.
        var operation1Date = operation1.OP_Datum.FromXmlDate()!.Value;

        var operation2 = GetFirstRevisionSurgeryFrom(caseOverview, operation1Date);

        // Fails when there is no revision on or after the first operation, or when the earliest
        // one lies beyond the window.
        return operation2 != null
               && IsSecondOperationWithin30Days(operation1Date, operation2);
    }

    /// <summary>
    /// Complication timing is required on the first operation; the revision itself is only checked
    /// for its intention code.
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
    /// Only the codes "P" and "B" pass; null or any other value fails.
    /// </summary>
    private static bool HasPostoperativeComplications(Xml.Darm.OncoBoxDarmPatientFallOperation operation)
        => operation.OP_Komplikationen_Zeitpunkt is "P" or "B";

    private static bool IsElectiveOperation(Xml.Darm.OncoBoxDarmPatientFallOperation operation)
        => operation.Notfall_Elektiv == "E";

    private static bool IsRevisionOperation(Xml.Darm.OncoBoxDarmPatientFallOperation operation)
        => operation.OP_Intention == "R";

    /// <summary>
    /// Inclusive 30-day bound: a first operation on 10 May with a revision on 9 June qualifies,
    /// while 10 June does not. The revision's date parsed, since GetFirstRevisionSurgeryFrom
    /// required it.
    /// </summary>
    private static bool IsSecondOperationWithin30Days(DateTime operation1Date, Xml.Darm.OncoBoxDarmPatientFallOperation operation2)
        => operation2.OP_Datum.FromXmlDate()!.Value <= operation1Date.AddDays(30);

    /// <summary>
    /// The cases are passed to the base class, which owns the list and the flag arrays ProcessCase
    /// writes.
    /// </summary>
    public Kn16_RevisionSurgeryRectum(IReadOnlyList<CaseOverview> cases)
        : base(cases) { }
}
