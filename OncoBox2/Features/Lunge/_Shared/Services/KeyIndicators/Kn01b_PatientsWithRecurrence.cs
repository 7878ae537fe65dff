/*
 * Counts cases whose category is R or F, with no denominator and no target value, so the indicator
 * is always reported as reached. ProcessCase sets only the numerator flag for each case index and
 * reads nothing but the case category.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

using System.Collections.Generic;

public class Kn01b_PatientsWithRecurrence : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("CC8A83F6-1565-41E9-A349-4CE1BABA1CA6");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Pat. mit neuaufgetretenem Rezidiv und/oder Fernmetastasen" },
        { "EN", "Patients with recent recurrence and/or distant metastases" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "Derzeit keine Vorgaben" },
        { "EN", "No target value" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => false;

    // Derzeit keine Vorgaben wie in KR!
    public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Pat. mit neuaufgetretenem Rezidiv und/oder Fernmetastasen" },
        { "EN", "Patients with recent recurrence and/or distant metastases" },
    };

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool IndicatorNeedsPatients => false;

    /// <summary>
    /// The denominator flag for idx is not touched here.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInNumerator[idx] = IsValidForNumerator(_cases[idx]);
    }

    /// <summary>
    /// True only for categories R and F, the same pair Kn02b uses as its denominator; every other
    /// category, primary ones included, is excluded.
    /// </summary>
    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        var lungeCaseCategory = caseOverview.CaseCategory;
        var patientFall = caseOverview.OriginalXmlData;

        if (lungeCaseCategory == LungeCaseCategory.R ||
            lungeCaseCategory == LungeCaseCategory.F)
        {
            return true;
        }

        return false;
    }

    public Kn01b_PatientsWithRecurrence(IReadOnlyList<CaseOverview> cases)
        : base(cases)
    {
    }
}
