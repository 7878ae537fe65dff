/*
 * Computes the off-site share of liver metastasis resections over a window given by the caller,
 * with the same flow as the 22a and 22b indicators. One LiverMetastasisPopulationForKN22 per
 * Evaluate call decides the denominator. A case counts in the numerator when a counted metastasis
 * group has both an operation date and the institution code EK. Every case's flags are set before
 * the base Evaluate is applied with the filter. No target and no plausibility bound apply, so
 * IsTargetReached is always true and IsUnplausible always false.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn22c_LiverMetastasisResectionOffSite :
    KeyIndicatorBase, IEvaluatedWithOwnDate {

    public override Guid? UniqueId =>
        Guid.Parse("10987DE6-08D2-45D2-829B-26DFFF596EAB");

    public override Dictionary<string, string> Name =>
        new() { { L.DE, "Lebermetastasenresektion ausserhalb des operativen Standortes des Darmkrebszentrums" },
            { L.EN, "Liver Metastasis Resection Outside the Operative Site of the Colorectal Cancer Centre" } };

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
        new() { { L.DE, "Lebermetastasenresektion ausserhalb des operativen Standortes des Darmkrebszentrums durchgefuehrt (Teilmenge Zaehler 22a)" },
            { L.EN, "Liver metastasis resection performed outside the surgical unit of the Colorectal Cancer Centre (subset of numerator 22a)" } };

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
    /// The population is built once from the window and reused for every case, so Contains and
    /// GetCountedGroups both work against the same date range.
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
        // The short-circuit keeps the numerator a subset of the denominator and skips the group
        // scan for cases the population does not contain.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx], population);
    }

    /// <summary>
    /// A single counted group operated outside is enough. Other groups of the same case may be
    /// on-site, so a case can appear in both this numerator and the on-site one.
    /// </summary>
    private static bool IsValidForNumerator(CaseOverview caseOverview, LiverMetastasisPopulationForKN22 population) {
        return population.GetCountedGroups(caseOverview)
            .Any(IsMetastasisOperationOutsideCentre);
    }

    /// <summary>
    /// This requires an operation date and the exact code EK. A dated group with an empty or
    /// different institution code falls into neither this numerator nor the IK one, though it still
    /// counts for 22a. Example: groups {date, IK} and {date, null} give true for 22b and false
    /// here.
    /// </summary>
    private static bool IsMetastasisOperationOutsideCentre(OncoBoxDarmPatientFallFernmetastase metastasis) {
        return metastasis.Fernmetastase_OP_Datum.FromXmlDate() != null
               && metastasis.Fernmetastase_OP_Einrichtung == "EK";
    }

    public Kn22c_LiverMetastasisResectionOffSite(
        IReadOnlyList<CaseOverview> cases) :
        base(cases) {
    }
}
