/*
 * Computes a breast-cancer key indicator: the share of denominator cases whose histology records
 * include a dated biopsy specimen of type SB or VB. For each case index, ProcessCase first decides
 * denominator membership from the case category and the pretherapeutic and postoperative T values.
 * It then tests the numerator only for cases already in the denominator. Results go into the
 * per-case flag arrays inherited from KeyIndicatorBase, whose PercentAchieved is compared with 90
 * to judge the target.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn12_PretherapeuticHistologicalConfirmation : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("DCA198B1-BD7D-43D5-B969-C97251522D49");

    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        { "DE", "Prätherapeutische histologische Sicherung" },
        { "EN", "Pretherapeutic histological confirmation" },
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        { "DE", "≥ 90%" },
        { "EN", "≥ 90%" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        { "DE", "Primärfälle des Nenners mit prätherapeutischer histologischer Diagnosesicherung durch Stanz- oder Vakuumbiopsie" },
        { "EN", "Primary cases of the denominator with pretherapeutic histological diagnosis confirmation by punch or vacuum-assisted biopsy" },
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
    {
        { "DE", "Primärfälle mit Ersteingriff und Histologie invasives Mammakarzinom oder DCIS" },
        { "EN", "Primary cases with initial surgery and histology of invasive breast cancer or DCIS" },
    };

    /// <summary>
    /// The bound is inclusive: a PercentAchieved of exactly 90 reaches the target, while 89.9 does
    /// not.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved >= 90;

    public override bool IsUnplausible => false;

    public Kn12_PretherapeuticHistologicalConfirmation(IReadOnlyList<CaseOverview> cases) : base(cases)
    {

    }

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The && short-circuits, so histology is only inspected for denominator cases and the
        // numerator stays a subset of the denominator; a case outside the denominator is false in
        // both arrays.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Any over the Histologie entries means one qualifying record is enough; an empty
        // collection yields false, which leaves the case out of the numerator.
        var biopsyPerformed = caseOverview.OriginalXmlData.Histologie.Any(h => IsValid(h));

        return biopsyPerformed;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Only the two operated primary categories (ONV, ONN) can enter the denominator. Every
        // other category falls through and returns false.
        if (caseOverview.CaseCategory == BrustCaseCategory.ONV)
        {
            var diagnosis = caseOverview.OriginalXmlData.Diagnose;
            var preTNCategories = new List<string>
            {
                "TX", "T0", "Tis", "Tis", "DCIS", "Paget", "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T3", "T4",
                "T4a", "T4b", "T4c", "T4d"
            };
            var postTNCategories = new List<string>
            {
                "TX", "T0", "Tis", "DCIS", "Paget", "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T3", "T4",
                "T4a", "T4b", "T4c", "T4d",
                string.Empty
            };
            // For ONV the pretherapeutic list has no empty string, so a blank Praeth_T excludes
            // the case, while a blank Postop_T is accepted by the postoperative list. Contains
            // compares exactly, so a value such as a lower-case "t1" also fails.
            var preTNValid = preTNCategories.Contains(diagnosis.Praeth_T);
            var postTNValid = postTNCategories.Contains(diagnosis.Postop_T);
            var result = preTNValid && postTNValid;
            return result;
        }

        if (caseOverview.CaseCategory == BrustCaseCategory.ONN)
        {
            var diagnosis = caseOverview.OriginalXmlData.Diagnose;
            var preTNCategories = new List<string>
            {
                "TX", "T0", "Tis", "DCIS", "Paget", "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T3", "T4",
                "T4a", "T4b", "T4c", "T4d",
                string.Empty
            };
            var postTNCategories = new List<string>
            {
                "TX", "T0", "Tis", "DCIS", "Paget", "T1", "T1mi", "T1a",
                "T1b", "T1c", "T2", "T3", "T4", "T4a", "T4b", "T4c", "T4d"
            };
            // ONN mirrors ONV with the blank allowance swapped: an empty Praeth_T passes here, but
            // an empty Postop_T excludes the case.
            var preTNValid = preTNCategories.Contains(diagnosis.Praeth_T);
            var postTNValid = postTNCategories.Contains(diagnosis.Postop_T);
            var result = preTNValid && postTNValid;
            return result;
        }

        return false;
    }

    private bool IsValid(OncoBoxBrustPatientFallHistologie h)
    {
        // All three conditions must hold: the histology date must convert to a non-null value
        // through FromXmlDate, the specimen code must be "B", and the biopsy type must be "SB" or
        // "VB". The string comparisons are exact and case-sensitive.
        var result = h.Tumor_Histologiedatum.FromXmlDate() != null
                     && h.Praeparat == "B"
                     && (h.Biopsieart == "SB" || h.Biopsieart == "VB");
        return result;
    }
}
