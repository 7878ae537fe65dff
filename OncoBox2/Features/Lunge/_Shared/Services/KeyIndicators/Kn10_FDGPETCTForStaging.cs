/*
 * Decides, for each case, whether it falls in the denominator and in the numerator of a staging
 * indicator that has no target value, so IsTargetReached is always true. ProcessCase must be
 * called once for each case index. It first settles denominator membership from the case category,
 * the histology codes and the pre-therapeutic stage. It then counts the case in the numerator only
 * when it is already in the denominator and its diagnosis holds "J" in the PET/CT field. This
 * ordering keeps the numerator a subset of the denominator.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Xml.Lunge;
using System.Linq;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn10_FDGPETCTForStaging : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("{85429AE4-773F-48B9-B992-6FC8D44CCEB4}");

    public override Dictionary<string, string> Name =>

        new Dictionary<string, string>

        {
            { "DE", "FDG-PET/CT zum Staging" },
            { "EN", "FDG-PET/CT for staging" }
        };

    public override Dictionary<string, string> TargetValueDescription =>

        new Dictionary<string, string>

        {
            { "DE", "Derzeit keine Vorgaben" },
            { "EN", "No target value" }
        };

    public override Dictionary<string, string> PlausabilityDescription =>

        new Dictionary<string, string>

        {
            { "DE", "---" },
            { "EN", "---" }
        };

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription =>

        new Dictionary<string, string>

        {
            {
                "DE",
                "Patienten des Nenners mit Ganzkörper-FDG-PET/CT zum Staging"
            },
            {
                "EN", "Denominator patients with whole-body FDG-PET/CT for staging"
            }
        };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>

    {
        {
            "DE", "Primärfälle mit NSCLC klinisches Stadium IB-IIIB"
        },
        {
            "EN", "Primary cases with NSCLC clinical stage IB-IIIB"
        }
    };

    public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        // The denominator flag must be written first, because the numerator flag on the next line
        // is gated by it.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] =
            _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    /// <summary>
    /// Uses an exact, case-sensitive match, so null, empty or any other text keeps the case out of
    /// the numerator.
    /// </summary>
    private bool IsValidForNumerator(CaseOverview caseOverview) =>
        caseOverview.OriginalXmlData.Diagnose.Praeth_FDG_PET_CT == "J";

    /// <summary>
    /// Returns true only when all three checks pass: an allowed category, acceptable histologies
    /// and a listed stage.
    /// </summary>
    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        LungeCaseCategory category = caseOverview.CaseCategory;
        OncoBoxLungePatientFall fall = caseOverview.OriginalXmlData;
        // Only these four case categories can enter the denominator. Any other category returns
        // false before the code list is parsed.
        if (category is LungeCaseCategory.NO or
            LungeCaseCategory.CategoryONV or LungeCaseCategory.CategoryONN or
            LungeCaseCategory.R)
        {
            // Prüfen, ob alle Histologien der Nenner-Fälle einen ICD-O-3 der Liste haben oder leer sind …
            string[] icd03LargeTumorCodes =
                Icd03ValueParser.ExtractValues(
                    @"8012/3 |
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
        8980/6 | "
                ).ToArray();
            // All is true for an empty collection, so a case with no histologies passes this
            // check. A histology with a blank Tumortyp also passes, while a single code missing
            // from the parsed list fails the whole case.
            bool allSub = fall.Histologie.All(hist =>
                icd03LargeTumorCodes.Contains(hist.Tumortyp) ||
                string.IsNullOrWhiteSpace(hist.Tumortyp)
            );
            
            // und ob ein relevantes cTNM-Stadium der Nenner-Fälle angegeben wurde
            bool relevantStage = new List<string>
            {
                "IB",
                "IIA",
                "IIB",
                "IIIA",
                "IIIA3",
                "IIIA4",
                "IIIB",
            }.Contains(fall.Diagnose.Praeth_Stadium);
            // Both conditions must hold. For example, a category R case whose histologies are all
            // listed or blank and whose stage is "IIIA" is in the denominator. The same case with
            // stage "IA" or a null stage is not, because the stage test is an exact string match
            // against the list.
            return allSub && relevantStage;
        }

        // Cases outside the four allowed categories end up in neither the denominator nor the
        // numerator.
        return false;
    }

    /// <summary>
    /// Needs no setup beyond the base constructor, because the case list is only read later, inside
    /// ProcessCase.
    /// </summary>
    public Kn10_FDGPETCTForStaging(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

}
