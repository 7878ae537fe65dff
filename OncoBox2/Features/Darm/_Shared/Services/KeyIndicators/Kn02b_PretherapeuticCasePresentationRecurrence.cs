/*
 * Computes the share of cases with category R or F that were presented at a pretherapeutic tumour
 * board. The denominator uses Kn01's static category test, so both indicators cover the same
 * cases. ProcessCase tests the numerator only for denominator cases and stores both flags in the
 * per-index arrays of the base class. The target counts as reached at 95 percent or more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn02b_PretherapeuticCasePresentationRecurrence : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("52443D3C-0273-4B50-B159-CDA3929C052D");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Prätherapeutische Fallvorstellung Rezidiv/ metachrone Metastasen" },
        { "EN", "Pretherapeutic Case Presentation for Recurrence/Metachronous Metastases" }
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "≥ 95%" },
        { "EN", "≥ 95%" }
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" }
    };

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Pat. des Nenners, die in der prätherapeutischen Konferenz vorgestellt wurden" },
        { "EN", "Patients of the denominator who were presented at the pre-therapeutic conference" }
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        {
            "DE",
            "Pat. mit neuaufgetretenem Rezidiv und/ oder Fernmetastasen (= Kennzahl 1)"
        },
        {
            "EN",
            "Patients with new relapse and/or new metastases (= indicator 1)"
        }
    };

    public override bool IsTargetReached => PercentAchieved >= 95;
    public override bool IsUnplausible => false;

    public Kn02b_PretherapeuticCasePresentationRecurrence(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }


    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return HasPretherapeuticTumourBoard(caseOverview);
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Reusing Kn01's test keeps this denominator equal to Kn01's numerator, so editing that
        // test changes both indicators.
        return Kn01_NewRecurrenceOrMetastases.IsNewRecurrenceOrMetastasis(caseOverview);
    }

    private static bool HasPretherapeuticTumourBoard(CaseOverview caseOverview)
    {
        // Applies the same rule as Kn02a: any entry typed exactly "praeth" with a parseable date.
        // Keep the two copies in step.
        return caseOverview.OriginalXmlData.Tumorkonferenz.Any(tk =>
            tk.Tumorkonferenz_Typ == "praeth" && tk.Tumorkonferenz_Datum.FromXmlDate() != null);
    }
}
