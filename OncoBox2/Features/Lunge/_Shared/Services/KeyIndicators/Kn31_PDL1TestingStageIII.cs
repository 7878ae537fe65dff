/*
 * Computes per-case membership for an indicator on PD-L1 testing before radiochemotherapy in stage
 * III. A case enters the denominator only if every histology tumour type is in the code list or
 * blank, it has a dated radiotherapy entry with Radiochemotherapie "S" or "SQ", and its
 * category-specific stage is a stage III value. For denominator cases, the numerator pairs the
 * earliest qualifying histology with the latest qualifying radiotherapy. It counts the case when
 * the therapy began on a later calendar day.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

using OncoBox2.Features._Shared.Util;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn31_PDL1TestingStageIII : KeyIndicatorBase
{
    public Kn31_PDL1TestingStageIII(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId { get; } = new Guid("{C9AA4941-B7C4-4328-BB2E-C6BE597102D0}");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "PD-L1-Testung bei NSCLC im Stadium III mit Radiochemotherapie" },
        { "EN", "PD-L1 testing for NSCLC in stage III with radiochemotherapy" },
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
        { "DE", "Primärfälle des Nenners mit PD-L1-Testung vor Beginn der Radio-Chemotherapie" },
        { "EN", "Primary cases of the denominator with PD-L1 testing before starting radio-chemotherapy" },
    };

    public override bool HasCustomDenominator { get; } = false;
    public override bool HasDenominator { get; } = true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Primärfälle NSCLC Stadium III mit Radio-Chemotherapie" },
        { "EN", "Primary cases with NSCLC stage III with radio-chemotherapy" },
    };

    /// <summary>
    /// The target is reached at 75 or more, so exactly 75 passes. Without a PercentAchieved value,
    /// it is never reached.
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
        // Sorting by date and then taking the first match picks the earliest histology that has a
        // date and a "J" PD-L1 flag.
        var histologie = caseOverview.OriginalXmlData.Histologie
            .OrderBy(o => o.Tumor_Histologiedatum.FromXmlDate())
            .FirstOrDefault(h => IsValidHistologie(h));

        if (histologie == null) return false;

        // Descending order makes this the latest-starting qualifying radiotherapy. Pairing it with
        // the earliest histology gives the widest gap, so if any qualifying radiotherapy began
        // after any qualifying histology, this pair does too.
        var strahl = caseOverview.OriginalXmlData.Strahlentherapie
            .OrderByDescending(r => r.Strahlentherapie_Beginn.FromXmlDate())
            .FirstOrDefault(h => IsValidRadio(h));

        if (strahl == null) return false;

        var strahlDate = strahl?.Strahlentherapie_Beginn.FromXmlDate();
        var histDate = histologie?.Tumor_Histologiedatum.FromXmlDate();

        if (strahlDate.HasValue && histDate.HasValue)
        {
            // Only calendar days are compared: histology and radiotherapy on the same day give
            // false, and radiotherapy one day later gives true.
            if (strahlDate.Value.Date > histDate.Value.Date)
            {
                return true;
            }
        }

        return false;
    }

    private bool IsValidHistologie(OncoBoxLungePatientFallHistologie h)
    {
        return h.Tumor_Histologiedatum.FromXmlDate() != null && h.PD_L1_Untersuchung == "J";
    }

    private bool IsValidRadio(OncoBoxLungePatientFallStrahlentherapie r)
    {
        return r.Strahlentherapie_Beginn.FromXmlDate() != null && (r.Radiochemotherapie == "S" || r.Radiochemotherapie == "SQ");
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var fall = caseOverview.CaseCategory;

        var orig = caseOverview.OriginalXmlData;

        // The list is parsed from the pipe-separated literal each time the method runs. Tumortyp
        // values below must equal one of its entries exactly.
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

        // All is true for an empty Histologie list, and blank Tumortyp values are tolerated. A
        // single non-blank type outside the list is therefore enough to exclude the case.
        var allHistologyContainsLargeTumors = orig.Histologie
            .All(hist => icd03LargeTumorCodes.Contains(hist.Tumortyp) || string.IsNullOrWhiteSpace(hist.Tumortyp));

        if (!allHistologyContainsLargeTumors)
        {
            return false;
        }

        // This is the same test as IsValidRadio, so any case that passes here has at least one
        // candidate for the numerator's radiotherapy lookup.
        var radioChemotherapieHasHappend = caseOverview.OriginalXmlData.Strahlentherapie.Any(r => r.Strahlentherapie_Beginn.FromXmlDate() != null && (r.Radiochemotherapie == "S" || r.Radiochemotherapie == "SQ"));

        if (!radioChemotherapieHasHappend)
        {
            return false;
        }

        // The pre-therapy stage is used for these two categories and the postoperative stage for
        // PrimaryOp. The postoperative list also accepts IIIA1 and IIIA2.
        if (fall.In(LungeCaseCategory.NO, LungeCaseCategory.CategoryONPatientKeinGewebe))
        {
            return new List<string> { "IIIA", "IIIA3", "IIIA4", "IIIB", "IIIC" }.Contains(orig.Diagnose.Praeth_Stadium);
        }

        if (fall.In(LungeCaseCategory.PrimaryOp))
        {
            return new List<string> { "IIIA", "IIIA1", "IIIA2", "IIIA3", "IIIA4", "IIIB", "IIIC" }.Contains(orig.Diagnose.Postop_Stadium);
        }

        // Other categories never enter the denominator.
        return false;
    }

}
