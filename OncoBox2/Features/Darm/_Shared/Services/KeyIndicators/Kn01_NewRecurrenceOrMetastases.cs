/*
 * Computes a key indicator whose numerator holds every case with category R or F and whose
 * denominator admits every case. ProcessCase takes the case at the same index in _cases and sets
 * that index in the _caseInDenominator and _caseInNumerator arrays it shares with
 * KeyIndicatorBase. Kn02b calls the static category test as its own denominator, so a change to
 * that test moves both indicators together.
 */
using System;
using System.Collections.Generic;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn01_NewRecurrenceOrMetastases : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("05703C14-44E9-45A6-A0E6-A0D7C0F56257");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Pat. mit neuaufgetretenem Rezidiv und/ oder Fernmetastasen" },
        { "EN", "Patients with New Recurrence and/or Distant Metastases" }
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "Derzeit keine Vorgaben" },
        { "EN", "No target value" }
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" }
    };

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Pat. mit neuaufgetretenem Rezidiv und/ oder Fernmetastasen" },
        { "EN", "Patients with recent recurrence and/or distant metastases" }
    };

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" }
    };

    public Kn01_NewRecurrenceOrMetastases(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override bool HasCustomDenominator => false;
    /// <summary>
    /// The denominator flags are still set to true for every case in ProcessCase; this property
    /// only reports that the indicator has no denominator to show.
    /// </summary>
    public override bool HasDenominator => false;
    /// <summary>
    /// Fixed to true because there is no target value, so this indicator can never miss its target.
    /// </summary>
    public override bool IsTargetReached => true;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // Because the denominator is always true, the numerator flag comes down to the category
        // test alone.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }


    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return IsNewRecurrenceOrMetastasis(caseOverview);
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        return true;
    }

    public static bool IsNewRecurrenceOrMetastasis(CaseOverview caseOverview)
    {
        return caseOverview.CaseCategory is
            DarmCaseCategory.R or
            DarmCaseCategory.F;
    }
}
