/*
 * Computes the maintenance-therapy key indicator, marking per case index whether the case enters
 * the denominator and, only then, the numerator. The denominator requires a primary case flagged
 * as non-small cell that meets five further checks together. These are a stage III pre-therapeutic
 * stage, a listed overall tumour status, a histology record with a PD-L1 value of at least 1,
 * histology records that all carry a listed code or none, and a started radiotherapy record with
 * radio-chemotherapy code "S" or "SQ". The numerator requires a started systemic therapy whose
 * substance code matches one fixed code.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

// KI-QI 23-a
public class Kn23_MaintenanceTherapy : KeyIndicatorBase
{
    public Kn23_MaintenanceTherapy(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("{01F93AD2-A299-4132-9623-3457D3C6CCF0}");

    public override Dictionary<string, string> Name =>
        new()
        {
            { "DE", "Erhaltungstherapie nach definitiver Radiochemotherapie bei NSCLC im Stadium III" },
            { "EN", "Maintenance therapy after definitive radiochemotherapy for NSCLC at stage III" }
        };

    public override Dictionary<string, string> TargetValueDescription =>
        new()
        {
            { "DE", "Derzeit keine Vorgaben" },
            { "EN", "no target value" }
        };

    // plausibility description
    public override Dictionary<string, string> PlausabilityDescription =>
        new()
        {
            { "DE", "---" },
            { "EN", "---" }
        };

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription =>
        new()
        {
            { "DE", "Primärfälle des Nenners mit begonnener Durvalumab-Therapie" },
            { "EN", "Primary cases of the denominator with durvalumab therapy started" }
        };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription =>
        new()
        {
            { "DE", "Primärfälle mit NSCLC Stadium III nach definitiver Radiochemotherapie ohne Progress und mit PD-L1-Expression von ≥ 1% auf Tumorzellen" },
            { "EN", "Primary cases with NSCLC stage III after definitive radiochemotherapy without progression and with PD-L1 expression of ≥ 1% on tumour cells" }
        };

    /// <summary>
    /// Always true, as no target value is set.
    /// </summary>
    public override bool IsTargetReached => true;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The numerator is checked only for denominator cases, through the short-circuit.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // The comparison ignores case, so "l01ff03" and "L01FF03" both count. A record whose start
        // date FromXmlDate returns null does not count, even with the right substance.
        return caseOverview.OriginalXmlData.Systemtherapie.Any(t =>
            t.Systemtherapie_Beginn.FromXmlDate() != null &&
            string.Equals(t.IM_Substanz, "L01FF03", StringComparison.OrdinalIgnoreCase));
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // 1. condition: correct case category
        LungeCaseCategory m = caseOverview.CaseCategory;
        // Any other category, or a case not flagged as non-small cell, exits early. Every later
        // condition is computed in full before they are combined.
        if (!m.In(LungeCaseCategory.Primaerfaelle) || !caseOverview.BasicData.IsNonSmallCellTumor)
            return false;

        // Stage III here spans IIIA, its substages IIIA3 and IIIA4, plus IIIB and IIIC, all
        // matched as exact strings.
        OncoBoxLungePatientFall l = caseOverview.OriginalXmlData;

        // 2. condition: stage III
        // process target group
        bool condition2 = new List<string>
        {
            "IIIA",
            "IIIA3",
            "IIIA4",
            "IIIB",
            "IIIC"
        }.Contains(l.Diagnose.Praeth_Stadium);

        // 3. condition: NSCLC case after radiochemotherapy without progression 
        bool condition3 = new List<string>
        {
            "V",
            "T",
            "K",
            "B",
            "R"
    }.Contains(l.Diagnose.Gesamtbeurteilung_Tumorstatus);

        // 4th condition: PD-L1-Expression von ≥ 1% auf Tumorzellen
        bool condition4 = l.Histologie.Any(h =>
            !string.IsNullOrWhiteSpace(h.PD_L1_Positive_Tumorzellen) &&
            h.PD_L1_Positive_Tumorzellen.AsDecimal() >= 1M);

        // 5. condition: NSCLC case (including the not histo-confirmed ones)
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

        // All passes for a case with no histology records. The PD-L1 check, however, needs at
        // least one record, so a case without histology never reaches the denominator.
        var condition5 = l.Histologie.All(hist =>
            icd03LargeTumorCodes.Contains(hist.Tumortyp) ||
            string.IsNullOrWhiteSpace(hist.Tumortyp));

        // 6. condition: radiochemotherapy started
        bool condition6 = caseOverview.OriginalXmlData.Strahlentherapie.Any(t =>
           t.Strahlentherapie_Beginn.FromXmlDate() != null &&
           (t.Radiochemotherapie == "S" ||
           t.Radiochemotherapie == "SQ"));

        // All five conditions must hold. For example, a stage IIIB case with a listed status and a
        // PD-L1 value of "1" still fails if no radiotherapy record has a start date. The PD-L1
        // test drops blank values before AsDecimal is called, and a value of exactly 1 meets the
        // bound.
        return condition2 && condition3 && condition4 && condition5 && condition6;
    }
}
