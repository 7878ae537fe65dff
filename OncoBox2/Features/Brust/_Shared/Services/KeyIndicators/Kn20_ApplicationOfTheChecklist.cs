/*
 * Flags breast cases for the checklist indicator. The denominator takes cases of category NO, ONV,
 * ONN, R or F. A denominator case counts in the numerator when its diagnosis record marks the
 * checklist with "J". The target is reached at a share of at least 95%, and no plausibility limit
 * applies.
 */
using System;

using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn20_ApplicationOfTheChecklist : KeyIndicatorBase
{
    //Brust KN 20	Anwendung der Checkliste (optional)		Anteil der Pat. mit Erfassung der möglichen erblichen Belastung für Brust- und/oder Eierstockkrebs mittels der Checkliste	≥ 95%

    public Kn20_ApplicationOfTheChecklist(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("A4934A93-FCE0-4F50-A6E9-455BECFBA91C");

    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        ["DE"] = "Anwendung der Checkliste (optional)",
        ["EN"] = "Application of the checklist (optional)"
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        ["DE"] = "≥ 95%",
        ["EN"] = "≥ 95%"
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        ["DE"] = "---",
        ["EN"] = "---"
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        ["DE"] = "Pat. des Nenners mit Erfassung der möglichen erblichen Belastung für Brust- und/oder Eierstockkrebs mittels der Checkliste",
        ["EN"] = "Patients of the denominator with recording of the possible hereditary burden of breast and/or ovarian cancer using the checklist"
    };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
    {
        ["DE"] = "Primärfallpat. + Pat. mit neuaufgetretenem (Lokal-) Rezidiv und/ oder Fernmetastasen (ohne primär M1 Pat., da bereits in den Primärfällen enthalten)",
        ["EN"] = "All patients with DCIS and/or invasive breast carcinoma and all patients with a new recurrence and/or distant metastases."
    };

    public override bool IsTargetReached
    {
        get
        {
            if (PercentAchieved == null) return false;
            // A missing percentage counts as a missed target. Otherwise a share of exactly 95 is
            // enough.
            return PercentAchieved >= 95;
        }
    }

    public override bool IsUnplausible => false;

    /// <summary>
    /// Writes both flags for one index. The numerator test runs only for denominator cases, so the
    /// numerator is always a subset of the denominator.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // This is an exact, case-sensitive string comparison, so any value other than "J",
        // including a lowercase one, leaves the case out of the numerator.
        return caseOverview.OriginalXmlData.Diagnose.Checkliste == "J";
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Uses the same five categories as the follow-up indicators, and cases of any other
        // category are in neither count.
        return caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN
               || caseOverview.CaseCategory == BrustCaseCategory.R
               || caseOverview.CaseCategory == BrustCaseCategory.F;
    }
}
