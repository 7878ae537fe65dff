/*
 * Builds a new CaseMatrixEQ for each case and stores it in caseOverview.MatrixEQ, replacing any
 * earlier value. Flags are set in dependency order: category and UICC flags first, then follow-up
 * flags from the latest report up to the end of the pre-indicator year. Event, tumour-status and
 * death flags come last and depend on the follow-up flags.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators;

/// <summary>
/// Sets the flags of the EQ matrix (CaseOverview.MatrixEQ): the UICC column of a primary case,
/// non-primary cases, and the follow-up columns from the case's last follow-up report up to the
/// end of the pre-indicator year.
/// </summary>
public class MatrixEQEvaluator : ICaseEvaluator
{
    /// <summary>
    /// Runs after evaluators with lower priority values, such as the to-do evaluators at 0.
    /// </summary>
    public int Priority => 40;

    public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        var result = new CaseMatrixEQ
        {
            PatientId = caseOverview.PatientId,
            CaseId = caseOverview.Id,
            Year = caseOverview.CaseDate?.Year ?? 0
        };

        // Operated primary cases without neoadjuvant therapy are staged postoperatively, the
        // others pretherapeutically.
        var isPrimary = caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN;
        // A stadium is read for every category, but each UICC flag is ANDed with isPrimary, so
        // non-primary cases get none.
        var stadium = caseOverview.CaseCategory == BrustCaseCategory.ONN ? caseOverview.UICCPostop : caseOverview.UICCPraeth;
        result.IsUICC_I = isPrimary && (stadium == UICCStadium.IA || stadium == UICCStadium.IB);
        result.IsUICC_II = isPrimary && (stadium == UICCStadium.IIA || stadium == UICCStadium.IIB);
        result.IsUICC_III = isPrimary && (stadium == UICCStadium.IIIA || stadium == UICCStadium.IIIB || stadium == UICCStadium.IIIC);
        result.IsUICC_IV = isPrimary && stadium == UICCStadium.IV;
        // Other catches primary cases whose stadium lies outside IA to IV, so each primary case
        // gets exactly one UICC flag.
        result.IsUICC_Other = isPrimary && !result.IsUICC_I && !result.IsUICC_II && !result.IsUICC_III && !result.IsUICC_IV;

        result.IsPrimaerfaelleGesamt = isPrimary;
        result.IsNichtPrimaerfaelleGesamt = caseOverview.CaseCategory is BrustCaseCategory.R or BrustCaseCategory.F;
        // Only NO, ONV, ONN, R and F set IsGesamt. For any other category every later flag stays
        // false.
        result.IsGesamt = result.IsPrimaerfaelleGesamt || result.IsNichtPrimaerfaelleGesamt;

        // Follow-up: the last report dated up to the end of the pre-indicator year.
        var endOfPreIndicatorYear = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
        // Reports with unparsable dates are dropped. OrderBy is stable, so among reports with the
        // same date the last one listed wins.
        var lastFollowUp = xmlCase.Follow_Up
            .Where(f => f.Meldedatum.FromXmlDate() is { } d && d <= endOfPreIndicatorYear)
            .OrderBy(f => f.Meldedatum.FromXmlDate())
            .LastOrDefault();

        result.IsGrundgesamtheitFollowUp = result.IsGesamt;
        result.IsFollowUpKlinischesRegisterPassiv = result.IsGesamt && lastFollowUp?.Follow_Up_Aktiv_Passiv == "P";
        result.IsFollowUpKlinischesRegisterAktiv = result.IsGesamt && lastFollowUp?.Follow_Up_Aktiv_Passiv == "A";
        // Any code other than P or A counts here, but only when a report exists. So each case in
        // IsGesamt gets exactly one of Passiv, Aktiv, this flag or IsKeineRueckmeldung.
        result.IsFollowUpZentrumOderUnbekannt = result.IsGesamt && lastFollowUp != null
                                                && lastFollowUp.Follow_Up_Aktiv_Passiv is not ("P" or "A");
        result.IsKeineRueckmeldung = result.IsGrundgesamtheitFollowUp && lastFollowUp == null;
        result.IsFaelleGesamtMitFollowUp = result.IsFollowUpKlinischesRegisterPassiv || result.IsFollowUpKlinischesRegisterAktiv || result.IsFollowUpZentrumOderUnbekannt;

        // Events after the diagnosis: a new distant metastasis, or a later recurrence case of the patient.
        var dateDiagnosis = caseOverview.DateDiagnosis;
        // Both event flags need a follow-up report and a diagnosis date. Events must fall after
        // the diagnosis and on or before the cutoff.
        result.IsNeueFernmetastasen = result.IsFaelleGesamtMitFollowUp && dateDiagnosis.HasValue && xmlCase.Fernmetastase
            .Any(f => f.Fernmetastase_Diagnosedatum.FromXmlDate() is { } d && d > dateDiagnosis && d <= endOfPreIndicatorYear);
        result.IsLokalrezidiv = result.IsFaelleGesamtMitFollowUp && dateDiagnosis.HasValue && caseOverview.Patient.Cases
            .Any(c => !ReferenceEquals(c, caseOverview) && c.CaseCategory == BrustCaseCategory.R && c.DateDiagnosis > dateDiagnosis && c.DateDiagnosis <= endOfPreIndicatorYear);
        result.IsMindestensEinEreignisXAA = result.IsLokalrezidiv || result.IsNeueFernmetastasen;

        var tumourFree = xmlCase.Histologie.Any(h => h.Lokale_Beurteilung_Residualstatus.Trim() == "R0");
        result.IsDavonPostthTumorfrei = result.IsFaelleGesamtMitFollowUp && tumourFree;
        result.IsDavonPostthNichtTumorfrei = result.IsFaelleGesamtMitFollowUp && !tumourFree;

        // IsVerstorbenMitEreignis needs no IsGesamt check, because an event already implies a
        // follow-up report and therefore IsGesamt.
        var died = caseOverview.Patient.DeathDate is { } death && death <= endOfPreIndicatorYear;
        result.IsVerstorbenMitEreignis = died && result.IsMindestensEinEreignisXAA;
        result.IsVerstorbenOhneEreignis = died && result.IsGesamt && !result.IsMindestensEinEreignisXAA;

        caseOverview.MatrixEQ = result;
    }
}
