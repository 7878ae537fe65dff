/*
 * Computes the family-history indicator. The denominator takes colon and rectum cases from the
 * primary row plus rectum cases from the IsRow_RegrowthWW row. The numerator takes those whose
 * anamnesis has Familienanamnese_ausgefüllt equal to the literal "J". ProcessCase fills the base
 * class's per-case flags, and IsTargetReached compares PercentAchieved with 90%.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn07_FamilyHistoryAssessment : KeyIndicatorBase
{
    public override Guid? UniqueId { get; } = Guid.Parse("EAF979EF-D1DB-4C21-8419-DC42924730AE");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "KRK-Pat. mit Erfassung Familienanamnese" },
        { "EN", "CRC Patients with Family History Assessment" },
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
        { "DE", "Primärfälle des Nenners mit ausgefülltem Pat.fragebogen (https://www.krebsgesellschaft.de/zertdokumente.html unter dem Punkt Darmkrebs)" },
        { "EN", "Primary cases of the denominator with a completed patient questionnaire" },
    };

    public override bool HasCustomDenominator { get; } = false;

    public override bool HasDenominator { get; } = true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Primärfälle gesamt" },
        { "EN", "Primärfälle gesamt" }
    };

    public override bool IsTargetReached
    {
        get
        {
            // No percentage means the target is not reached; 90.0 passes, 89.9 fails.
            if (PercentAchieved.HasValue)
            {
                return PercentAchieved.Value >= 90m;
            }

            return false;
        }
    }

    public override bool IsUnplausible { get; } = false;

    public Kn07_FamilyHistoryAssessment(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The short-circuit runs the questionnaire check only for denominator cases.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }


    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Exact match only; any other value, including a lowercase "j", leaves the case out.
        return caseOverview.OriginalXmlData.Anamnese.Familienanamnese_ausgefüllt == "J";
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        return IsTotalPrimaryCase(caseOverview);
    }

    /// <summary>
    /// Same selection as the denominator of the study participation indicator.
    /// </summary>
    private static bool IsTotalPrimaryCase(CaseOverview caseOverview)
    {
        var c = caseOverview.BasicData;

        // CaseCategory is not consulted here; only the BasicData row flags and the
        // IsKolon/IsRektum split decide.
        var kol =
            c.IsRow_Primary
            && caseOverview.IsKolon;

        var rekt =
            c.IsRow_Primary
            && caseOverview.IsRektum;

        // A colon case in the IsRow_RegrowthWW row is not counted.
        var rekt_regrowth =
            c.IsRow_RegrowthWW
            && caseOverview.IsRektum;

        return kol || rekt || rekt_regrowth;
    }
}
