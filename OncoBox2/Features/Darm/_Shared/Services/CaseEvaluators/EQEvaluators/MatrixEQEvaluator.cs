/*
 * Builds the per-case EQ matrix record (stage columns, primary and non-primary totals, follow-up
 * source columns, event columns and death columns) and stores it on the case overview. The stage
 * and total flags come from the case category and either the pretherapeutic or the postoperative
 * UICC stage. The follow-up source columns pick one follow-up across all cases of the same patient
 * and test who reported it. The event and death columns search the follow-ups that fall in a date
 * window starting at diagnosis. These later columns switch on the case's EQ category, which this
 * class reads but never sets, and most windows end with the pre-indicator year taken from the
 * global data service.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Xml.Darm;
using Vitalstatus = OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Vitalstatus;
using Gesamtbeurteilung_Tumorstatus = OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Gesamtbeurteilung_Tumorstatus;
using Verlauf_Tumorstatus_Lymphknoten = OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Lymphknoten;
using Verlauf_Tumorstatus_Fernmetastasen = OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Fernmetastasen;
using Zweittumor = OncoBox2.Xml.Darm.Fields.Patient.Fall.Follow_Up.Zweittumor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators
{
    /// <summary>
    /// Holds no fields of its own. Each evaluation builds a new CaseMatrixEQ and replaces whatever
    /// matrix the overview held before.
    /// </summary>
    public class MatrixEQEvaluator : ICaseEvaluator
    {
        public int Priority => 30;

        /// <summary>
        /// Reads the category, EQ category, stages, diagnosis date and the patient's cases and
        /// death date from the overview. It writes only the overview's MatrixEQ.
        /// </summary>
        public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            EvaluateMatrixEQ(caseOverview, xmlCase);
        }

        private void EvaluateMatrixEQ(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            // A new record each run, so no flag from an earlier evaluation of the same case can
            // survive.
            var result = new CaseMatrixEQ();
            result.PatientId = caseOverview.PatientId;
            result.CaseId = caseOverview.Id;
            // Year is 0 when the case has no case date; CaseDate itself is only set later, by
            // CaseDataEvaluator.
            result.Year = CaseDateUtil.GetCaseDate(caseOverview)?.Year ?? 0;

            result.IsUICC_I = GetIsUICC_I(caseOverview, xmlCase);
            result.IsUICC_II = GetIsUICC_II(caseOverview, xmlCase);
            result.IsUICC_III = GetIsUICC_III(caseOverview, xmlCase);
            result.IsUICC_IV = GetIsUICC_IV(caseOverview, xmlCase);
            result.IsUICC_Other = GetIsUICC_Other(caseOverview, xmlCase);
            // Primary total is the union of the stage flags. A primary case whose stage is in none
            // of the stage lists (for example an unset or unknown stage) ends up in no stage
            // column and not in the primary total. It then reaches IsGesamt only if its category
            // is R, RWW or F.
            result.IsPrimaerfaelleGesamt = result.IsUICC_I || result.IsUICC_II || result.IsUICC_III || result.IsUICC_IV || result.IsUICC_Other;
            // The stage methods return true only for NO, ONV, WW, ONN and E, while this returns
            // true only for R, RWW and F. No case can therefore count in both totals.
            result.IsNichtPrimaerfaelleGesamt = GetNichtPrimaerfaelleGesamt(caseOverview, xmlCase);
            result.IsGesamt = result.IsPrimaerfaelleGesamt || result.IsNichtPrimaerfaelleGesamt;

            // The follow-up base equals the overall total. Cases outside it get false for the
            // three source columns and for KeineRueckmeldung.
            result.IsGrundgesamtheitFollowUp = result.IsGesamt;
            // At most one of these three source flags is true. The active and centre/unknown
            // methods use the same follow-up query for each EQ category, and the reporter tests
            // exclude each other: KKR on one side, the column O reporters or a blank on the other.
            // For PT_L_OE the passive and active tests also need different Aktiv_Passiv values.
            result.IsFollowUpKlinischesRegisterPassiv = result.IsGrundgesamtheitFollowUp && GetFollowUpKlinischesRegisterPassiv(caseOverview);
            result.IsFollowUpKlinischesRegisterAktiv = result.IsGrundgesamtheitFollowUp && GetFollowUpKlinischesRegisterAktiv(caseOverview);
            result.IsFollowUpZentrumOderUnbekannt = result.IsGrundgesamtheitFollowUp && GetFollowUpZentrumOderUnbekannt(caseOverview);
            // Catches base cases with no source column. This includes EQ categories that none of
            // the source methods handle, and a PT_L_OE case whose latest qualifying follow-up has
            // reporter KKR but an Aktiv_Passiv value other than "A" or "P".
            result.IsKeineRueckmeldung = result.IsGrundgesamtheitFollowUp && !result.IsFollowUpKlinischesRegisterPassiv && !result.IsFollowUpKlinischesRegisterAktiv && !result.IsFollowUpZentrumOderUnbekannt;
            // A source flag already implies the base flag, so every base case lands in exactly one
            // of KeineRueckmeldung and this total.
            result.IsFaelleGesamtMitFollowUp = result.IsFollowUpKlinischesRegisterPassiv || result.IsFollowUpKlinischesRegisterAktiv || result.IsFollowUpZentrumOderUnbekannt;

            // From here on the flags depend only on the EQ category and the follow-ups. They are
            // not gated by IsGesamt, so a case outside the overall total can still have them set.
            result.IsDavonPostthTumorfrei = GetDavonPostthTumorfrei(caseOverview);
            result.IsDavonPostthNichtTumorfrei = GetDavonPostthNichtTumorfrei(caseOverview);
            result.IsMitProgression = GetMitProgression(caseOverview);
            result.IsLokalrezidiv = GetLokalrezidiv(caseOverview);
            result.IsLymphknotenrezidiv = GetLymphknotenrezidiv(caseOverview);
            result.IsNeueFernmetastasen = GetNeueFernmetastasen(caseOverview);
            result.IsZweittumor = GetZweittumor(caseOverview);
            // PNT cases can reach this flag only through IsZweittumor, because the three
            // recurrence methods return false for PNT_V and PNT_L.
            result.IsMindestensEinEreignisXAA = result.IsLokalrezidiv || result.IsLymphknotenrezidiv || result.IsNeueFernmetastasen || result.IsZweittumor;
            result.IsVerstorbenMitEreignis = GetVerstorbenMitEreignis(caseOverview);
            result.IsVerstorbenOhneEreignis = GetVerstorbenOhneEreignis(caseOverview);

            // The only place the result is published.
            caseOverview.MatrixEQ = result;
            return;
        }

        public static bool GetIsUICC_I(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            bool result = false;
            // NO, ONV and WW cases are staged by the pretherapeutic UICC stage,
            // ONN and E cases by the postoperative one. Every other category yields false,
            // so the five stage methods must keep the same category split.
            if (caseOverview.CaseCategory is DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.WW)
            {
                // The list is matched against the single stage value. For example, IB counts as
                // stage I, but stage II values and stage 0 do not.
                result = new List<UICCStadium> { UICCStadium.I, UICCStadium.IA, UICCStadium.IB }.Contains(caseOverview.UICCPraeth);
            }
            else if (caseOverview.CaseCategory is DarmCaseCategory.ONN or DarmCaseCategory.E)
            {
                result = new List<UICCStadium> { UICCStadium.I, UICCStadium.IA, UICCStadium.IB }.Contains(caseOverview.UICCPostop);
            }
            return result;
        }

        public static bool GetIsUICC_II(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            bool result = false;
            if (caseOverview.CaseCategory is DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.WW)
            {
                result = new List<UICCStadium> { UICCStadium.II, UICCStadium.IIA, UICCStadium.IIB, UICCStadium.IIC }.Contains(caseOverview.UICCPraeth);
            }
            else if (caseOverview.CaseCategory is DarmCaseCategory.ONN or DarmCaseCategory.E)
            {
                result = new List<UICCStadium> { UICCStadium.II, UICCStadium.IIA, UICCStadium.IIB, UICCStadium.IIC }.Contains(caseOverview.UICCPostop);
            }
            return result;
        }

        public static bool GetIsUICC_III(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            bool result = false;
            if (caseOverview.CaseCategory is DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.WW)
            {
                result = new List<UICCStadium> { UICCStadium.III, UICCStadium.IIIA, UICCStadium.IIIB, UICCStadium.IIIC }.Contains(caseOverview.UICCPraeth);
            }
            else if (caseOverview.CaseCategory is DarmCaseCategory.ONN or DarmCaseCategory.E)
            {
                result = new List<UICCStadium> { UICCStadium.III, UICCStadium.IIIA, UICCStadium.IIIB, UICCStadium.IIIC }.Contains(caseOverview.UICCPostop);
            }
            return result;
        }

        public static bool GetIsUICC_IV(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            bool result = false;
            if (caseOverview.CaseCategory is DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.WW)
            {
                result = new List<UICCStadium> { UICCStadium.IV, UICCStadium.IVA, UICCStadium.IVB, UICCStadium.IVC }.Contains(caseOverview.UICCPraeth);
            }
            else if (caseOverview.CaseCategory is DarmCaseCategory.ONN or DarmCaseCategory.E)
            {
                result = new List<UICCStadium> { UICCStadium.IV, UICCStadium.IVA, UICCStadium.IVB, UICCStadium.IVC }.Contains(caseOverview.UICCPostop);
            }
            return result;
        }

        public static bool GetIsUICC_Other(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            bool result = false;
            if (caseOverview.CaseCategory is DarmCaseCategory.NO or DarmCaseCategory.ONV or DarmCaseCategory.WW)
            {
                // Only stage 0 fills this column. Any stage missing from all five lists leaves the
                // case out of every stage column.
                result = new List<UICCStadium> { UICCStadium._0 }.Contains(caseOverview.UICCPraeth);
            }
            else if (caseOverview.CaseCategory is DarmCaseCategory.ONN or DarmCaseCategory.E)
            {
                result = new List<UICCStadium> { UICCStadium._0 }.Contains(caseOverview.UICCPostop);
            }
            return result;
        }

        /// <summary>
        /// Depends only on the case category, not on any stage.
        /// </summary>
        public static bool GetNichtPrimaerfaelleGesamt(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            return caseOverview.CaseCategory is DarmCaseCategory.R or DarmCaseCategory.RWW or DarmCaseCategory.F;
        }

        /// <summary>
        /// Uses the same follow-up predicate as the PT_L_OE branch of the active method, so both
        /// look at the same follow-up and differ only in the Aktiv_Passiv code they expect.
        /// </summary>
        private bool GetFollowUpKlinischesRegisterPassiv(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_OE)
            {
                // Passive register reports are only counted for PT_L_OE. All other
                // categories always return false.
                var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPT_L_OE());
                if (lastFUP is null) { return false; }
                if (IsFollowUpKlinischesRegisterPassivTrue(lastFUP))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both comparisons are exact and case-sensitive, so a reporter of "kkr" or a code of "p"
        /// does not match.
        /// </summary>
        public static bool IsFollowUpKlinischesRegisterPassivTrue(OncoBoxDarmPatientFallFollow_Up lastFUP)
        {
            return lastFUP.Follow_Up_Melder == "KKR" && lastFUP.Follow_Up_Aktiv_Passiv == "P";
        }

        /// <summary>
        /// Each branch picks the latest follow-up by its own rule and tests only that one
        /// follow-up. An earlier follow-up reported by KKR does not count if a later qualifying one
        /// was reported by someone else.
        /// </summary>
        private bool GetFollowUpKlinischesRegisterAktiv(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_ME || caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_V)
            {
                // For these categories the reporter of the latest death report decides. Active or
                // passive is not checked here, unlike PT_L_OE.
                var lastFUP = GetLastFollowUpVerstorbenBeforePreIndicatorYear(caseOverview);
                if (lastFUP is null) { return false; }
                if (lastFUP.Follow_Up_Melder == "KKR") // explizit nicht IsNullOrWhiteSpace, Spalte J muss == KKR sein
                {
                    return true;
                }
            }
            else if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_OE)
            {
                // Requires "A". A KKR follow-up with any other Aktiv_Passiv value yields neither
                // active nor passive.
                var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPT_L_OE());
                if (lastFUP is null) { return false; }
                if (lastFUP.Follow_Up_Melder == "KKR" && lastFUP.Follow_Up_Aktiv_Passiv == "A")
                {
                    return true;
                }
            }
            else if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_ME)
            {
                // The PT_L_ME predicate only keeps follow-ups that report an event, so here the
                // latest event report decides, whatever its Aktiv_Passiv value.
                var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPT_L_ME());
                if (lastFUP is null) { return false; }
                if (lastFUP.Follow_Up_Melder == "KKR")
                {
                    return true;
                }
            }
            else if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_L)
            {
                // Same predicate as PT_L_OE, but only the reporter is tested here.
                var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPNT_L());
                if (lastFUP is null) { return false; }

                if (lastFUP.Follow_Up_Melder == "KKR")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirrors the active method branch by branch, with the same follow-up selection for each
        /// EQ category, but tests the reporter against the column O list instead of KKR.
        /// </summary>
        private bool GetFollowUpZentrumOderUnbekannt(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_ME || caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_V)
            {
                var lastFUP = GetLastFollowUpVerstorbenBeforePreIndicatorYear(caseOverview);
                if (lastFUP is null) { return false; }

                if (IsMelderConditionTrueForColumnO(lastFUP))
                {
                    return true;
                }
            }
            else if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_OE)
            {
                var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPT_L_OE());
                if (lastFUP is null) { return false; }

                if (IsMelderConditionTrueForColumnO(lastFUP))
                {
                    return true;
                }
            }
            else if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_ME)
            {
                var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPT_L_ME());
                if (lastFUP is null) { return false; }

                if (IsMelderConditionTrueForColumnO(lastFUP))
                {
                    return true;
                }
            }
            else if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_L)
            {
                var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPNT_L());
                if (lastFUP is null) { return false; }

                if (IsMelderConditionTrueForColumnO(lastFUP))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null, empty or whitespace-only reporter counts here. A follow-up without a reporter
        /// therefore puts the case in the centre/unknown column, not in KeineRueckmeldung.
        /// </summary>
        public static bool IsMelderConditionTrueForColumnO(OncoBoxDarmPatientFallFollow_Up lastFUP)
        {
            return lastFUP.Follow_Up_Melder == "ZL" || lastFUP.Follow_Up_Melder == "KNW" || lastFUP.Follow_Up_Melder == "PB" || lastFUP.Follow_Up_Melder == "S" || lastFUP.Follow_Up_Melder == "U" || string.IsNullOrWhiteSpace(lastFUP.Follow_Up_Melder);
        }

        /// <summary>
        /// Returns null when no follow-up passes both filters, and every caller checks for that
        /// before reading fields.
        /// </summary>
        private static OncoBoxDarmPatientFallFollow_Up GetLastFollowUp(CaseOverview caseOverview, Func<OncoBoxDarmPatientFallFollow_Up, bool> isLastFupConditionTrue)
        {
            // Searches the follow-ups of all cases of the patient, not only this case. The
            // predicate runs first; the date filter then drops dates that do not parse, so the
            // Value read in MaxBy always has a date. Only the date part is compared, so two
            // follow-ups on the same day tie regardless of time.
            return caseOverview.Patient.Cases
                .SelectMany(c => c.OriginalXmlData.Follow_Up)
                .Where(isLastFupConditionTrue)
                .Where(f => !string.IsNullOrWhiteSpace(f.Untersuchungsdatum_Verlauf) && f.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue)
                .MaxBy(f => f.Untersuchungsdatum_Verlauf.FromXmlDate().Value.Date);
        }

        /// <summary>
        /// Latest death report ("T") of any case of the patient dated on or before the end of the
        /// pre-indicator year. Unlike the living categories, no tumour status fields are checked.
        /// </summary>
        public static OncoBoxDarmPatientFallFollow_Up GetLastFollowUpVerstorbenBeforePreIndicatorYear(CaseOverview caseOverview)
        {
            // With a PreIndicatorYear of 2022 the cut-off is 2022-12-31 23:59:59. Compared values
            // are dates at midnight, so a follow-up dated 2022-12-31 is kept and one dated
            // 2023-01-01 is not. DateTime comparison ignores Kind, so the UTC kind does not shift
            // this bound.
            var preIndicatorYearLastDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
            return
            caseOverview.Patient.Cases
                .SelectMany(c => c.OriginalXmlData.Follow_Up)
                .Where(f => !string.IsNullOrWhiteSpace(f.Untersuchungsdatum_Verlauf) && f.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue)
                .Where(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate().Value.Date <= preIndicatorYearLastDate && IsFupVerstorben(fup))
                .MaxBy(f => f.Untersuchungsdatum_Verlauf.FromXmlDate().Value.Date);
        }

        /// <summary>
        /// Delegate form of the check below, for passing to LINQ filters.
        /// </summary>
        public static Func<OncoBoxDarmPatientFallFollow_Up, bool> IsFupVerstorben()
        {
            return (fup) => IsFupVerstorben(fup);
        }

        /// <summary>
        /// Vitalstatus must be exactly "T". Unlike the value-list checks in the predicates below,
        /// this comparison is case-sensitive.
        /// </summary>
        private static bool IsFupVerstorben(OncoBoxDarmPatientFallFollow_Up fup)
        {
            return !string.IsNullOrWhiteSpace(fup.Untersuchungsdatum_Verlauf) && fup.Vitalstatus == "T";
        }

        /// <summary>
        /// Every coded field must hold one of its allowed values, compared case-insensitively. A
        /// follow-up with any field outside its list is never picked as the latest one, even if it
        /// is the newest.
        /// </summary>
        public static Func<OncoBoxDarmPatientFallFollow_Up, bool> IsLastFupConditionForPT_L_OE()
        {
            return (fup) =>
                !string.IsNullOrWhiteSpace(fup.Untersuchungsdatum_Verlauf) &&
                Vitalstatus.Vitalstatus_values.All.Contains(fup.Vitalstatus, StringComparer.OrdinalIgnoreCase) &&
                Gesamtbeurteilung_Tumorstatus.Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
                Tumorstatus_values.All.Contains(fup.Verlauf_Lokaler_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
                Verlauf_Tumorstatus_Lymphknoten.Verlauf_Tumorstatus_Lymphknoten_values.All.Contains(fup.Verlauf_Tumorstatus_Lymphknoten, StringComparer.OrdinalIgnoreCase) &&
                Verlauf_Tumorstatus_Fernmetastasen.Verlauf_Tumorstatus_Fernmetastasen_values.All.Contains(fup.Verlauf_Tumorstatus_Fernmetastasen, StringComparer.OrdinalIgnoreCase) &&
                Zweittumor.Zweittumor_values.All.Contains(fup.Zweittumor, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Validates only vital status and overall tumour status. The follow-up must also report at
        /// least one event: an "R" in any of the three course fields or "J" for second tumour,
        /// compared exactly and case-sensitively.
        /// </summary>
        public static Func<OncoBoxDarmPatientFallFollow_Up, bool> IsLastFupConditionForPT_L_ME()
        {
            return (fup) =>
                !string.IsNullOrWhiteSpace(fup.Untersuchungsdatum_Verlauf) &&
                Vitalstatus.Vitalstatus_values.All.Contains(fup.Vitalstatus, StringComparer.OrdinalIgnoreCase) &&
                Gesamtbeurteilung_Tumorstatus.Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
                (fup.Verlauf_Lokaler_Tumorstatus == "R" ||
                    fup.Verlauf_Tumorstatus_Lymphknoten == "R" ||
                    fup.Verlauf_Tumorstatus_Fernmetastasen == "R" ||
                    fup.Zweittumor == "J");
        }

        /// <summary>
        /// Same conditions as the PT_L_OE predicate, kept as a separate method, so a change to one
        /// does not reach the other.
        /// </summary>
        public static Func<OncoBoxDarmPatientFallFollow_Up, bool> IsLastFupConditionForPNT_L()
        {
            return (fup) =>
                !string.IsNullOrWhiteSpace(fup.Untersuchungsdatum_Verlauf) &&
                Vitalstatus.Vitalstatus_values.All.Contains(fup.Vitalstatus, StringComparer.OrdinalIgnoreCase) &&
                Gesamtbeurteilung_Tumorstatus.Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
                Tumorstatus_values.All.Contains(fup.Verlauf_Lokaler_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
                Verlauf_Tumorstatus_Lymphknoten.Verlauf_Tumorstatus_Lymphknoten_values.All.Contains(fup.Verlauf_Tumorstatus_Lymphknoten, StringComparer.OrdinalIgnoreCase) &&
                Verlauf_Tumorstatus_Fernmetastasen.Verlauf_Tumorstatus_Fernmetastasen_values.All.Contains(fup.Verlauf_Tumorstatus_Fernmetastasen, StringComparer.OrdinalIgnoreCase) &&
                Zweittumor.Zweittumor_values.All.Contains(fup.Zweittumor, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True for all four PT categories. The PNT method below covers the two PNT categories, so
        /// at most one of the two flags is set, and other EQ categories set neither.
        /// </summary>
        private bool GetDavonPostthTumorfrei(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_ME || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_ME)
            {
                return true;
            }
            return false;
        }

        private bool GetDavonPostthNichtTumorfrei(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_V || caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_L)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only PNT cases can show progression.
        /// </summary>
        private bool GetMitProgression(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_V || caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_L)
            {
                // Empty when the case has no diagnosis date, which makes the result false.
                var listFollowUps = GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(caseOverview);
                bool result = listFollowUps.Any(IsProgressionConditionTrue());
                if (result == true) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Both parts must hold, with exact comparisons. For example, an overall status "K" with
        /// distant metastases "P" is true, while "K" with all three course fields "R" is false.
        /// </summary>
        public static Func<OncoBoxDarmPatientFallFollow_Up, bool> IsProgressionConditionTrue()
        {
            return (fup) =>
                new List<string> { "T", "K", "P", "D", "B", "R", "Y" }.Contains(fup.Gesamtbeurteilung_Tumorstatus) &&
                (fup.Verlauf_Lokaler_Tumorstatus == "P" || fup.Verlauf_Tumorstatus_Lymphknoten == "P" || fup.Verlauf_Tumorstatus_Fernmetastasen == "P");
        }

        /// <summary>
        /// PT categories only. Any follow-up in the window from diagnosis to the end of the
        /// pre-indicator year with a local "R" is enough, not only the latest one.
        /// </summary>
        private bool GetLokalrezidiv(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_ME || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_ME)
            {
                var listFollowUps = GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(caseOverview);
                if (listFollowUps.Any(IsLokalrezidiv()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exact "R" in the local course field. The two methods below test the lymph node and
        /// distant metastasis fields the same way.
        /// </summary>
        public static Func<OncoBoxDarmPatientFallFollow_Up, bool> IsLokalrezidiv()
        {
            return (fup) => fup.Verlauf_Lokaler_Tumorstatus == "R";
        }

        private bool GetLymphknotenrezidiv(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_ME || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_ME)
            {
                var listFollowUps = GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(caseOverview);
                if (listFollowUps.Any(IsLymphknotenrezidiv()))
                {
                    return true;
                }
            }
            return false;
        }

        public static Func<OncoBoxDarmPatientFallFollow_Up, bool> IsLymphknotenrezidiv()
        {
            return (fup) => fup.Verlauf_Tumorstatus_Lymphknoten == "R";
        }

        private bool GetNeueFernmetastasen(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_ME || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_ME)
            {
                var listFollowUps = GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(caseOverview);
                if (listFollowUps.Any(IsNeueFernmetastase()))
                {
                    return true;
                }
            }
            return false;
        }

        public static Func<OncoBoxDarmPatientFallFollow_Up, bool> IsNeueFernmetastase()
        {
            return (fup) => fup.Verlauf_Tumorstatus_Fernmetastasen == "R";
        }

        /// <summary>
        /// Unlike the three recurrence methods, this one covers all six EQ categories, PNT
        /// included.
        /// </summary>
        private bool GetZweittumor(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_OE || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_ME || caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_V || caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_OE ||
                caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_L_ME || caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_L)
            {
                var listFollowUps = GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(caseOverview);
                if (listFollowUps.Any(IsZweittumor()))
                {
                    return true;
                }
            }
            return false;
        }

        public static Func<OncoBoxDarmPatientFallFollow_Up, bool> IsZweittumor()
        {
            return (fup) => fup.Zweittumor == "J";
        }

        /// <summary>
        /// PT_V_ME is counted without looking at any follow-up. PNT_V counts only if a second
        /// tumour is reported between diagnosis and death.
        /// </summary>
        private bool GetVerstorbenMitEreignis(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_ME)
            {
                return true;
            }
            else if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_V)
            {
                // This window ends at the death date, not at the end of the pre-indicator year
                // used by the event columns.
                var listFollowUps = GetAllFollowUpsBetweenDateDiagnosisAndDateOfDeath(caseOverview);
                if (listFollowUps.Any((fup) => fup.Zweittumor == "J"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For PNT_V this is the complement of the method above, except when the window is empty.
        /// With no death date, no diagnosis date or no follow-ups in the window, a PNT_V case is
        /// counted in neither death column. A Zweittumor value made only of spaces does not satisfy
        /// the empty-value test here.
        /// </summary>
        private bool GetVerstorbenOhneEreignis(CaseOverview caseOverview)
        {
            if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PT_V_OE)
            {
                return true;
            }
            else if (caseOverview.CaseEQCategory == DarmCaseEQCategory.PNT_V)
            {
                var listFollowUps = GetAllFollowUpsBetweenDateDiagnosisAndDateOfDeath(caseOverview);
                // Any single follow-up with "N", "U" or an empty value is enough, as long as no
                // follow-up reports a second tumour. A PT_NORMAL case whose follow-ups mix "J" and
                // "N" therefore counts only as died with event.
                if (!listFollowUps.Any(IsZweittumor()) && listFollowUps.Any((fup) => (fup.Zweittumor == "N" ||
                    fup.Zweittumor == "U" ||
                    string.IsNullOrEmpty(fup.Zweittumor))))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a new list each call, so callers can filter it freely.
        /// </summary>
        private static List<OncoBoxDarmPatientFallFollow_Up> GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(CaseOverview caseOverview)
        {
            var preIndicatorYearLastDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);
            // Without a diagnosis date there is no window start, so every event check for the case
            // comes out false.
            if (caseOverview.DateDiagnosis is null) { return new List<OncoBoxDarmPatientFallFollow_Up>(); }

            var dateDiagnosis = caseOverview.DateDiagnosis.Value;
            return FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, dateDiagnosis, preIndicatorYearLastDate, false);
        }

        /// <summary>
        /// Both the patient's death date and the case's diagnosis date are needed. If either is
        /// missing, the list is empty.
        /// </summary>
        private static List<OncoBoxDarmPatientFallFollow_Up> GetAllFollowUpsBetweenDateDiagnosisAndDateOfDeath(CaseOverview caseOverview)
        {
            var dateOfDeath = caseOverview.Patient.DeathDate;
            if (dateOfDeath is null) { return new List<OncoBoxDarmPatientFallFollow_Up>(); }
            if (caseOverview.DateDiagnosis is null) { return new List<OncoBoxDarmPatientFallFollow_Up>(); }

            var dateDiagnosis = caseOverview.DateDiagnosis.Value;
            // Only the date part of the death date is used as the end of the window.
            return FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, dateDiagnosis, dateOfDeath.Value.Date, false);
        }
    }
}
