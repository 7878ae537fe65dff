/*
 * Decides for each lung case whether it belongs to the denominator and numerator of a
 * systemic-therapy indicator, and writes both flags into the per-index arrays inherited from
 * KeyIndicatorBase. ProcessCase runs the numerator test only for denominator cases, so every
 * numerator case is also a denominator case. The denominator needs a dated systemic therapy of a
 * listed type plus a stage III or IV value, and the numerator needs a dated systemic therapy with
 * Nebenwirkung_Typ "5".
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn29_CTCAEstageV : KeyIndicatorBase
{
    public Kn29_CTCAEstageV(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId { get; } = new Guid("{E1D59CB7-4FEA-44E9-A1E1-5D793341395D}");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "CTCAE Grad V unter Systemtherapie" },
        { "EN", "CTCAE stage V on systemic therapy" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "Derzeit keine Vorgaben" },
        { "EN", "no target value" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "> 5%" },
        { "EN", "> 5%" },
    };

    public override bool DoesCalculations { get; } = true;
    public override bool HasCustomNumerator { get; } = false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Primärfälle des Nenners mit CTCAE Grad V unter Systemtherapie" },
        { "EN", "Primary cases of the denominator with CTCAE stage V on systemic therapy" },
    };

    public override bool HasCustomDenominator { get; } = false;
    public override bool HasDenominator { get; } = true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Primärfälle Stadium III oder IV mit Systemtherapie" },
        { "EN", "Primary cases stages III or IV on systemic therapy" },
    };

    public override bool IsTargetReached { get; } = true;

    /// <summary>
    /// The comparison is strictly above 5: a PercentAchieved of 5 is plausible, 5.1 is flagged, and
    /// a missing value is never flagged.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved.HasValue && (PercentAchieved.Value) > 5;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);

        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Checks all systemic therapy entries, not only those of the therapy types that admitted
        // the case to the denominator. An entry whose begin date gives null from FromXmlDate is
        // ignored.
        return caseOverview.OriginalXmlData.Systemtherapie.Any(t => t.Systemtherapie_Beginn.FromXmlDate() != null && t.Nebenwirkung_Typ == "5");
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var fall = caseOverview.CaseCategory;

        var orig = caseOverview.OriginalXmlData;

        var st = new List<string>()
        {
            "CH","HO","IM","ZS","CI","CZ","CIZ","IZ", "SZ"
        };

        // The therapy check runs before the stage check, so a case without a dated therapy of
        // these type codes is rejected before its category is looked at. The type comparison is
        // exact and case-sensitive.
        var hasSt = caseOverview.OriginalXmlData.Systemtherapie.Any(t => t.Systemtherapie_Beginn.FromXmlDate() != null && st.Contains(t.Systemtherapie_Therapieart));

        if (!hasSt)
            return false;

        // The category decides which stage field is read: the pre-therapy stage here, and the
        // postoperative stage for PrimaryOp. Any other category is outside the denominator.
        if (fall.In(LungeCaseCategory.NO, LungeCaseCategory.CategoryONPatientKeinGewebe))
        {
            return new List<string> { "IIIA", "IIIA3", "IIIA4", "IIIB", "IIIC", "IV", "IVA", "IVB" }.Contains(orig.Diagnose.Praeth_Stadium) & hasSt;
        }

        if (fall.In(LungeCaseCategory.PrimaryOp))
        {
            return new List<string> { "IIIA", "IIIA1", "IIIA2", "IIIA3", "IIIA4", "IIIB", "IIIC", "IV", "IVA", "IVB" }.Contains(orig.Diagnose.Postop_Stadium) & hasSt;
        }

        return false;
    }

}
