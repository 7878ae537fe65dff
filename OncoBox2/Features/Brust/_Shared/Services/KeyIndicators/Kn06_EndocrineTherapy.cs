/*
 * Computes the share of primary invasive cases with a hormone-receptor-positive histology for
 * which a dated tumour board recommended the therapy value HO. Categories NO and ONV judge the
 * tumour by the pretherapeutic T code, and ONN judges it by the postoperative one. In each branch
 * the M code from that same stage must be MX or M0, while the other stage's M may also be empty.
 * ProcessCase sets the denominator flag before the numerator flag, and the numerator requires it.
 * The target is met at a PercentAchieved of 95 or more, and no result is implausible.
 */
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn06_EndocrineTherapy : KeyIndicatorBase
{
    public Kn06_EndocrineTherapy(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("47854C4F-8641-4268-9A21-43B650BE474E");

    public override Dictionary<string, string> Name => new()
    {
        [LanguageNames.German] = "Endokrine Therapie bei steroidrez. positivem Befund",
        [LanguageNames.English] = "Endocrine therapy in the case of steroid receptor positive result"
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        [LanguageNames.German] = "≥ 95%",
        [LanguageNames.English] = "≥ 95%"
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        [LanguageNames.German] = "---",
        [LanguageNames.English] = "---"
    };

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        [LanguageNames.German] = "Primärfälle des Nenners, denen eine endokrine Therapie empfohlen wurde",
        [LanguageNames.English] = "Primary cases of the denominator for which endocrine therapy was recommended"
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        [LanguageNames.German] =
            "Primärfälle mit invasivem Mammakarzinom mit steroidrez. positivem Befund (ohne primär M1 Pat.)",
        [LanguageNames.English] =
            "Primary cases with invasive breast cancer in the case of steroid rec. positive result (without primary M1 pat.)"
    };

    public override bool IsTargetReached => PercentAchieved >= 95;
    public override bool IsUnplausible => false; // Immer false

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] &&
                                IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return caseOverview.OriginalXmlData.Tumorkonferenz.Any(t => IsValid(t));
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        if (caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV)
        {
            var diagnose = caseOverview.OriginalXmlData.Diagnose;

            // These are the accepted T codes; Tis is not among them. List<string>.Contains
            // compares ordinally and case-sensitively, so "T2" passes while "t2" fails.
            var validHormoneCategories = new List<string>
            {
                "TX", "T0", "T1",
                "T1mi", "T1a",
                "T1b",
                "T1c", "T2",
                "T3", "T4",
                "T4a",
                "T4b", "T4c", "T4d"
            };
            // For NO and ONV the pretherapeutic M must be filled in, so an empty Praeth_M excludes
            // the case.
            var validM = new List<string>()
            {
                "MX", "M0"
            };

            // string.Empty lets a blank Postop_M pass. A null Postop_M does not equal
            // string.Empty, so a null value fails.
            var validPostopM = new List<string>
            {
                "MX", "M0", string.Empty
            };

            // Worked example: an NO case with Praeth_T "T1c", Praeth_M "M0", Postop_M "" and one
            // histology with Oestrogen "P" makes all four flags true and enters the denominator.
            var isValidHormonalCategory = validHormoneCategories.Contains(diagnose.Praeth_T);
            var isValidPraethM = validM.Contains(diagnose.Praeth_M);
            var isValidPostopM = validPostopM.Contains(diagnose.Postop_M);

            var isValidHistology =
                caseOverview.OriginalXmlData.Histologie.Any(h => ValidHistology(h));
            
            return isValidPraethM && isValidHormonalCategory && isValidPostopM && isValidHistology;
        }
        
        if (caseOverview.CaseCategory == BrustCaseCategory.ONN)
        {
            var diagnose = caseOverview.OriginalXmlData.Diagnose;

            var validHormoneCategories = new List<string>
            {
                "TX", "T0", "T1",
                "T1mi", "T1a",
                "T1b",
                "T1c", "T2",
                "T3", "T4",
                "T4a",
                "T4b", "T4c", "T4d"
            };
            // In the ONN branch the blank is allowed for Praeth_M instead, and Postop_M must be MX
            // or M0.
            var validM = new List<string>()
            {
                "MX", "M0", string.Empty
            };

            var validPostopM = new List<string>()
            {
                "MX", "M0"
            };

            // ONN judges the tumour by the postoperative T code, with the same accepted list.
            var isValidHormonalCategory = validHormoneCategories.Contains(diagnose.Postop_T);
            var isValidPraethM = validM.Contains(diagnose.Praeth_M);
            var isValidPostopM = validPostopM.Contains(diagnose.Postop_M);

            var isValidHistology =
                caseOverview.OriginalXmlData.Histologie.Any(h => ValidHistology(h));
            
            return isValidPraethM && isValidHormonalCategory && isValidPostopM && isValidHistology;
        }

        // Other categories, such as R or F, never enter the denominator.
        return false;
    }

    private bool IsValid(
        OncoBox2.Xml.Brust.OncoBoxBrustPatientFallTumorkonferenz t)
    {
        // A board counts only if it has a parseable date and HO among its therapy recommendations.
        return t.Tumorkonferenz_Datum.FromXmlDate().HasValue &&
               t.Empfehlung_Therapie.Contains(
                   empfehlung_therapie_mehrfachtypWert.HO);
    }
    
    private bool ValidHistology(OncoBox2.Xml.Brust.OncoBoxBrustPatientFallHistologie h)
    {
        // Either receptor is enough. For example, a histology with Progesteron "P" qualifies
        // whatever its Oestrogen value is, but only the exact string "P" counts.
        return h.HormonrezeptorStatus_Oestrogen == "P" ||
               h.HormonrezeptorStatus_Progesteron == "P";
    }
}
