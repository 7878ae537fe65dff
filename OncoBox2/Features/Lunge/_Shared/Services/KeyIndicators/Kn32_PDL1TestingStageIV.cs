/*
 * Decides per case whether a lung case counts for an indicator on PD-L1 testing in stage IV. Only
 * cases in the two categories tested by IsValidForDenominator can enter the denominator. Even
 * then, the pre-therapy stage must be IV, IVA or IVB, and every histology tumour type must be in
 * the code list or blank. ProcessCase evaluates the numerator for denominator cases only, and
 * there any histology entry with PD_L1_Untersuchung "J" is enough.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn32_PDL1TestingStageIV : KeyIndicatorBase
{
    public Kn32_PDL1TestingStageIV(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId { get; } = new Guid("{6E51FD83-B7B1-4653-A43A-4CF1BFD7DEEA}");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "PD-L1-Testung bei NSCLC Stadium IV" },
        { "EN", "PD-L1 testing for NSCLC in stage IV" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "≥ 75%" },
        { "EN", "≥ 75%" },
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
        { "DE", "Primärfälle des Nenners mit PD-L1-Testung" },
        { "EN", "Primary cases of the denominator with PD-L1 testing" },
    };

    public override bool HasCustomDenominator { get; } = false;
    public override bool HasDenominator { get; } = true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Primärfälle NSCLC Stadium IV" },
        { "EN", "Primary cases with NSCLC stage IV" },
    };

    /// <summary>
    /// The target is reached at 75 or above, so exactly 75 counts. A missing PercentAchieved value
    /// means not reached.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue && (PercentAchieved.Value) >= 75;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);

        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Unlike the stage III indicator, this needs no date and no ordering against therapy. An
        // empty Histologie list gives false.
        return caseOverview.OriginalXmlData.Histologie.Any(t => t.PD_L1_Untersuchung == "J");
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var fall = caseOverview.CaseCategory;

        var orig = caseOverview.OriginalXmlData;

        // PrimaryOp cases are not tested here, so they fall through to the final false whatever
        // their postoperative stage.
        if (fall.In(LungeCaseCategory.NO, LungeCaseCategory.CategoryONPatientKeinGewebe))
        {
            var isStadiumIv = new List<string> { "IV", "IVA", "IVB" }.Contains(orig.Diagnose.Praeth_Stadium);

            // The list is parsed from the pipe-separated literal each time this branch runs.
            // Tumortyp values must equal one of its entries exactly.
            var icd03LargeTumorCodes = Icd03ValueParser.ExtractValues(@"8012/3 |
        8012/6 |
        8013/3 |
        8013/6 |
        8020/3 |
        8020/6 |
        8022/3 |
        8022/6 |
        8023/3 |
        8023/6 |
        8030/3 |
        8030/6 |
        8031/3 |
        8031/6 |
        8032/3 |
        8032/6 |
        8046/3 |
        8046/6 |
        8070/2 |
        8070/3 |
        8070/6 |
        8071/3 |
        8071/6 |
        8072/3 |
        8072/6 |
        8073/3 |
        8073/6 |
        8074/3 |
        8074/6 |
        8075/3 |
        8075/6 |
        8082/3 |
        8082/6 |
        8083/3 |
        8083/6 |
        8140/2 |
        8140/3 |
        8140/6 |
        8144/3 |
        8144/6 |
        8200/3 |
        8200/6 |
        8230/3 |
        8230/6 |        
        8250/2 |
        8250/3 |
        8250/6 |
        8253/2 |
        8253/3 |
        8253/6 |
        8254/3 |
        8254/6 |
        8256/3 |
        8256/6 |
        8257/3 |
        8257/6 |
        8260/3 |
        8260/6 |
        8265/3 |
        8265/6 |
        8310/3 |
        8310/6 |
        8333/3 |
        8333/6 |
        8430/3 |
        8430/6 |
        8480/3 |
        8480/6 |
        8550/3 |
        8550/6 |
        8551/3 |
        8551/6 |
        8560/3 |
        8560/6 |
        8562/3 |
        8562/6 |
        8972/3 |
        8972/6 |
        8980/3 |
        8980/6 | ").ToArray();

            // All is true when there is no histology entry, so a stage IV case without histology
            // still enters the denominator. Blank tumour types are tolerated too.
            var allHistologyContainsLargeTumors = orig.Histologie
                .All(hist => icd03LargeTumorCodes.Contains(hist.Tumortyp) || string.IsNullOrWhiteSpace(hist.Tumortyp));

            // Both conditions are computed before they are combined, and both must hold.
            return isStadiumIv & allHistologyContainsLargeTumors;
        }

        return false;
    }

}
