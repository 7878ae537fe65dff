/*
 * Sorts each lung case into the denominator and numerator of a symptom-recording indicator.
 * ProcessCase evaluates the numerator only for denominator cases, so the numerator is a subset of
 * the denominator. Stage IV cases qualify through the stage field that fits their category, and
 * cases of category R or F qualify whatever their stage. The numerator asks only for the value "J"
 * in Diagnose.Symptomerfassung_MIDOS_IPOS.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn30_RecordingOfSymptoms : KeyIndicatorBase
{
    public Kn30_RecordingOfSymptoms(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId { get; } = new Guid("{4D4E8289-71E2-40D6-9661-FD6DCB882784}");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Symptomerfassung mittels MIDOS/ IPOS" },
        { "EN", "Recording of symptoms using MIDOS/ IPOS" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "Derzeit keine Vorgaben" },
        { "EN", "no target value" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "< 60%" },
        { "EN", "< 60%" },
    };

    public override bool DoesCalculations { get; } = true;
    public override bool HasCustomNumerator { get; } = false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Primärfälle des Nenners mit Symptomerfassung mittels MIDOS oder IPOS" },
        { "EN", "Primary cases of the denominator with symptom recording by MIDOS or IPOS" },
    };

    public override bool HasCustomDenominator { get; } = false;
    public override bool HasDenominator { get; } = true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Primärfälle Stadium IV und Pat. mit neuaufgetretenem Rezidiv und/oder Fernmetastasen" },
        { "EN", "Primary cases stage IV and patients with new recurrence and/or distant metastases" },
    };

    public override bool IsTargetReached { get; } = true;

    /// <summary>
    /// Flags rates strictly below 60, so 59.9 is implausible and 60 is not. With no PercentAchieved
    /// value, the indicator is never flagged.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved.HasValue && (PercentAchieved.Value) < 60;

    public override bool IndicatorNeedsPatients => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);

        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // The comparison is exact and case-sensitive, so a null, empty or lowercase value leaves
        // the case out of the numerator.
        return caseOverview.OriginalXmlData.Diagnose.Symptomerfassung_MIDOS_IPOS == "J";
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var fall = caseOverview.CaseCategory;

        var orig = caseOverview.OriginalXmlData;

        // Stage IV means one of the three listed strings. The pre-therapy stage is read for these
        // two categories, and the postoperative stage for PrimaryOp.
        if (fall.In(LungeCaseCategory.NO, LungeCaseCategory.CategoryONPatientKeinGewebe))
        {
            return new List<string> { "IV", "IVA", "IVB" }.Contains(orig.Diagnose.Praeth_Stadium);
        }

        if (fall.In(LungeCaseCategory.PrimaryOp))
        {
            return new List<string> { "IV", "IVA", "IVB" }.Contains(orig.Diagnose.Postop_Stadium);
        }

        // Recurrence and distant-metastasis cases enter the denominator regardless of stage.
        if (fall.In(LungeCaseCategory.R, LungeCaseCategory.F))
        {
            return true;
        }

        // Any category not tested above is never counted.
        return false;
    }
}
