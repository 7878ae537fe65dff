/*
 * Computes the molecular-examination key indicator for stage IV non-small cell cases. ProcessCase
 * sets denominator membership per case index and numerator membership only for denominator cases.
 * The denominator first checks that every histology record carries a listed code or none. It then
 * picks the stage field by case category: the pre-therapeutic stage for primary cases and the
 * post-operative stage for R cases, each compared with IV, IVA or IVB. The numerator needs one
 * histology record in which all nine examination flags equal "J". The target is met at 75 percent
 * or more.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

// KI-QI 24
public class Kn24_MolecularExaminationNSCLC : KeyIndicatorBase
{
    public Kn24_MolecularExaminationNSCLC(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("{38CE345A-DC62-45B5-AC57-37814C155669}");

    public override Dictionary<string, string> Name =>
        new()
        {
            { "DE", "Molekularpathologische Untersuchung bei Pat. NSCLC Stadium IV" },
            { "EN", "Molecular-pathological examination of patients NSCLC stage IV" }
        };

    public override Dictionary<string, string> TargetValueDescription =>
        new()
        {
            { "DE", "≥ 75%" },
            { "EN", "≥ 75%" }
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
            { "DE", "Primärfälle des Nenners mit Untersuchung von mind. EGFR-Mutationen in den Exonen 18-21 und BRAF V600-Mutationen und ALK-Fusionen und ROS1-Fusionen und RET-Fusionen und NTRK 1-3 Fusionen" },
            { "EN", "Primary cases of the denominator with investigation of at least EGFR mutations in exons 18-21 and BRAF V600 mutations and ALK fusions and ROS1 fusions and RET fusions and NTRK 1-3 fusions" }
        };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    public override Dictionary<string, string> DenominatorDescription =>
        new()
        {
            { "DE", "Primärfälle mit NSCLC Stadium IV" },
            { "EN", "Primary cases with NSCLC stage IV" }
        };

    /// <summary>
    /// A value of 75 or more passes, so 74.9 misses; a null PercentAchieved does not match the
    /// pattern.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved is >= 75;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The && means numerator flags are never computed for cases outside the denominator.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // All nine flags must sit on the same record. A case with EGFR results on one histology
        // record and fusion results on another does not count, and a case without histology
        // records yields false.
        return caseOverview.OriginalXmlData.Histologie.Any(t =>
                t.EGFR_Exon18_Untersuchung == "J" &&
                t.EGFR_Exon19_Untersuchung == "J" &&
                t.EGFR_Exon20_Untersuchung == "J" &&
                t.EGFR_Exon21_Untersuchung == "J" &&
                t.BRAF_V600_Untersuchung == "J" &&
                t.ALK_Untersuchung == "J"  &&
                t.ROS1_Untersuchung == "J" &&
                t.RET_Untersuchung == "J" &&
                t.NTRK1_3_Untersuchung == "J");
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // 1. condition: NSCLC case (including the not histo-confirmed ones)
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

        // Computed for every case before the category check; with no histology records, or only
        // blank types, All yields true.
        var condition = caseOverview.OriginalXmlData.Histologie.All(hist =>
            icd03LargeTumorCodes.Contains(hist.Tumortyp) ||
            string.IsNullOrWhiteSpace(hist.Tumortyp));

        // 2. condition: correct case category
        LungeCaseCategory m = caseOverview.CaseCategory;
        OncoBoxLungePatientFall l = caseOverview.OriginalXmlData;
        // Primary cases are tested first and use the pre-therapeutic stage; R cases use the
        // post-operative stage. Any other category, or a case not flagged as non-small cell,
        // returns false. For example, an R case with post-operative stage IVA whose histology
        // passes the code check enters the denominator whatever its pre-therapeutic stage. The
        // single & evaluates both operands, which here only adds a read of the already computed
        // flag.
        if (m.In(LungeCaseCategory.Primaerfaelle) && caseOverview.BasicData.IsNonSmallCellTumor)
        {
            // process target group
            return new List<string>
            {
                "IV",
                "IVA",
                "IVB"
            }.Contains(l.Diagnose.Praeth_Stadium) &
                condition;
        } 
        else if (m == LungeCaseCategory.R && caseOverview.BasicData.IsNonSmallCellTumor)
        {
            // process target group
            return new List<string>
            {
                "IV",
                "IVA",
                "IVB"
            }.Contains(l.Diagnose.Postop_Stadium) &
                condition;
        }
        else
            return false;
    }

}
