/*
 * Counts primary breast-cancer cases as an absolute number rather than a rate. ProcessCase marks a
 * case in the inherited numerator array when its category is NO, ONV or ONN. With HasDenominator
 * false, no denominator flags are set, and the target is met once the inherited Numerator reaches
 * 100.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn13a_PrimaryCasesBreastCancer : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("975DA21B-4EC8-4245-8D4E-55EA0844EB6A");

    /// <summary>
    /// Each access builds a new dictionary keyed by the language codes DE and EN.
    /// </summary>
    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        { "DE", "Primärfälle Mammakarzinom" },
        { "EN", "Primary cases breast cancer" },    
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        { "DE", "≥ 100" },
        { "EN", "≥ 100" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        { "DE", "Primärfälle" },
        { "EN", "Primary cases" },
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
    /// This is an absolute threshold: 100 qualifying cases reach the target, while 99 do not.
    /// </summary>
    public override bool IsTargetReached => Numerator >= 100;

    public override bool IsUnplausible => false;

    public Kn13a_PrimaryCasesBreastCancer(IReadOnlyList<CaseOverview> cases) : base(cases)
    {

    }

    public override void ProcessCase(int idx)
    {
        // Only the numerator array is written here; this class never touches the denominator
        // entries.
        _caseInNumerator[idx] = IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Primary cases only; recurrences and distant metastases count in 13b.
        return caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN;
    }
}
