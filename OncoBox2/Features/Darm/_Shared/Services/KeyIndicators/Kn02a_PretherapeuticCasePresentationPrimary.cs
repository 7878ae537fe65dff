/*
 * Computes the share of selected colon and rectum cases that were presented at a pretherapeutic
 * tumour board. ProcessCase first decides whether a case is in the denominator from the row and
 * column flags of its BasicData. It then checks the numerator only for denominator cases and
 * stores both results in the per-index arrays of the base class. The numerator check reads the raw
 * XML tumour board list. The target counts as reached at 95 percent or more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn02a_PretherapeuticCasePresentationPrimary : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("E46A5014-6043-4AEB-994E-CDE9E8DD5EA3");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Prätherapeutische Fallvorstellung" },
        { "EN", "Pretherapeutic Case Presentation" }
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
        {
            "DE",
            "Pat. des Nenners, die prätherapeutisch in einer interdisziplinären Tumorkonferenz vorgestellt wurden"
        },
        {
            "EN",
            "Patients of the denominator who were presented at the interdisciplinary tumour board before treatment"
        }
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        {
            "DE",
            "Elektive Primärfälle mit RK und alle elektiven Primärfälle mit KK Stad. IV"
        },
        {
            "EN",
            "Elective Primary cases with rectal carcinoma and elective Primary cases with stage IV colon carcinoma"
        }
    };

    public override bool IsTargetReached => PercentAchieved >= 95;

    public override bool IsUnplausible => false;

    public Kn02a_PretherapeuticCasePresentationPrimary(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The && short-circuits, so the tumour board is checked only for denominator cases, and a
        // numerator flag is never true for a case outside the denominator.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return HasPretherapeuticTumourBoard(caseOverview);
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var basicData = caseOverview.BasicData;

        // A colon case counts only in the primary UICC IV row, and only with a resection,
        // endoscopic, palliative or neoadjuvant column. A colon case in any other row is left out
        // even if it was resected.
        var isValidKolon = caseOverview.IsKolon &&
                           basicData.IsRow_PrimaryUiccIV &&
                           (basicData.IsResectionColumn ||
                            basicData.IsEndoscopicColumn ||
                            basicData.IsPalliativeColumn ||
                            basicData.IsNeoadjuvantColumn);

        // A rectum case in the primary row accepts six columns, which adds TVE and watch and wait
        // to the colon set. For example, a rectum case in the primary row with only the palliative
        // column set is included.
        var isValidRektumPrimary = caseOverview.IsRektum &&
                                   basicData.IsRow_Primary &&
                                   (basicData.IsResectionColumn ||
                                    basicData.IsTveColumn ||
                                    basicData.IsEndoscopicColumn ||
                                    basicData.IsPalliativeColumn ||
                                    basicData.IsWatchAndWaitColumn ||
                                    basicData.IsNeoadjuvantColumn);

        // A rectum case in the regrowth row counts only with a resection or TVE column.
        var isValidRektumMachChemoSWW = caseOverview.IsRektum &&
                                        basicData.IsRow_RegrowthWW &&
                                        (basicData.IsResectionColumn ||
                                         basicData.IsTveColumn);

        var res = isValidKolon || isValidRektumPrimary || isValidRektumMachChemoSWW;
        return res;
    }

    private static bool HasPretherapeuticTumourBoard(CaseOverview caseOverview)
    {
        // Matches any board entry whose type is exactly "praeth" and whose date parses. An entry
        // of that type with a missing or unparseable date does not count. Kn02b holds an identical
        // copy of this check.
        return caseOverview.OriginalXmlData.Tumorkonferenz.Any(tk =>
            tk.Tumorkonferenz_Typ == "praeth" && tk.Tumorkonferenz_Datum.FromXmlDate() != null);
    }
}
