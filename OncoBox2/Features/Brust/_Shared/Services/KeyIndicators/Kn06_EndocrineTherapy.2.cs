/*
 * Computes a key indicator over breast cases. ProcessCase, called per case index, puts a case in
 * the denominator when its category, T and M values match and at least one histology is
 * hormone-receptor positive. The case is also put in the numerator when a tumour conference with a
 * readable date recommends the therapy option Item1. The case list and the per-index flags live in
 * the base class, which derives PercentAchieved from them. IsTargetReached compares that
 * percentage to 95, and plausibility is never flagged.
 */
using OncoBox2.Extensions;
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

    public override Dictionary<string, string?> Name => new()
    {
        [LocalizationConstants.DE] = "Endokrine Therapie bei steroidrez. positivem Befund",
        [LocalizationConstants.EN] = "Endocrine therapy in the case of steroid receptor positive result"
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
        [LocalizationConstants.DE] = "Primärfälle des Nenners, denen eine endokrine Therapie empfohlen wurde",
        [LocalizationConstants.EN] = "Primary cases of the denominator for which endocrine therapy was recommended"
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string?> DenominatorDescription => new()
    {
        [LocalizationConstants.DE] = "Primärfälle mit invasivem Mammakarzinom mit steroidrez. positivem Befund (ohne primär M1 Pat.)",
        [LocalizationConstants.EN] = "Primary cases with invasive breast cancer in the case of steroid rec. positive result (without primary M1 pat.)"
    };

    public override bool IsTargetReached
    {
        get
        {
            // A missing percentage means the target is not reached; otherwise a PercentAchieved of
            // 95 passes and 94.9 fails.
            if (PercentAchieved.HasValue)
            {
                return PercentAchieved.Value >= 95m;
            }

            return false;
        }
    }

    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        // The numerator flag is ANDed with the denominator flag, so numerator cases are always a
        // subset of denominator cases.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Only tumour conference entries are checked here; one matching conference is enough, and
        // an empty list fails.
        return caseOverview.OriginalXmlData.Tumorkonferenz.Any(t => IsValid(t));
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Primary and PrimaryWithBET share one rule set keyed on the pretherapeutic T, while
        // recurrences use the postoperative T instead.
        if (caseOverview.CaseCategory == BrustCaseCategory.Primary || caseOverview.CaseCategory == BrustCaseCategory.PrimaryWithBET)
        {
            var diagnose = caseOverview.OriginalXmlData.Diagnose;

            // Covers T1 through T4d with their subdivisions. Any other value, including blank or
            // null, fails, because Contains compares by value and the list holds neither.
            var validPraethStages = new List<string>
            {
                LocalizationConstants.T1,
                LocalizationConstants.T1mi,
                LocalizationConstants.T1a,
                LocalizationConstants.T1b,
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

            // This list holds M values and is matched against Postop_M. Unlike the pretherapeutic
            // M, a blank postoperative M is accepted, e.g. Praeth_M M0 with an empty Postop_M
            // passes, but an empty Praeth_M fails.
            var validPostopStages = new List<string?>()
            {
                LocalizationConstants.MX, LocalizationConstants.M0, string.Empty
            };

            var isValidPraethStage = validPraethStages.Contains(diagnose.Praeth_T);
            var isValidPraethMetastasis = validPraethMetastasis.Contains(diagnose.Praeth_M);
            var isValidPostopMetastasis = validPostopStages.Contains(diagnose.Postop_M);
            var isValidHistology = caseOverview.OriginalXmlData.Histologie.Any(h => ValidHistology(h));

            // All four checks must hold. They are all computed before this line, so the histology
            // scan runs even when an earlier check has already failed.
            return isValidPraethMetastasis && isValidPraethStage && isValidPostopMetastasis && isValidHistology;
        }
        else if (caseOverview.CaseCategory == BrustCaseCategory.RecurrenceWithBET)
        {
            var diagnose = caseOverview.OriginalXmlData.Diagnose;

            var validStages = new List<string>()
            {
                LocalizationConstants.T1,
                LocalizationConstants.T1mi,
                LocalizationConstants.T1a,
                LocalizationConstants.T1b,
                LocalizationConstants.T1c,
                LocalizationConstants.T2,
                LocalizationConstants.T3,
                LocalizationConstants.T4,
                LocalizationConstants.T4a,
                LocalizationConstants.T4b,
                LocalizationConstants.T4c,
                LocalizationConstants.T4d,
            };

            // In recurrences the allowance for a blank value moves to the pretherapeutic M, while
            // the postoperative M must be MX or M0.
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

            return isValidPraethMetastasis && isValidPostopStage && isValidPostopMetastasis && isValidHistology;
        }

        return false;
    }
    
    private bool IsValid(OncoBoxBrustPatientFallTumorkonferenz t)
    {
        // A conference without a date that FromXmlDate can read does not count, even if it lists
        // the option.
        return t.Tumorkonferenz_Datum.FromXmlDate().HasValue &&
               t.Empfehlung_Therapie.Contains(empfehlung_therapie_mehrfachtypWert.Item1);
    }

    private bool ValidHistology(OncoBoxBrustPatientFallHistologie h)
    {
        // Either receptor marked P is enough; a histology where both are negative or unset fails.
        return h.HormonrezeptorStatus_Oestrogen == LocalizationConstants.P ||
               h.HormonrezeptorStatus_Progesteron == LocalizationConstants.P;
    }
}
