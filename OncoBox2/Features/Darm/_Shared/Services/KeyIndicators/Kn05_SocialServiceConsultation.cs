/*
 * Computes the social-service consultation indicator over the same eight case categories as the
 * distress-screening indicator. It counts in the numerator those cases with a social-service
 * contact date that FromXmlDate converts to a non-null value. IsTargetReached is fixed to true,
 * and the result is checked only for plausibility, flagging percentages outside the 50–90% band.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using System.Linq;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn05_SocialServiceConsultation : KeyIndicatorBase
{
    public override Guid? UniqueId { get; } = Guid.Parse("4A7A3992-D85C-4664-93DC-6A8B5821AA0F");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Beratung Sozialdienst" },
        { "EN", "Social Services Consultation" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "Derzeit keine Vorgaben" },
        { "EN", "No target value" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "< 50% UND > 90%" },
        { "EN", "< 50% AND > 90%" },
    };

    public override bool DoesCalculations { get; } = true;

    public override bool HasCustomNumerator { get; } = false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Pat. des Nenners, die stationär oder ambulant durch den Sozialdienst beraten wurden" },
        { "EN", "Patients of the denominator who received counselling from social services in an inpatient or outpatient setting" },
    };

    public override bool HasCustomDenominator { get; } = false;

    public override bool HasDenominator { get; } = true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Primärfälle Gesamt + Pat. mit neuaufgetretenem Rezidiv und/ oder Fernmetastasen (= Kennzahl 1)" },
        { "EN", "Total primary cases + patients with new recurrence and/or distant metastases (= indicator 1)" },
    };

    /// <summary>
    /// Constant true regardless of the percentage; only IsUnplausible reacts to the computed value.
    /// </summary>
    public override bool IsTargetReached { get; } = true;

    public override bool IsUnplausible
    {
        get
        {
            // Both bounds are exclusive: 50 and 90 are plausible, while 49.9 or 90.1 are flagged.
            // With no computed percentage nothing is flagged.
            if (PercentAchieved.HasValue)
            {
                return PercentAchieved.Value < 50m || PercentAchieved.Value > 90m;
            }

            return false;
        }
    }

    public Kn05_SocialServiceConsultation(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // Numerator flags are only set for denominator cases because of the short-circuit.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // A contact counts only through a date that converts; a missing or unparseable date leaves
        // the case out of the numerator.
        return caseOverview.OriginalXmlData.Psychosozial.Sozialdienstkontakt.FromXmlDate() != null;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        return IsPrimaryOrRecurrenceCase(caseOverview);
    }

    private static bool IsPrimaryOrRecurrenceCase(CaseOverview caseOverview)
    {
        var category = caseOverview.CaseCategory;
        // A case must have one of exactly these eight categories to be in the denominator; any
        // other category excludes it.
        return category
            is DarmCaseCategory.NO
            or DarmCaseCategory.ONV
            or DarmCaseCategory.ONN
            or DarmCaseCategory.RWW
            or DarmCaseCategory.E
            or DarmCaseCategory.WW
            or DarmCaseCategory.R
            or DarmCaseCategory.F;
    }
}
