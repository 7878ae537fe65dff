/*
 * Computes a key indicator over a reporting window given by the caller. Evaluate builds one
 * LiverMetastasisPopulationForKN22 for startDate to endDate and marks each case as in the
 * denominator when that population contains it. A case is also marked as in the numerator when one
 * of the metastasis groups the population counts for it has an operation date. Both flag arrays
 * are filled for every case before the base Evaluate runs with the filter. The indicator has no
 * target, so IsTargetReached is fixed to true, and only the plausibility check depends on the
 * result.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn22a_LiverMetastasisResection :
    KeyIndicatorBase, IEvaluatedWithOwnDate {

    public override Guid? UniqueId =>
        Guid.Parse("B8DCCFAF-3884-4076-995D-D52CF338CA38");

    public override Dictionary<string, string> Name =>
        new() { { L.DE, "Lebermetastasenresektion" },
                { L.EN, "Liver Metastasis Resection" } };

    public override Dictionary<string, string> TargetValueDescription =>
        new() { { L.DE, "Derzeit keine Vorgaben" },
                { L.EN, "Currently no requirements" } };

    public override Dictionary<string, string> PlausabilityDescription =>
        new() { { L.DE, "< 20%" },
                { L.EN, "< 20%" } };

    public override bool DoesCalculations =>
        true;

    public override bool HasCustomNumerator =>
        false;

    public override Dictionary<string, string> NumeratorDescription =>
        new() { { L.DE, "Pat. des Nenners, die eine Lebermetastasenresektion erhalten haben" },
                { L.EN, "Patients of the denominator who underwent resection of liver metastases" } };

    public override bool HasCustomDenominator =>
        false;

    public override bool HasDenominator =>
        true;

    public override Dictionary<string, string> DenominatorDescription =>
        new() {
            { L.DE,
              """
              Pat. des Zentrums mit metastasiertem KRK und
              1. ausschließlicher Lebermetastasierung (primär oder im Kennzahlenjahr neuaufgetreten) ohne leber-spezifische Chemotherapie
              (Zählzeitpunkt: Diagnosedatum Lebermetastase)
              oder
              2. ausschließlicher Lebermetastasierung, die eine Chemotherapie wegen der Lebermetastasierung erhalten haben
              (Zählzeitpunkt: Ende CHTH im Kennzahlenjahr)
              """
            },
            { L.EN,
              """
              Patients of the centre with metastatic colorectal carcinoma and
              1. exclusive liver metastasis (primary or newly occuring in the indicator year) without liver-specific chemotherapy
              (date of counting: date of diagnosis of the liver metastasis)
              or
              2. exclusive liver metastasis, who have received chemotherapy for liver metastasis
              (date of counting: end of chemotherapy in the indicator year)
              """
            }
        };

    public override bool IsTargetReached =>
        true;

    /// <summary>
    /// The result is implausible only strictly below 20: a PercentAchieved of 19.9 is flagged, 20
    /// is not.
    /// </summary>
    public override bool IsUnplausible =>
        PercentAchieved < 20;

    public override void ProcessCase(int idx) {
        // Cases are evaluated with an external date range.
        // Thus, ProcessCase(idx, population) is used in the
        // Evaluate(caseMatchesFilter, startDate, endDate) call.
    }

    /// <summary>
    /// This replaces the index-only ProcessCase. The population is built once per call and shared
    /// by all cases, so every case is judged against the same window.
    /// </summary>
    public void Evaluate(bool[] caseMatchesFilter, DateTime startDate, DateTime endDate) {
        var population = new LiverMetastasisPopulationForKN22(startDate, endDate);
        for (var i = 0; i < _cases.Count; ++i) {
            ProcessCase(i, population);
        }
        base.Evaluate(caseMatchesFilter);
    }

    private void ProcessCase(int idx, LiverMetastasisPopulationForKN22 population) {
        _caseInDenominator[idx] = population.Contains(_cases[idx]);
        // The && short-circuits, so the numerator test runs only for denominator cases and the
        // numerator stays a subset of the denominator.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx], population);
    }

    /// <summary>
    /// Only the metastasis groups the population counts for this case are examined, not all of the
    /// case's metastases, and one group with an operation date is enough.
    /// </summary>
    private static bool IsValidForNumerator(CaseOverview caseOverview, LiverMetastasisPopulationForKN22 population) {
        return population.GetCountedGroups(caseOverview)
            .Any(HasMetastasisOperationDate);
    }

    /// <summary>
    /// Any operation date that FromXmlDate turns into a non-null value counts, whatever its value
    /// or the site of the operation. A field that yields null leaves the group uncounted.
    /// </summary>
    private static bool HasMetastasisOperationDate(OncoBoxDarmPatientFallFernmetastase metastasis) {
        return metastasis.Fernmetastase_OP_Datum.FromXmlDate() != null;
    }

    public Kn22a_LiverMetastasisResection(
        IReadOnlyList<CaseOverview> cases) :
        base(cases) {
    }
}
