/*
 * Computes a colorectal key indicator. For each case it sets two flags: whether the case is a
 * surgical or endoscopic primary case (denominator) and, if so, whether a postoperative tumour
 * conference with a usable date is recorded (numerator). ProcessCase is called per case index and
 * fills the base class's per-case arrays. The base class then supplies PercentAchieved, which
 * IsTargetReached compares against the 95% threshold.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using System.Linq;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn03_PostoperativeCasePresentation : KeyIndicatorBase
{
    public override Guid? UniqueId { get; } = Guid.Parse("A36147F1-531D-442B-85C7-572D7EFF489A");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Postoperative Fallvorstellung" },
        { "EN", "Postoperative Case Presentation" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "≥ 95%" },
        { "EN", "≥ 95%" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations { get; } = true;

    public override bool HasCustomNumerator { get; } = false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Primärfälle des Nenners, die in der postoperativen Konferenz vorgestellt wurden" },
        { "EN", "Primary cases of the denominator who were presented at the postoperative conference" },
    };

    public override bool HasCustomDenominator { get; } = false;

    public override bool HasDenominator { get; } = true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Operative und endoskopische Primärfälle" },
        { "EN", "Surgical and endoscopic primary cases" },
    };

    public override bool IsTargetReached
    {
        get
        {
            // Without a computed percentage the target counts as missed; with one, 95.0 passes and
            // 94.9 fails.
            if (PercentAchieved.HasValue)
            {
                return PercentAchieved.Value >= 95m;
            }
            return false;
        }
    }

    public override bool IsUnplausible { get; } = false;

    public Kn03_PostoperativeCasePresentation(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The && short-circuits, so the numerator check only runs for denominator cases and the
        // numerator flags always stay a subset of the denominator flags.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return HasPostoperativeTumourBoard(caseOverview);
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        return IsSurgicalOrEndoscopicPrimaryCase(caseOverview);
    }


    private static bool HasPostoperativeTumourBoard(CaseOverview caseOverview)
    {
        // An empty conference list gives false. An entry of type "postop" counts only if
        // FromXmlDate turns its date into a non-null value, so a postop entry whose date does not
        // convert does not qualify.
        return caseOverview.OriginalXmlData.Tumorkonferenz
            .Any(tk => tk.Tumorkonferenz_Typ == "postop" && tk.Tumorkonferenz_Datum.FromXmlDate() != null);
    }

    private static bool IsSurgicalOrEndoscopicPrimaryCase(CaseOverview caseOverview)
    {
        var c = caseOverview.BasicData;

        // Colon cases qualify from the primary row with a resection, emergency or endoscopic
        // column set.
        var kol =
            caseOverview.IsKolon
            && c.IsRow_Primary
            && (c.IsResectionColumn || c.IsEmergencyColumn || c.IsEndoscopicColumn);

        // Rectum primary cases additionally accept IsTveColumn.
        var rekt =
            caseOverview.IsRektum
            && c.IsRow_Primary
            && (c.IsResectionColumn || c.IsTveColumn || c.IsEmergencyColumn || c.IsEndoscopicColumn);

        // Rectum cases in the IsRow_RegrowthWW row count as well, but without IsEndoscopicColumn,
        // so such a case with only the endoscopic column set is excluded.
        var rekt_regrowth =
            caseOverview.IsRektum
            && c.IsRow_RegrowthWW
            && (c.IsResectionColumn || c.IsTveColumn || c.IsEmergencyColumn);

        return kol || rekt || rekt_regrowth;
    }
}
