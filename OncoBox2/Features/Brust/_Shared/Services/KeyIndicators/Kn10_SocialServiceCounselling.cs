/*
 * Computes the share of denominator cases that have a recorded social-service contact. ProcessCase
 * sets the denominator flag for a case index and then the numerator flag, and the numerator flag
 * can be set only when the case is already in the denominator. There is no target value, so
 * IsTargetReached is always true. A PercentAchieved below 50 marks the result as unplausible.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn10_SocialServiceCounselling : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("A8580694-5628-4F96-8D9C-017A6FA80C4C");

    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        { "DE", "Beratung Sozialdienst" },
        { "EN", "Social service counselling" },
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        { "DE", "Derzeit keine Vorgaben" },
        { "EN", "No target value" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        { "DE", "<50%" },
        { "EN", "<50%" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        { "DE", "Pat. des Nenners, die stationär oder ambulant durch den Sozialdienst beraten wurden" },
        { "EN", "Patients of the denominator who received counselling by social services in an inpatient or outpatient setting" },
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
    {
        { "DE", "Primärfallpat. (= Kennzahl 13a) + Pat. mit neuaufgetretenem (Lokal-) Rezidiv und/\u202Foder Fernmetastasen (= Kennzahl 13b) (ohne primär M1 Pat., da bereits in den Primärfällen enthalten)" },
        { "EN", "Primary case pat. (= indicator 13a) + patients with new (local) recurrence and/or distant metastases (= indicator 13b)\r\n(without primary M1 patients, as already included in the primary cases)" },
    };

    public override bool IsTargetReached => true;

    /// <summary>
    /// The bound is strict: 50 is plausible and 49.9 is flagged.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved < 50;

    public Kn10_SocialServiceCounselling(IReadOnlyList<CaseOverview> cases) : base(cases)
    {

    }

    public override void ProcessCase(int idx)
    {
        // The denominator flag is set first because the numerator line below is guarded by it.
        // This keeps the numerator from ever exceeding the denominator.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // A case counts when FromXmlDate turns Sozialdienstkontakt into a non-null value. Whether
        // a date is present decides the case, not which date it is.
        return caseOverview.OriginalXmlData.Psychosozial.Sozialdienstkontakt.FromXmlDate() != null;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Uses the same category set as the distress-screening indicator: NO, ONV, ONN, R and F.
        return caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN
            || caseOverview.CaseCategory == BrustCaseCategory.R
            || caseOverview.CaseCategory == BrustCaseCategory.F;
    }
}
