/*
 * Computes the Lynch-syndrome germline testing indicator. A case enters the denominator only if
 * its CaseCategory is one of five categories and either some histology entry has all three
 * required findings or the parsed age is between 1 and 49. The numerator then takes those cases
 * whose anamnesis has Keimbahndiagnostik equal to the literal "J". ProcessCase fills the base
 * class's per-case flags, and IsTargetReached compares PercentAchieved with 90%.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using System.Linq;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn08_LynchSyndromeGermlineTesting : KeyIndicatorBase
{
    public override Guid? UniqueId { get; } = Guid.Parse("0E8EFC50-5404-43E7-A332-709D0624ED88");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Keimbahndiagnostik auf Lynch-Syndrom" },
        { "EN", "Genetic Testing for Lynch Syndrome" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "≥ 90%" },
        { "EN", "≥ 90%" }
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
        { "DE", "Primärfälle des Nenners mit Angebot einer genetischen Keimbahndiagnostik auf ein Lynch-Syndrom" },
        { "EN", "Primary cases of the denominator with offer of genetic germline testing for Lynch syndrome" },
    };

    public override bool HasCustomDenominator { get; } = false;

    public override bool HasDenominator { get; } = true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Primärfälle mit MSI/dMMR KRK ohne Hinweise auf sporadische Genese (bei MLH1-Ausfall: keine MLH1-Promotor-Methylierung und keine BRAF V600E-Mutation) u./o. Erkrankensalter < 50 Jahre" },
        { "EN", "Primary cases with MSI/dMMR colorectal cancer with no evidence of sporadic origin (in cases of MLH1 deficiency: no MLH1 promoter methylation and no BRAF V600E mutation) and/or age at onset < 50 years" },
    };

    public override bool IsTargetReached
    {
        get
        {
            // A missing percentage means not reached; 90.0 passes, 89.9 fails.
            if (PercentAchieved.HasValue)
            {
                return PercentAchieved.Value >= 90m;
            }

            return false;
        }
    }

    public override bool IsUnplausible { get; } = false;

    public Kn08_LynchSyndromeGermlineTesting(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return caseOverview.OriginalXmlData.Anamnese.Keimbahndiagnostik == "J";
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // The category check runs first, so histology and age are never inspected for cases
        // outside the five categories.
        if (!IsPretherapeuticPresentationCase(caseOverview))
        {
            return false;
        }

        // All three findings must come from the same histology entry; a matching MMR result in one
        // entry and a matching BRAF result in another do not combine. An empty list yields false
        // and falls back to the age test.
        var hasMmrMlh1AndBraf = caseOverview.OriginalXmlData.Histologie.Any(HasRequiredMmrMlh1AndBrafFindings);

        return hasMmrMlh1AndBraf || IsAgeAtDiagnosisUnder(caseOverview, 50);
    }

    private static bool HasRequiredMmrMlh1AndBrafFindings(OncoBoxDarmPatientFallHistologie histologie)
    {
        // Short-circuits on the first failing finding.
        return HasRequiredIhcMmrResult(histologie)
            && HasRequiredMlh1PromoterMethylation(histologie)
            && HasRequiredBrafResult(histologie);
    }

    private static bool HasRequiredIhcMmrResult(OncoBoxDarmPatientFallHistologie histologie)
    {
        // The result code is only considered when the determination flag equals "J"; otherwise
        // even a matching result code is ignored.
        if (histologie.Bestimmung_MMR_Proteine != "J")
        {
            return false;
        }

        // Either of the two result codes "NE" or "AA" is accepted.
        return histologie.Ergebnis_MMR_Proteine is "NE" or "AA";
    }

    private static bool HasRequiredMlh1PromoterMethylation(OncoBoxDarmPatientFallHistologie histologie)
    {
        return histologie.MLH1_Promotormethylierung == "N";
    }

    private static bool HasRequiredBrafResult(OncoBoxDarmPatientFallHistologie histologie)
    {
        return histologie.BRAF == "W";
    }

    private static bool IsAgeAtDiagnosisUnder(CaseOverview caseOverview, int maxAge)
    {
        // A missing or non-numeric age excludes the case from the age route, though the histology
        // route may still qualify it.
        if (!int.TryParse(caseOverview.OriginalXmlData.Diagnose.Alter, out var age))
        {
            return false;
        }

        // Both bounds are exclusive: with maxAge 50, an age of "49" qualifies while "50" and "0"
        // do not, and negative ages fail too.
        return age > 0 && age < maxAge;
    }

    /// <summary>
    /// Unlike Kn04 and Kn05, this list holds only the primary cases (no RWW, R or F).
    /// </summary>
    private static bool IsPretherapeuticPresentationCase(CaseOverview caseOverview)
    {
        var category = caseOverview.CaseCategory;
        return category
            is DarmCaseCategory.NO
            or DarmCaseCategory.ONV
            or DarmCaseCategory.ONN
            or DarmCaseCategory.E
            or DarmCaseCategory.WW;
    }
}
