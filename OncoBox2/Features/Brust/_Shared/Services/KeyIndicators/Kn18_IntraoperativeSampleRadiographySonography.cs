/*
 * Declares a breast-case indicator that compares operations with intraoperative sample radiography
 * or sonography against operations with preoperative marking. It reports DoesCalculations as false
 * and declares both numerator and denominator as custom. Both private checks return false for
 * every case, so ProcessCase sets each case's denominator and numerator flags to false.
 */
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn18_IntraoperativeSampleRadiographySonography : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("88D6DF72-0224-442D-AF33-F3FBE50E58B2");
    public override Dictionary<string, string> Name => new()
    {
        ["DE"] = "Intraoperative Präparateradio-/-sonographie",
        ["EN"] = "Intraoperative sample radiography / sonography",
    };
    public override Dictionary<string, string> TargetValueDescription => new()
    {
        ["DE"] = "≥ 95%",
        ["EN"] = "≥ 95%",
    };
    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        ["DE"] = "---",
        ["EN"] = "---",
    };
    /// <summary>
    /// These three flags set this indicator apart from Kn14 to Kn17, which report DoesCalculations
    /// true and compute both sides per case here.
    /// </summary>
    public override bool DoesCalculations => false;
    public override bool HasCustomNumerator => true;
    public override Dictionary<string, string> NumeratorDescription => new()
    {
        ["DE"] = "Operationen des Nenners mit intraoperativem Präparatröntgen oder mit intraoperativer Präparatsonographie",
        ["EN"] = "Procedures of the denominator with intraoperative sample x-ray or with intraoperative sample sonography",
    };
    public override bool HasCustomDenominator => true;
    /// <summary>
    /// HasDenominator stays true even though the per-case denominator check never marks a case.
    /// </summary>
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription => new()
    {
        ["DE"] = "Operationen mit präoperativer Markierung gesteuert durch Mammographie oder Sonographie",
        ["EN"] = "Surgical procedures with preoperative wire marking guided by mammography or sonography",
    };
    /// <summary>
    /// The target is reached at 95 or more; a null PercentAchieved never reaches it.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value >= 95;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // This uses the same denominator-first order as the other indicators, so a numerator flag
        // can only be true where the denominator flag is.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }
    
    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        
        return false;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // This returns false for any case, so the && in ProcessCase skips the numerator check
        // entirely.
        return false;
    }
    
    public Kn18_IntraoperativeSampleRadiographySonography(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}
