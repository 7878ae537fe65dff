/*
 * Computes a key indicator over breast cases. For each case index, ProcessCase sets the
 * denominator flag when the category, the T prefix, a stage of T1c or higher and the M values
 * match, and at least one histology has HER2 status IHC3 or "IHC2+". The numerator flag is set
 * only for denominator cases whose tumour conference data contain J in the trastuzumab
 * recommendation. The base class derives PercentAchieved from these flags. The target is 95
 * percent, and no plausibility rule applies.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn07_AntiHER2 : KeyIndicatorBase
{
    public Kn07_AntiHER2(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("45D8D09D-1028-4B61-9223-7F62E3B3C565");

    public override Dictionary<string, string?> Name => new()
    {
        [LocalizationConstants.DE] = "Trastuzumab-basierte Ttherapie über 1 Jahr bei HER-2 pos. Befund",
        [LocalizationConstants.EN] = "Trastuzumab based therapy over 1 year in the case of HER-2 positive result"
    };

    public override Dictionary<string, string?> TargetValueDescription => new()
    {
        [LocalizationConstants.DE] = "≥ 95%",
        [LocalizationConstants.EN] = "≥ 95%"
    };
    
    public override Dictionary<string, string?> PlausabilityDescription => new()
    {
        [LocalizationConstants.DE] = "---",
        [LocalizationConstants.EN] = "---"
    };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string?> NumeratorDescription => new()
    {
        [LocalizationConstants.DE] = "Primärfälle des Nenners, denen eine Trastuzumab-basierte Ttherapie über 1 Jahr empfohlen wurde",
        [LocalizationConstants.EN] = "Primary cases of the denominator for which Trastuzumab based therapy over 1 year was recommended"
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string?> DenominatorDescription => new()
    {
        [LocalizationConstants.DE] = "Primärfälle mit invasivem Mammakarzinom mit HER-2 pos. Befund ≥ pT1c (bei neoadj. vorbehandelten u. bei nicht operierten Pat: ≥ cT1c) (ohne primär M1 Pat.)",
        [LocalizationConstants.EN] = "Primary cases with invasive breast carcinoma with HER-2 pos. result ≥ pT1c (in neoadj. pre-treated and in non-operated patients: ≥ cT1c) (without primary M1 patients)"
    };

    public override bool IsTargetReached
    {
        get
        {
            if (PercentAchieved.HasValue)
            {
                // A missing percentage never counts as reached; a value of exactly 95 does.
                return PercentAchieved.Value >= 95m;
            }

            return false;
        }
    }

    public override bool IsUnplausible => false;
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // Because of the && short-circuit, IsValidForNumerator is not even called for a case
        // outside the denominator, so numerator cases stay a subset of denominator cases.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // No conference date is checked here; a J in the trastuzumab recommendation of any one
        // conference is enough.
        return caseOverview.OriginalXmlData.Tumorkonferenz.Any(t => IsValid(t));
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        if (caseOverview.CaseCategory == BrustCaseCategory.Primary || caseOverview.CaseCategory == BrustCaseCategory.PrimaryWithBET)
        {
            var diagnose = caseOverview.OriginalXmlData.Diagnose;

            // The list starts at T1c, so T1, T1mi, T1a and T1b cases are left out of the
            // denominator.
            var validPraethStages = new List<string>
            {
                LocalizationConstants.T1c,
                LocalizationConstants.T2,
                LocalizationConstants.T3,
                LocalizationConstants.T4,
                LocalizationConstants.T4a,
                LocalizationConstants.T4b,
                LocalizationConstants.T4c,
                LocalizationConstants.T4d
            };

            var validPraethMetastasis = new List<string>()
            {
                LocalizationConstants.MX, LocalizationConstants.M0
            };

            var validPostopMetastasis = new List<string?>()
            {
                LocalizationConstants.MX, LocalizationConstants.M0, string.Empty
            };

            // Primary cases must carry the c prefix on the pretherapeutic T; a case with any other
            // prefix there is excluded.
            var isPraethTnmPrefixIsValid = diagnose.Praeth_T_c_p == LocalizationConstants.c;
            var isValidPraethStage = validPraethStages.Contains(diagnose.Praeth_T);
            var isValidPraethMetastasis = validPraethMetastasis.Contains(diagnose.Praeth_M);
            var isValidPostopMetastasis = validPostopMetastasis.Contains(diagnose.Postop_M);
            var isValidHistology = caseOverview.OriginalXmlData.Histologie.Any(h => ValidHistology(h));
            
            return isPraethTnmPrefixIsValid && isValidPraethMetastasis && isValidPraethStage && isValidPostopMetastasis && isValidHistology;
        }
        else if (caseOverview.CaseCategory == BrustCaseCategory.RecurrenceWithBET)
        {
            var diagnose = caseOverview.OriginalXmlData.Diagnose;
            // Recurrences are judged on the postoperative T, which must carry the "p" prefix.
            var isPostopTnmPrefixIsValid = diagnose.Postop_T_c_p == "p";
            
            var validStages = new List<string>()
            {
                LocalizationConstants.T1c,
                LocalizationConstants.T2,
                LocalizationConstants.T3,
                LocalizationConstants.T4,
                LocalizationConstants.T4a,
                LocalizationConstants.T4b,
                LocalizationConstants.T4c,
                LocalizationConstants.T4d,
            };

            // The pretherapeutic M may be blank for recurrences, while the postoperative M must be
            // MX or M0. A null in either fails, since neither list holds null.
            var validMetastasis = new List<string?>()
            {
                LocalizationConstants.MX, LocalizationConstants.M0, string.Empty
            };

            var validPostopMetastasis = new List<string?>()
            {
                LocalizationConstants.MX, LocalizationConstants.M0
            };

            var isValidPostopStage = validStages.Contains(diagnose.Postop_T);
            var isValidPraethMetastasis = validMetastasis.Contains(diagnose.Praeth_M);
            var isValidPostopMetastasis = validPostopMetastasis.Contains(diagnose.Postop_M);
            var isValidHistology = caseOverview.OriginalXmlData.Histologie.Any(h => ValidHistology(h));
            
            // Example: a recurrence with pT2, an empty Praeth_M, a Postop_M of M0 and one IHC3
            // histology is in the denominator; the same case with an empty Postop_M is not.
            return isPostopTnmPrefixIsValid && isValidPraethMetastasis && isValidPostopStage && isValidPostopMetastasis && isValidHistology;
        }

        return false;
    }
    
    private bool IsValid(OncoBoxBrustPatientFallTumorkonferenz t)
    {
        // Only whether J is present matters; any other entries in the recommendation are ignored.
        return t.Empfehlung_Trastuzumab.Contains(LocalizationConstants.J);
    }

    private bool ValidHistology(OncoBoxBrustPatientFallHistologie h)
    {
        // Any one histology with either status qualifies the case; every other status value fails.
        return h.Her2neuStatus == LocalizationConstants.IHC3 ||
               h.Her2neuStatus == "IHC2+";
    }
}
