/*
 * Computes the share of colon cases aged at most 75 with UICC stage III and an R0 residual status
 * that received adjuvant curative chemotherapy. ProcessCase decides each case without any date
 * window. IsInDenominator combines five independent checks with AND, and IsInNumerator looks for
 * any system therapy entry matching four coded fields. Both tests are internal static, so they can
 * be called without an instance. The target is reached at 70 percent or more, and there is no
 * plausibility bound.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn23_AdjuvantChemotherapyColon :
    KeyIndicatorBase {

    public override Guid? UniqueId =>
        Guid.Parse("B909E171-0726-4D1E-B921-658764387B72");

    public override Dictionary<string, string> Name =>
        new() { { L.DE, "Adjuvante Chemotherapien Kolon (UICC Stad. III)" },
                { L.EN, "Adjuvant Chemotherapy Colon (UICC Stage III)" } };

    public override Dictionary<string, string> TargetValueDescription =>
        new() { { L.DE, "≥ 70%" },
                { L.EN, "≥ 70%" } };

    public override Dictionary<string, string> PlausabilityDescription =>
        new() { { L.DE, "---" },
                { L.EN, "---" } };

    public override bool DoesCalculations =>
        true;

    public override bool HasCustomNumerator =>
        false;

    public override Dictionary<string, string> NumeratorDescription =>
        new() { { L.DE, "Pat. des Nenners, die eine adjuvante Chemotherapie erhalten haben" },
                { L.EN, "Patients of the denominator who received adjuvant chemotherapy" } };

    public override bool HasCustomDenominator =>
        false;

    public override bool HasDenominator =>
        true;

    public override Dictionary<string, string> DenominatorDescription =>
        new() { { L.DE, "Pat. ≤ 75 Jahre mit einem Kolonkarzinom UICC Stad. III, bei denen eine R0-Resektion des Primärtumors erfolgte" },
                { L.EN, "Patients ≤ 75 years with a UICC stage III colon carcinoma who had an R0 resection of the primary tumour" } };

    /// <summary>
    /// The bound is inclusive: exactly 70 meets the target.
    /// </summary>
    public override bool IsTargetReached =>
        PercentAchieved >= 70;

    public override bool IsUnplausible =>
        false;

    public override void ProcessCase(int idx) {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        // The short-circuit keeps the numerator a subset of the denominator, so a treated case
        // outside the denominator is never counted.
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview) {
        return IsInNumerator(caseOverview);
    }

    private bool IsValidForDenominator(CaseOverview caseOverview) {
        return IsInDenominator(caseOverview);
    }

    /// <summary>
    /// Only the existence of a qualifying therapy matters. Its start date must be present but is
    /// not compared with the operation or the diagnosis.
    /// </summary>
    internal static bool IsInNumerator(CaseOverview caseOverview) {
        return caseOverview.OriginalXmlData.Systemtherapie
            .Any(IsAdjuvantCurativeChemotherapy);
    }

    internal static bool IsInDenominator(CaseOverview caseOverview) {
        // All five checks are evaluated before they are combined, so none is skipped even when an
        // earlier one already fails.
        var isOperativePrimaryCase =
            IsOperatedPrimaryCase(caseOverview);
        var isColonCase =
            IsColonCase(caseOverview);
        var isYoungerThanAge =
            IsAgeAtDiagnosisAtMost(caseOverview, 75);
        var hasUiccIII =
            UICCUtil.IsUiccIII(caseOverview);
        var hasResidualStatusR0 =
            IsLocalResidualStatusR0(caseOverview);
        var isInDenominator =
            isOperativePrimaryCase
            && isColonCase
            && isYoungerThanAge
            && hasUiccIII
            && hasResidualStatusR0;
        return isInDenominator;
    }

    /// <summary>
    /// All four fields must match exactly: Therapieart CH, a start date that FromXmlDate can read,
    /// Stellung_OP A and Intention K. A therapy with any of them missing or different does not
    /// count.
    /// </summary>
    internal static bool IsAdjuvantCurativeChemotherapy(OncoBoxDarmPatientFallSystemtherapie systemtherapie) {
        var isChemotherapy =
            systemtherapie.Systemtherapie_Therapieart == "CH";
        var hasStartDate =
            systemtherapie.Systemtherapie_Beginn.FromXmlDate() != null;
        var hasAdjuvantPosition =
            systemtherapie.Systemtherapie_Stellung_OP == "A";
        var isCurativeIntention =
            systemtherapie.Systemtherapie_Intention == "K";
        var isAdjuvantCurativeChemotherapy =
            isChemotherapy
            && hasStartDate
            && hasAdjuvantPosition
            && isCurativeIntention;
        return isAdjuvantCurativeChemotherapy;
    }

    private static bool IsLocalResidualStatusR0(CaseOverview caseOverview) {
        // Any histology entry with local residual status R0 qualifies the case, whichever entry it
        // is.
        return caseOverview.OriginalXmlData.Histologie
            .Any(h => h.Lokale_Beurteilung_Residualstatus == "R0");
    }

    private static bool IsOperatedPrimaryCase(CaseOverview caseOverview) {
        // Only the categories ONV and ONN pass; every other category is excluded.
        return caseOverview.CaseCategory switch {
            DarmCaseCategory.ONV or
                DarmCaseCategory.ONN
                => true,
            _ => false
        };
    }

    private static bool IsColonCase(CaseOverview caseOverview) {
        return caseOverview.IsKolon;
    }

    private static bool IsAgeAtDiagnosisAtMost(CaseOverview caseOverview, int maxAge) {
        // Unparseable, zero or negative ages become null, and a lifted comparison with null is
        // false, so such cases leave the denominator. For example, "75" passes, while "76", "" and
        // "0" fail.
        var age = int.TryParse(caseOverview.OriginalXmlData.Diagnose.Alter, out var alter) && alter > 0
            ? alter
            : default(int?);
        var isYoung = age <= maxAge;
        return isYoung;
    }

    public Kn23_AdjuvantChemotherapyColon(
        IReadOnlyList<CaseOverview> cases) :
        base(cases) {
    }
}
