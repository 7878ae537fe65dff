/*
 * Counts cases in categories R and F as a plain count, with no denominator and no target.
 * ProcessCase writes one numerator flag per case index into the inherited array. IsTargetReached
 * is fixed to true, so the target is reported as reached whatever the count.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn13b_PatientsWith1stLocalRecurrence : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("800D8578-8D29-4472-B1DB-A3E62BF483BA");

    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        { "DE", "Pat. mit neuaufgetretenem  (Lokal-) Rezidiv und/\u202Foder Fernmetastasen (ohne primär M1 Pat.)" },
        { "EN", "Patients with 1st (local) recurrence and/or distant metastasis (without primary M1 patients)" },
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        { "DE", "Derzeit keine Vorgaben" },
        { "EN", "No target value" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        { "DE", "Pat. mit neuaufgetretenem (Lokal-) Rezidiv und/\u202Foder Fernmetastasen (ohne primär M1 Pat.)" },
        { "EN", "Patients with new (local) recurrence and/or distant metastases (without primary M1 Pat.)" },
    };
    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => false;

    /// <summary>
    /// This is constant true: with no target value defined, even a count of zero is treated as
    /// reached.
    /// </summary>
    public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    public Kn13b_PatientsWith1stLocalRecurrence(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override void ProcessCase(int idx)
    {
        _caseInNumerator[idx] = IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Every other category, including the primary ones counted in 13a, yields false, so the
        // two indicators count disjoint sets of cases.
        return caseOverview.CaseCategory == BrustCaseCategory.R
               || caseOverview.CaseCategory == BrustCaseCategory.F;
    }
}
