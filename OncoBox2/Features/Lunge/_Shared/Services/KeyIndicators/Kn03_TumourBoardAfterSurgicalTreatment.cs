/*
 * Decides for each case whether it counts toward a tumour-board indicator and reports the target
 * as met at 90 percent or more. ProcessCase runs once per index, reads that case from the shared
 * case list and writes the base class's per-case flag arrays. A case joins the denominator by
 * category and stage. It joins the numerator only if it is already in the denominator and has at
 * least one post-operative board entry with a date.
 */
using System.Collections.Generic;
using OncoBox2.Extensions;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

public class Kn03_TumourBoardAfterSurgicalTreatment : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("{4061019A-F07A-40D8-B454-D48F24A6B117}");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Tumorkonferenz nach operativer Therapie von Primärfällen Stad. IB-IIIB" },
        { "EN", "Tumour board after surgical treatment of primary cases stages IB-IIIB" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "≥ 90%" },
        { "EN", "≥ 90%" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Primärfälle des Nenners, die in der Tumorkonferenz vorgestellt wurden" },
        { "EN", "Primary cases of the denominator that were presented in the tumour board" },
    };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Operative Primärfälle Stad. IB-IIIB mit anatomischer Lungenresektion" },
        { "EN", "Surgical primary cases stages IB-IIIB with anatomical lung resection" },
    };

    public override bool IsTargetReached
    {
        get
        {
            // Without a percentage the target counts as not reached; exactly 90 counts as reached.
            if (PercentAchieved.HasValue)
            {
                return PercentAchieved.Value >= 90;
            }

            return false;
        }
    }

    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        // The denominator flag is set first because the numerator flag depends on it, so every
        // numerator case is also a denominator case.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Any stops at the first qualifying board entry, and an empty board list gives false.
        var presented = caseOverview.OriginalXmlData.Tumorkonferenz.Any(t => IsValidForNumerator(t));

        return presented;
    }

    /// <summary>
    /// No operation code is checked here; membership rests only on the operated categories and
    /// the stage.
    /// </summary>
    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var lungeCaseCategory = caseOverview.CaseCategory;
        var patientFall = caseOverview.OriginalXmlData;

        // Non-small-cell cases are matched on the pre-therapeutic stage against a list without
        // IIIA1 and IIIA2. Such a case with stage IIIA1 returns false here, and the next branch
        // excludes it too.
        if (lungeCaseCategory.In(LungeCaseCategory.CategoryONV, LungeCaseCategory.CategoryONN) && caseOverview.BasicData.IsNonSmallCellTumor)
        {
            return new List<string>
                { "IB", "IIA", "IIB", "IIIA", "IIIA3", "IIIA4", "IIIB" }
                .Contains(patientFall.Diagnose.Praeth_Stadium);
        }

        // The remaining cases in these categories are matched on the post-operative stage;
        // Contains compares exactly, so "iib" or a null stage is not included.
        if (lungeCaseCategory.In(LungeCaseCategory.CategoryONV, LungeCaseCategory.CategoryONN) && !caseOverview.BasicData.IsNonSmallCellTumor)
        {
            return new List<string>
                { "IB", "IIA", "IIB", "IIIA", "IIIA1", "IIIA2", "IIIA3", "IIIA4", "IIIB" }
                .Contains(patientFall.Diagnose.Postop_Stadium);
        }

        // Cases in any other category are never in the denominator.
        return false;
    }

    private bool IsValidForNumerator(OncoBoxLungePatientFallTumorkonferenz t)
    {
        // Only entries whose type is exactly "postop" count, compared case-sensitively.
        if (t.Tumorkonferenz_Typ != "postop")
            return false;

        // A post-operative entry whose date gives null from FromXmlDate is still ignored.
        if (t.Tumorkonferenz_Datum.FromXmlDate() == null)
            return false;

        return true;
    }

    public Kn03_TumourBoardAfterSurgicalTreatment(IReadOnlyList<CaseOverview> cases)
        : base(cases)
    {
    }
}
