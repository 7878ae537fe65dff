/*
 * Computes the combined radio-chemotherapy key indicator, deciding per case index whether the case
 * enters the denominator and, only then, whether it enters the numerator. The denominator takes
 * primary cases flagged as non-small cell with pre-therapeutic stage IIIA4, IIIB or IIIC and a
 * performance status of "0" or "1". All of their histology records must also carry a listed code
 * or no code. The numerator takes those cases with any radiotherapy record that has a start date
 * FromXmlDate can read and a radio-chemotherapy code of "S" or "SQ". The target is met at 25
 * percent or more.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

// KI-QI 22
public class Kn22_CombinedRadioChemotherapy : KeyIndicatorBase
{
    public Kn22_CombinedRadioChemotherapy(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("{434B2DE5-F051-41C0-A0D2-C0710229AC0F}");

    public override Dictionary<string, string> Name =>
        new()
        {
            { "DE", "Kombinierte Radiochemotherapie im Stad. IIIA4/IIIB/IIIC" },
            { "EN", "Combined radio-chemotherapy in stages IIIA4/IIIB/IIIC" }
        };

    public override Dictionary<string, string> TargetValueDescription =>
        new()
        {
            { "DE", "≥ 25%" },
            { "EN", "≥ 25%" }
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
            { "DE", "Primärfälle des Nenners mit kombinierter Radiochemotherapie" },
            { "EN", "Primary cases of the denominator with combined radio-chemotherapy" }
        };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;
    // condition 2a:	 non-small cell lung carcinomas cases stage IIIA4/IIIB/IIIC
    // condition 2b:	ECOG 0/1
    public override Dictionary<string, string> DenominatorDescription =>
        new()
        {
            { "DE", "NSCLC-Primärfälle Stad. IIIA4/IIIB/IIIC mit ECOG 0/1" },
            { "EN", "NSCLC primary cases stages IIIA4/IIIB/IIIC with ECOG 0/1" }
        };

    /// <summary>
    /// A value of 25 or more passes, so 24.9 misses and 25 reaches the target; a null value does
    /// not match the pattern.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved is >= 25;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // Short-circuit keeps the numerator check for denominator cases only.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Any one matching record is enough. A record with the right code but a start date for
        // which FromXmlDate returns null does not count.
        return caseOverview.OriginalXmlData.Strahlentherapie.Any(t =>
        t.Strahlentherapie_Beginn.FromXmlDate() != null &&
        (t.Radiochemotherapie == "S" ||
        t.Radiochemotherapie == "SQ"));
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // 1. condition: correct case category
        LungeCaseCategory m = caseOverview.CaseCategory;
        // Only the primary category qualifies here, and a case not flagged as non-small cell
        // returns false before any other check.
        if (!m.In(LungeCaseCategory.Primaerfaelle) || !caseOverview.BasicData.IsNonSmallCellTumor)
            return false;

        OncoBoxLungePatientFall l = caseOverview.OriginalXmlData;

        // 2. condition: stage IIIA4/IIIB/IIIC
        // process target group
        bool condition2 = new List<string>
        {
            "IIIA4",
            "IIIB",
            "IIIC"
        }.Contains(l.Diagnose.Praeth_Stadium);

        // 3. condition: NSCLC case (including the not histo-confirmed ones)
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


        // All over the histology records: a case with no records, or whose records all have a
        // blank type, passes. One record with an unlisted code excludes the case.
        var condition3 = l.Histologie.All(hist =>
            icd03LargeTumorCodes.Contains(hist.Tumortyp) ||
            string.IsNullOrWhiteSpace(hist.Tumortyp));

        // 4th condition: ECOG 0 and ECOG 1
        bool isEcog0Or1 = l.Diagnose.Allgemeiner_Leistungszustand == "0" || 
                          l.Diagnose.Allgemeiner_Leistungszustand == "1";

        // The performance status is compared as an exact string, so a value such as "2" or a blank
        // field keeps the case out. All three conditions are computed before they are combined.
        return condition2 && isEcog0Or1 && condition3;
    }
}
