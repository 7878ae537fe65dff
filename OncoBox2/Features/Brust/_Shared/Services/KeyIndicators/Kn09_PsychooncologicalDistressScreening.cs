/*
 * Computes the share of denominator cases whose psychosocial record marks distress screening with
 * "J". ProcessCase works one case index at a time and writes into the per-case flag arrays held by
 * KeyIndicatorBase: it sets the denominator flag first, then the numerator flag, which can be true
 * only where the denominator flag already is. The target counts as met when the base class's
 * PercentAchieved is 65 or more. No result is ever flagged unplausible.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn09_PsychooncologicalDistressScreening : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("3C14848C-A0E0-4F10-8B69-89E97FDFB9CB");

    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        { "DE", "Psychoonkologisches Distress-Screening" },
        { "EN", "Psycho-oncological distress screening" },
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        { "DE", "≥ 65%" },
        { "EN", "≥ 65%" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        { "DE", "Pat. des Nenners, die psychoonkologisch gescreent wurden" },
        { "EN", "Patients of the denominator who were psycho-oncologically screened" },
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
    {
        { "DE", "Primärfallpat. (= Kennzahl 13a) + Pat. mit neuaufgetretenem (Lokal-) Rezidiv und/\u202Foder Fernmetastasen (= Kennzahl 13b) (ohne primär M1 Pat., da bereits in den Primärfällen enthalten)" },
        { "EN", "Primary case pat. (= indicator 13a) + patients with new (local) recurrence and/or distant metastases (= indicator 13b)\r\n(without primary M1 patients, as already included in the primary cases)" },
    };

    /// <summary>
    /// The threshold is inclusive: 65.0 meets the target and 64.9 does not.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved >= 65;
    public override bool IsUnplausible => false;

    public Kn09_PsychooncologicalDistressScreening(IReadOnlyList<CaseOverview> cases) : base(cases)
    {

    }

    public override void ProcessCase(int idx)
    {
        // The && short-circuit means IsValidForNumerator reads the XML only for cases already in
        // the denominator, so every numerator case is also a denominator case.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // This is plain string equality, so only an exact "J" counts. Null, empty or lower-case
        // values leave the case out of the numerator.
        return caseOverview.OriginalXmlData.Psychosozial.DistressScreening == "J";
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Accepts categories NO, ONV and ONN plus R and F. Any other category keeps the case out
        // of both counts.
        return caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN
            || caseOverview.CaseCategory == BrustCaseCategory.R
            || caseOverview.CaseCategory == BrustCaseCategory.F;
    }
}
