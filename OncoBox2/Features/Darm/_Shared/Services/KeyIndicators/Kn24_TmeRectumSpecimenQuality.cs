/*
 * Computes the share of rectum cases whose TME specimen was graded 1 or 2 by pathology. The
 * denominator is elective radically operated middle or lower third cases that have a graded
 * specimen at all. ProcessCase decides each case with no date window, and the denominator ANDs
 * five checks. Both the denominator and the numerator read the same histology subset from
 * GetDenominatorHistologyGroups. The target is reached at 85 percent or more, and no plausibility
 * bound is set.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn24_TmeRectumSpecimenQuality :
    KeyIndicatorBase {

    public override Guid? UniqueId =>
        Guid.Parse("D368AC7F-ECF5-48E9-80BE-03C02C76E518");

    public override Dictionary<string, string> Name =>
        new() { { L.DE, "Qualität des TME-Rektumpräparates (Angabe Pathologie)" },
                { L.EN, "Quality of TME Rectum Specimen (Pathology Documentation)" } };

    public override Dictionary<string, string> TargetValueDescription =>
        new() { { L.DE, "≥ 85%" },
                { L.EN, "≥ 85%" } };

    public override Dictionary<string, string> PlausabilityDescription =>
        new() { { L.DE, "---" },
                { L.EN, "---" } };

    public override bool DoesCalculations =>
        true;

    public override bool HasCustomNumerator =>
        false;

    public override Dictionary<string, string> NumeratorDescription =>
        new() { { L.DE, "Pat. des Nenners mit guter o. moderater Qualität (Grad 1: Mesorektale Faszie erhalten o. Grad 2: Intramesorektale Einrisse) der TME" },
                { L.EN, "Patients of the denominator with good or moderate quality (grade 1: mesorectal fascia preserved or grade 2: intramesorectal excisions) of the TME" } };

    public override bool HasCustomDenominator =>
        false;

    public override bool HasDenominator =>
        true;

    public override Dictionary<string, string> DenominatorDescription =>
        new() { { L.DE, "Pat. mit elektiv radikal operiertem RK im mittleren oder unteren Drittel (ohne TVE), einschließlich RWW-Fälle" },
                { L.EN, "Patients with elective radically operated rectal carcinoma in the middle or lower third (without transanal wall resection), including RWW cases" } };

    /// <summary>
    /// The bound is inclusive: exactly 85 meets the target.
    /// </summary>
    public override bool IsTargetReached =>
        PercentAchieved >= 85;

    public override bool IsUnplausible =>
        false;

    public override void ProcessCase(int idx) {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview) {
        // Only histology entries graded 1, 2 or 3 are scanned. Since grades 1 and 2 are within
        // that set, this matches any entry graded 1 or 2. Example: a case with entries graded 3
        // and 2 counts, while a case graded only 3 stays in the denominator but not here.
        return GetDenominatorHistologyGroups(caseOverview)
            .Any(HasGoodOrModerateTmeQuality);
    }

    private bool IsValidForDenominator(CaseOverview caseOverview) {
        var isIncludedCaseCategory =
            IsIncludedCaseCategory(caseOverview);
        var isRectumCase =
            IsRectumCase(caseOverview);
        var isMiddleOrLowerThird =
            IsMiddleOrLowerThird(caseOverview);
        var hasElectiveOperativeSurgery =
            HasElectiveOperativeSurgery(caseOverview);
        // A case without any entry graded 1 to 3 leaves the denominator instead of lowering the
        // rate, so ungraded or missing TME grades do not reduce the percentage.
        var hasGradedTmeSpecimen =
            GetDenominatorHistologyGroups(caseOverview).Any();
        var isInDenominator =
            isIncludedCaseCategory
            && isRectumCase
            && isMiddleOrLowerThird
            && hasElectiveOperativeSurgery
            && hasGradedTmeSpecimen;
        return isInDenominator;
    }

    private static IEnumerable<OncoBoxDarmPatientFallHistologie> GetDenominatorHistologyGroups(CaseOverview caseOverview) {
        return caseOverview.OriginalXmlData.Histologie
            .Where(HasGradedTmeSpecimen);
    }

    private static bool HasGoodOrModerateTmeQuality(OncoBoxDarmPatientFallHistologie histologie) {
        // Values are matched as exact strings. Anything other than "1" or "2", including null, is
        // false.
        return histologie.Rektum_Qualitaet_TME is "1" or "2";
    }

    private static bool IsMiddleOrLowerThird(CaseOverview caseOverview) {
        // This reads the diagnosis-level Rektum_Lokalisation, and only the codes "2" and "3" are
        // admitted.
        return caseOverview.OriginalXmlData.Diagnose.Rektum_Lokalisation is "2" or "3";
    }

    private static bool HasElectiveOperativeSurgery(CaseOverview caseOverview) {
        // Only the presence of a group returned by GetFirstElectiveResectionGroup matters; its
        // content is not inspected here.
        return SurgeryGroupUtil.GetFirstElectiveResectionGroup(caseOverview) != null;
    }

    private static bool HasGradedTmeSpecimen(OncoBoxDarmPatientFallHistologie histologie) {
        // Grade "3" admits a case to the denominator but never to the numerator.
        return histologie.Rektum_Qualitaet_TME is "1" or "2" or "3";
    }

    private static bool IsIncludedCaseCategory(CaseOverview caseOverview) {
        // Unlike Kn23, this also admits the RWW cases (regrowth after watch and wait).
        return caseOverview.CaseCategory switch {
            DarmCaseCategory.ONV or
                DarmCaseCategory.ONN or
                DarmCaseCategory.RWW
                => true,
            _ => false
        };
    }

    private static bool IsRectumCase(CaseOverview caseOverview) {
        return caseOverview.IsRektum;
    }

    public Kn24_TmeRectumSpecimenQuality(
        IReadOnlyList<CaseOverview> cases) :
        base(cases) {
    }
}
