/*
 * Computes the on-site share of liver metastasis resections over a window given by the caller,
 * with the same flow as the 22a indicator. One LiverMetastasisPopulationForKN22 per Evaluate call
 * decides the denominator. A case counts in the numerator when a counted metastasis group has both
 * an operation date and the institution code IK. Every case's flags are set before the base
 * Evaluate is applied with the filter. No target and no plausibility bound apply, so
 * IsTargetReached is always true and IsUnplausible always false.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn22b_LiverMetastasisResectionOnSite :
    KeyIndicatorBase, IEvaluatedWithOwnDate {

    public override Guid? UniqueId =>
        Guid.Parse("919420A1-7197-49BB-B1A3-145B8D2DE747");

    public override Dictionary<string, string> Name =>
        new() { { L.DE, "Lebermetastasenresektion am operativen Standort des Darmkrebszentrums" },
            { L.EN, "Liver Metastasis Resection at the Operative Site of the Colorectal Cancer Centre" } };

    public override Dictionary<string, string> TargetValueDescription =>
        new() { { L.DE, "Derzeit keine Vorgaben" },
            { L.EN, "Currently no requirements" } };

    public override Dictionary<string, string> PlausabilityDescription =>
        new() { { L.DE, "---" },
            { L.EN, "---" } };

    public override bool DoesCalculations =>
        true;

    public override bool HasCustomNumerator =>
        false;

    public override Dictionary<string, string> NumeratorDescription =>
        new() { { L.DE, "Lebermetastasenresektion am operativen Standort des Darmkrebszentrums durchgeführt (Teilmenge Zähler 22a)" },
            { L.EN, "Liver metastasis resection performed at the surgical unit of the Colorectal Cancer Centre (subset of numerator 22a)" } };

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

    public override bool IsUnplausible =>
        false;

    public override void ProcessCase(int idx) {
        // Cases are evaluated with an external date range.
        // Thus, ProcessCase(idx, population) is used in the
        // Evaluate(caseMatchesFilter, startDate, endDate) call.
    }

    /// <summary>
    /// The loop visits every index of _cases, so both flag arrays are fully rewritten on each call,
    /// and all cases are judged against the one population built from this window.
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
        // Numerator membership needs denominator membership, and the short-circuit skips the group
        // scan for cases outside the population.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx], population);
    }

    /// <summary>
    /// Any one counted group is enough, so a case with one on-site and one off-site resection is
    /// counted here and by the off-site indicator too.
    /// </summary>
    private static bool IsValidForNumerator(CaseOverview caseOverview, LiverMetastasisPopulationForKN22 population) {
        return population.GetCountedGroups(caseOverview)
            .Any(IsMetastasisOperationAtCentre);
    }

    /// <summary>
    /// Both conditions must hold. A group coded IK without an operation date is not counted. A
    /// dated resection whose code is anything other than exactly IK (the comparison is ordinal and
    /// case-sensitive) counts towards 22a but not here.
    /// </summary>
    private static bool IsMetastasisOperationAtCentre(OncoBoxDarmPatientFallFernmetastase metastasis) {
        return metastasis.Fernmetastase_OP_Datum.FromXmlDate() != null
               && metastasis.Fernmetastase_OP_Einrichtung == "IK";
    }

    public Kn22b_LiverMetastasisResectionOnSite(
        IReadOnlyList<CaseOverview> cases) :
        base(cases) {
    }
}
