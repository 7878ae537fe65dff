/*
 * Computes the neoadjuvant or perioperative systemic therapy key indicator. For each case index,
 * ProcessCase sets whether the case is in the denominator, and only then whether it is also in the
 * numerator. The denominator takes primary or R category cases that are flagged as non-small cell,
 * have a listed pre-therapeutic stage and have no histology record carrying a listed carcinoid
 * code. The numerator takes those cases that also have a systemic therapy record of an accepted
 * type with operation position "N".
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn21_NeoadjuvantOrPerioperativeSystemicTherapy : KeyIndicatorBase
{
    public Kn21_NeoadjuvantOrPerioperativeSystemicTherapy(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("{E9182828-7DEA-44F9-9225-C724799A1960}");

    /// <summary>
    /// Each read builds a new dictionary keyed by language code, so edits a caller makes to a
    /// returned dictionary are lost on the next read.
    /// </summary>
    public override Dictionary<string, string> Name =>
        new()
        {
            { "DE", "Neoadjuvante oder perioperative Systemtherapie im prätherapeutischen / klinischen Stadium IIB-IIIA" },
            { "EN", "Neoadjuvant or perioperative systemic therapy in pre-therapeutic / clinical stage IIB-IIIA" }
        };

    public override Dictionary<string, string> TargetValueDescription =>
        new()
        {
            { "DE", "Derzeit keine Vorgaben" },
            { "EN", "No target value" }
        };

    public override Dictionary<string, string> PlausabilityDescription =>
        new()
        {
            { "DE", "---" },
            { "EN", "---" }
        };

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription =>
        new()
        {
            { "DE", "Primärfälle des Nenners mit neoadjuvanter oder perioperativer Systemtherapie" },
            { "EN", "Primary cases of the denominator with neoadjuvant or perioperative systemic therapy"}
        };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription =>
        new()
        {
            { "DE", "Operative Primärfälle im prätherapeutischen / klinischen Stadium IIB-IIIA" },
            { "EN", "Primary surgical cases in pre-therapeutic / clinical stage IIB-IIIA"}
        };

    /// <summary>
    /// Fixed to true because there is no target value, whatever percentage results.
    /// </summary>
    public override bool IsTargetReached => true;
    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The && short-circuits, so the numerator test runs only for denominator cases, and a case
        // outside the denominator can never count in the numerator.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // True when any one therapy record matches both conditions: its type is one of the eight
        // listed codes, compared exactly and case-sensitively, and its position code is "N". A
        // case with no systemic therapy records yields false.
        return caseOverview.OriginalXmlData.Systemtherapie.Any(t =>
            (t.Systemtherapie_Therapieart == "CH" ||
            t.Systemtherapie_Therapieart == "HO" ||
            t.Systemtherapie_Therapieart == "IM" ||
            t.Systemtherapie_Therapieart == "ZS" ||
            t.Systemtherapie_Therapieart == "CI" ||
            t.Systemtherapie_Therapieart == "CZ" ||
            t.Systemtherapie_Therapieart == "CIZ" ||
            t.Systemtherapie_Therapieart == "IZ") &&
            t.Systemtherapie_Stellung_OP == "N");
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // 1. condition: correct case category
        var m = caseOverview.CaseCategory;
        // Any other category, or a case not flagged as non-small cell, returns early, so the stage
        // and histology checks below run only for qualifying cases.
        if (!m.In(LungeCaseCategory.Primaerfaelle, LungeCaseCategory.R) || !caseOverview.BasicData.IsNonSmallCellTumor)
            return false;

        // The stage list holds the IIIA substages IIIA3 and IIIA4 next to IIIA and IIB. The
        // comparison is exact, so an unlisted stage such as "IIIB" keeps the case out.
        var l = caseOverview.OriginalXmlData;

        // 2. condition: stage IIB, IIIA

        // process target group
        var condition2 = new List<string>
        {
            "IIB",
            "IIIA",
            "IIIA3",
            "IIIA4"
        }.Contains(l.Diagnose.Praeth_Stadium);

        // 3. condition: no carcinoid tumour
        var carcinoideTumors = Icd03ValueParser.ExtractValues(@"
        8240/3 |
        8240/6 |
        8246/3 |
        8246/6 |
        8249/3 |
        8249/6 | ").ToArray();

        // Negated Any: a case with no histology records passes, while a single carcinoid record
        // among several excludes the whole case.
        var condition3 = !l.Histologie.Any(hist =>
            carcinoideTumors.Contains(hist.Tumortyp));

        return condition2 && condition3;
    }
}
