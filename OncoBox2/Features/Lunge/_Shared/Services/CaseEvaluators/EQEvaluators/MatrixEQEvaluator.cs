/*
 * Builds the matrix record for one lung case and attaches it to caseOverview.MatrixEQ. Evaluate
 * hands off to EvaluateMatrixEQ, which first places the case in a UICC stage group or in the
 * non-primary group using CaseCategory and the XML stage fields. It then decides whether the case
 * belongs to the follow-up population and which reporter supplied the deciding follow-up, and
 * finally sets event and death flags from CaseEQCategory. The latest-follow-up lookups pool the
 * follow-ups of every case of the same patient, and periods are bounded by the pre-indicator year
 * read from MainApp.Instance.DataService or by diagnosis and death dates; several flags are ORs or
 * gated ANDs of earlier ones, so the assignment order in EvaluateMatrixEQ matters.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Lunge;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Gesamtbeurteilung_Tumorstatus;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Fernmetastasen;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Verlauf_Tumorstatus_Lymphknoten;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Vitalstatus;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Zweittumor;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators;

/// <summary>
/// The only member holding a value is Priority. Every result goes into a new CaseMatrixEQ, so
/// evaluating the same case twice replaces the earlier MatrixEQ rather than merging with it.
/// </summary>
public class MatrixEQEvaluator : ICaseEvaluator
{
    /// <summary>
    /// Fixed value required by ICaseEvaluator; nothing inside this class reads it.
    /// </summary>
    public int Priority { get; } = 30;

    /// <summary>
    /// Entry point per case; it only delegates, so all rules live in EvaluateMatrixEQ.
    /// </summary>
    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        EvaluateMatrixEQ(caseOverview, xmlCase);
    }

    private void EvaluateMatrixEQ(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        CaseMatrixEQ caseMatrixEq = new CaseMatrixEQ();
        caseMatrixEq.PatientId = caseOverview.PatientId;
        caseMatrixEq.CaseId = caseOverview.Id;
        // A case without CaseDate gets Year 0 instead of failing.
        caseMatrixEq.Year = caseOverview.CaseDate?.Year ?? 0;
        // The five stage checks test disjoint value lists against the same XML field for a given
        // category, so at most one of them is true. A primary case whose stage is missing or
        // unlisted gets none of them, and so it is not counted as primary below.
        caseMatrixEq.IsUICC_I = GetIsUICC_I(caseOverview, xmlCase);
        caseMatrixEq.IsUICC_II = GetIsUICC_II(caseOverview, xmlCase);
        caseMatrixEq.IsUICC_III = GetIsUICC_III(caseOverview, xmlCase);
        caseMatrixEq.IsUICC_IV = GetIsUICC_IV(caseOverview, xmlCase);
        caseMatrixEq.IsUICC_Other = GetIsUICC_Other(caseOverview, xmlCase);
        caseMatrixEq.IsPrimaerfaelleGesamt = caseMatrixEq.IsUICC_I ||
                                             caseMatrixEq.IsUICC_II ||
                                             caseMatrixEq.IsUICC_III ||
                                             caseMatrixEq.IsUICC_IV ||
                                             caseMatrixEq.IsUICC_Other;
        // R and F never overlap with the categories the stage checks accept, so a case is primary,
        // non-primary or neither.
        caseMatrixEq.IsNichtPrimaerfaelleGesamt = GetNichtPrimaerfaelleGesamt(caseOverview, xmlCase);
        caseMatrixEq.IsGesamt = caseMatrixEq.IsPrimaerfaelleGesamt ||
                                caseMatrixEq.IsNichtPrimaerfaelleGesamt;
        // Every counted case, primary or not, enters the follow-up population. A case that is
        // neither stays out, and then all three reporter flags below are false.
        caseMatrixEq.IsGrundgesamtheitFollowUp = caseMatrixEq.IsGesamt;
        // For a given CaseEQCategory the three reporter flags read the same latest follow-up and
        // test disjoint reporter values: KKR with P, KKR (with A where required), or a listed
        // non-KKR or blank reporter. So at most one of them is true.
        caseMatrixEq.IsFollowUpKlinischesRegisterPassiv = caseMatrixEq.IsGrundgesamtheitFollowUp && GetFollowUpKlinischesRegisterPassiv(caseOverview);
        caseMatrixEq.IsFollowUpKlinischesRegisterAktiv = caseMatrixEq.IsGrundgesamtheitFollowUp && GetFollowUpKlinischesRegisterAktiv(caseOverview);
        caseMatrixEq.IsFollowUpZentrumOderUnbekannt = caseMatrixEq.IsGrundgesamtheitFollowUp && GetFollowUpZentrumOderUnbekannt(caseOverview);
        // Because of that exclusivity, IsKeineRueckmeldung and IsFaelleGesamtMitFollowUp split the
        // follow-up population with no overlap. A case lands here when there is no qualifying
        // follow-up, when the reporter is an unlisted code, when the category is unhandled, or,
        // for PrimaerPt_Lebend_OhneEreignis, when the reporter is KKR with a mark other than P or
        // A.
        caseMatrixEq.IsKeineRueckmeldung =
            caseMatrixEq.IsGrundgesamtheitFollowUp &&
            !caseMatrixEq.IsFollowUpKlinischesRegisterPassiv &&
            !caseMatrixEq.IsFollowUpKlinischesRegisterAktiv &&
            !caseMatrixEq.IsFollowUpZentrumOderUnbekannt;
        caseMatrixEq.IsFaelleGesamtMitFollowUp = caseMatrixEq.IsFollowUpKlinischesRegisterPassiv ||
                                                 caseMatrixEq.IsFollowUpKlinischesRegisterAktiv ||
                                                 caseMatrixEq.IsFollowUpZentrumOderUnbekannt;
        // The flags from here on depend only on CaseEQCategory and follow-ups, not on the
        // population flags above, so a case outside IsGesamt can still have them set.
        caseMatrixEq.IsDavonPostthTumorfrei = GetDavonPostthTumorfrei(caseOverview);
        caseMatrixEq.IsDavonPostthNichtTumorfrei = GetDavonPostthNichtTumorfrei(caseOverview);
        caseMatrixEq.IsMitProgression = GetMitProgression(caseOverview);
        caseMatrixEq.IsLokalrezidiv = GetLokalrezidiv(caseOverview);
        caseMatrixEq.IsLymphknotenrezidiv = GetLymphknotenrezidiv(caseOverview);
        caseMatrixEq.IsNeueFernmetastasen = GetNeueFernmetastasen(caseOverview);
        caseMatrixEq.IsZweittumor = GetZweittumor(caseOverview);
        // Progression is not part of this OR; only the recurrence and second-tumour flags count.
        caseMatrixEq.IsMindestensEinEreignisXAA = caseMatrixEq.IsLokalrezidiv ||
                                                  caseMatrixEq.IsLymphknotenrezidiv ||
                                                  caseMatrixEq.IsNeueFernmetastasen ||
                                                  caseMatrixEq.IsZweittumor;
        caseMatrixEq.IsVerstorbenMitEreignis = GetVerstorbenMitEreignis(caseOverview);
        caseMatrixEq.IsVerstorbenOhneEreignis = GetVerstorbenOhneEreignis(caseOverview);

        caseOverview.MatrixEQ = caseMatrixEq;
    }

    /// <summary>
    /// Stage group I. Categories NO, ONV and ONPatientKeinGewebe are judged by Praeth_Stadium, ONN
    /// by Postop_Stadium, and every other category yields false. List.Contains uses default string
    /// equality, so matching is exact and case-sensitive: "IA2" counts, "ia2" does not, and a null
    /// stage is simply not found.
    /// </summary>
    public static bool GetIsUICC_I(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        bool result = false;

        if (caseOverview.CaseCategory == LungeCaseCategory.NO ||
            caseOverview.CaseCategory == LungeCaseCategory.CategoryONV ||
            caseOverview.CaseCategory == LungeCaseCategory.CategoryONPatientKeinGewebe)
        {
            result = new List<string>
            {
                "IA",
                "IA1",
                "IA2",
                "IA3",
                "IB"
            }.Contains(xmlCase.Diagnose.Praeth_Stadium);
        }
        else if (caseOverview.CaseCategory == LungeCaseCategory.CategoryONN)
        {
            result = new List<string>
            {
                "IA",
                "IA1",
                "IA2",
                "IA3",
                "IB"
            }.Contains(xmlCase.Diagnose.Postop_Stadium);
        }

        return result;
    }

    /// <summary>
    /// Same category-to-field choice as GetIsUICC_I, with the two stage-II values.
    /// </summary>
    public static bool GetIsUICC_II(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        bool result = false;

        if (caseOverview.CaseCategory == LungeCaseCategory.NO ||
            caseOverview.CaseCategory == LungeCaseCategory.CategoryONV ||
            caseOverview.CaseCategory == LungeCaseCategory.CategoryONPatientKeinGewebe)
        {
            result = new List<string>
            {
                "IIA",
                "IIB"
            }.Contains(xmlCase.Diagnose.Praeth_Stadium);
        }
        else if (caseOverview.CaseCategory == LungeCaseCategory.CategoryONN)
        {
            result = new List<string>
            {
                "IIA",
                "IIB"
            }.Contains(xmlCase.Diagnose.Postop_Stadium);
        }

        return result;
    }

    /// <summary>
    /// Same pattern, but here the lists differ by field. IIIA1 and IIIA2 are accepted only from
    /// Postop_Stadium, so an ONN case with Postop_Stadium IIIA1 is stage III, while an NO case with
    /// Praeth_Stadium IIIA1 matches no stage group.
    /// </summary>
    public static bool GetIsUICC_III(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        bool result = false;

        if (caseOverview.CaseCategory == LungeCaseCategory.NO ||
            caseOverview.CaseCategory == LungeCaseCategory.CategoryONV ||
            caseOverview.CaseCategory == LungeCaseCategory.CategoryONPatientKeinGewebe)
        {
            result = new List<string>
            {
                "IIIA",
                "IIIA3",
                "IIIA4",
                "IIIB",
                "IIIC"
            }.Contains(xmlCase.Diagnose.Praeth_Stadium);
        }
        else if (caseOverview.CaseCategory == LungeCaseCategory.CategoryONN)
        {
            result = new List<string>
            {
                "IIIA",
                "IIIA1",
                "IIIA2",
                "IIIA3",
                "IIIA4",
                "IIIB",
                "IIIC"
            }.Contains(xmlCase.Diagnose.Postop_Stadium);
        }

        return result;
    }

    /// <summary>
    /// Stage IV, with the same value list for both fields.
    /// </summary>
    public static bool GetIsUICC_IV(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        bool result = false;

        if (caseOverview.CaseCategory == LungeCaseCategory.NO ||
            caseOverview.CaseCategory == LungeCaseCategory.CategoryONV ||
            caseOverview.CaseCategory == LungeCaseCategory.CategoryONPatientKeinGewebe)
        {
            result = new List<string>
            {
                "IV",
                "IVA",
                "IVB"
            }.Contains(xmlCase.Diagnose.Praeth_Stadium);
        }
        else if (caseOverview.CaseCategory == LungeCaseCategory.CategoryONN)
        {
            result = new List<string>
            {
                "IV",
                "IVA",
                "IVB"
            }.Contains(xmlCase.Diagnose.Postop_Stadium);
        }

        return result;
    }

    /// <summary>
    /// Catches the two stage values that the other groups leave out. Like them, it returns false
    /// for categories outside the four primary ones.
    /// </summary>
    public static bool GetIsUICC_Other(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        bool result = false;

        if (caseOverview.CaseCategory == LungeCaseCategory.NO ||
            caseOverview.CaseCategory == LungeCaseCategory.CategoryONV ||
            caseOverview.CaseCategory == LungeCaseCategory.CategoryONPatientKeinGewebe)
        {
            result = new List<string>
            {
                "Okk",
                "0"
            }.Contains(xmlCase.Diagnose.Praeth_Stadium);
        }
        else if (caseOverview.CaseCategory == LungeCaseCategory.CategoryONN)
        {
            result = new List<string>
            {
                "Okk",
                "0"
            }.Contains(xmlCase.Diagnose.Postop_Stadium);
        }

        return result;
    }

    /// <summary>
    /// Depends on CaseCategory alone; xmlCase is not read.
    /// </summary>
    public static bool GetNichtPrimaerfaelleGesamt(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        return caseOverview.CaseCategory == LungeCaseCategory.R ||
               caseOverview.CaseCategory == LungeCaseCategory.F;
    }

    /// <summary>
    /// Passive clinical-register follow-up exists only for PrimaerPt_Lebend_OhneEreignis. The
    /// latest qualifying follow-up across the patient's cases must come from KKR with the P mark;
    /// any other category, or no qualifying follow-up, gives false.
    /// </summary>
    private bool GetFollowUpKlinischesRegisterPassiv(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_OhneEreignis)
        {
            var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPT_L_OE());

            if (lastFUP == null)
            {
                return false;
            }

            if (IsFollowUpKlinischesRegisterPassivTrue(lastFUP))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Both comparisons are exact and case-sensitive.
    /// </summary>
    public static bool IsFollowUpKlinischesRegisterPassivTrue(OncoBoxLungePatientFallFollow_Up lastFUP)
    {
        return lastFUP.Follow_Up_Melder == "KKR" && lastFUP.Follow_Up_Aktiv_Passiv == "P";
    }

    /// <summary>
    /// Picks the deciding follow-up by CaseEQCategory. For the two death categories and
    /// PrimaerPntLoe_EinwilligungAbbruch it is the latest death follow-up up to the end of the
    /// pre-indicator year; for the three living categories it is the latest follow-up passing that
    /// category's condition. The case counts as active when that follow-up's reporter is KKR, and
    /// only PrimaerPt_Lebend_OhneEreignis also requires the A mark, which keeps it apart from the
    /// passive flag.
    /// </summary>
    private bool GetFollowUpKlinischesRegisterAktiv(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenMitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenOhneEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPntLoe_EinwilligungAbbruch)
        {
            var lastFUP = GetLastFollowUpVerstorbenBeforePreIndicatorYear(caseOverview);

            if (lastFUP == null)
            {
                return false;
            }

            if (lastFUP.Follow_Up_Melder == "KKR")
            {
                return true;
            }
        }
        else if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_OhneEreignis)
        {
            var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPT_L_OE());

            if (lastFUP == null)
            {
                return false;
            }

            if (lastFUP.Follow_Up_Melder == "KKR" && lastFUP.Follow_Up_Aktiv_Passiv == "A")
            {
                return true;
            }
        }
        else if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_MitEreignis)
        {
            var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPT_L_ME());

            if (lastFUP == null)
            {
                return false;
            }

            if (lastFUP.Follow_Up_Melder == "KKR")
            {
                return true;
            }
        }
        else if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPnt_Lebend)
        {
            var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPNT_L());

            if (lastFUP == null)
            {
                return false;
            }

            if (lastFUP.Follow_Up_Melder == "KKR")
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Uses exactly the same category branches and follow-up lookups as
    /// GetFollowUpKlinischesRegisterAktiv, but tests the reporter with
    /// IsMelderConditionTrueForColumnO. That check excludes KKR, so this flag and the active flag
    /// cannot both be true.
    /// </summary>
    private bool GetFollowUpZentrumOderUnbekannt(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenMitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenOhneEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPntLoe_EinwilligungAbbruch)
        {
            var lastFUP = GetLastFollowUpVerstorbenBeforePreIndicatorYear(caseOverview);

            if (lastFUP == null)
            {
                return false;
            }

            if (IsMelderConditionTrueForColumnO(lastFUP))
            {
                return true;
            }
        }
        else if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_OhneEreignis)
        {
            var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPT_L_OE());

            if (lastFUP == null)
            {
                return false;
            }

            if (IsMelderConditionTrueForColumnO(lastFUP))
            {
                return true;
            }
        }
        else if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_MitEreignis)
        {
            var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPT_L_ME());

            if (lastFUP == null)
            {
                return false;
            }

            if (IsMelderConditionTrueForColumnO(lastFUP))
            {
                return true;
            }
        }
        else if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPnt_Lebend)
        {
            var lastFUP = GetLastFollowUp(caseOverview, IsLastFupConditionForPNT_L());

            if (lastFUP == null)
            {
                return false;
            }

            if (IsMelderConditionTrueForColumnO(lastFUP))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True for the five listed reporter codes and for a null, empty or whitespace reporter. The
    /// comparisons are exact and case-sensitive, so any other code, including KKR, gives false.
    /// </summary>
    public static bool IsMelderConditionTrueForColumnO(OncoBoxLungePatientFallFollow_Up lastFUP)
    {
        return lastFUP.Follow_Up_Melder == "ZL" ||
               lastFUP.Follow_Up_Melder == "KNW" ||
               lastFUP.Follow_Up_Melder == "PB" ||
               lastFUP.Follow_Up_Melder == "S" ||
               lastFUP.Follow_Up_Melder == "U" ||
               string.IsNullOrWhiteSpace(lastFUP.Follow_Up_Melder);
    }

    /// <summary>
    /// Collects follow-ups from every case of the patient, not just this one. It keeps those that
    /// pass the category condition and have a date FromXmlDate can parse, and returns the one with
    /// the latest calendar day. Time of day is dropped, so when two follow-ups share the latest day
    /// MaxBy keeps the first one met. No match yields null, which each caller checks.
    /// </summary>
    private static OncoBoxLungePatientFallFollow_Up GetLastFollowUp(CaseOverview caseOverview,
        Func<OncoBoxLungePatientFallFollow_Up, bool> isLastFupConditionTrue)
    {
        return caseOverview.Patient.Cases.SelectMany(c => c.OriginalXmlData.Follow_Up)
            .Where(isLastFupConditionTrue)
            .Where(f => !string.IsNullOrWhiteSpace(f.Untersuchungsdatum_Verlauf) && f.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue)
            .MaxBy(f => f.Untersuchungsdatum_Verlauf.FromXmlDate().Value.Date);
    }

    public static OncoBoxLungePatientFallFollow_Up? GetLastFollowUpVerstorbenBeforePreIndicatorYear(CaseOverview caseOverview)
    {
        // The upper bound is the last second of the pre-indicator year. Because only the date part
        // of each follow-up is compared, every follow-up dated within that year or earlier passes,
        // and one dated the next day does not. There is no lower bound, so death follow-ups from
        // any earlier case of the patient count too.
        var preIndicatorYearLastDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        // The date filter runs first, which is why the next Where can use the null-forgiving
        // Value.
        return caseOverview.Patient.Cases.SelectMany(c => c.OriginalXmlData.Follow_Up)
            .Where(f => !string.IsNullOrWhiteSpace(f.Untersuchungsdatum_Verlauf) && f.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue)
            .Where(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate()!.Value.Date <= preIndicatorYearLastDate && IsFupVerstorben(fup))
            .MaxBy(f => f.Untersuchungsdatum_Verlauf.FromXmlDate().Value.Date);
    }

    /// <summary>
    /// Delegate form of the private overload, for passing to LINQ methods.
    /// </summary>
    public static Func<OncoBoxLungePatientFallFollow_Up, bool> IsFupVerstorben()
    {
        return fup => IsFupVerstorben(fup);
    }

    /// <summary>
    /// A follow-up counts as a death record only when it has a non-blank date and Vitalstatus is
    /// exactly "T".
    /// </summary>
    private static bool IsFupVerstorben(OncoBoxLungePatientFallFollow_Up fup)
    {
        return !string.IsNullOrWhiteSpace(fup.Untersuchungsdatum_Verlauf) &&
               fup.Vitalstatus == "T";
    }

    /// <summary>
    /// Condition for PrimaerPt_Lebend_OhneEreignis: a non-blank date, and all six status fields
    /// holding a value from their value lists, compared ignoring case. It does not look at which
    /// values those are, so the latest fully documented follow-up wins regardless of its tumour
    /// status.
    /// </summary>
    public static Func<OncoBoxLungePatientFallFollow_Up, bool> IsLastFupConditionForPT_L_OE()
    {
        return fup => !string.IsNullOrWhiteSpace(fup.Untersuchungsdatum_Verlauf) &&
                      Vitalstatus_values.All.Contains(fup.Vitalstatus, StringComparer.OrdinalIgnoreCase) &&
                      Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
                      Tumorstatus_values.All.Contains(fup.Verlauf_Lokaler_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
                      Verlauf_Tumorstatus_Lymphknoten_values.All.Contains(fup.Verlauf_Tumorstatus_Lymphknoten, StringComparer.OrdinalIgnoreCase) &&
                      Verlauf_Tumorstatus_Fernmetastasen_values.All.Contains(fup.Verlauf_Tumorstatus_Fernmetastasen,
                          StringComparer.OrdinalIgnoreCase) &&
                      Zweittumor_values.All.Contains(fup.Zweittumor, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Condition for PrimaerPt_Lebend_MitEreignis. Date, Vitalstatus and overall assessment must be
    /// valid as above, and at least one event must be recorded: an R in the local, lymph node or
    /// distant-metastasis status, or J for a second tumour. The event checks use ==, so unlike the
    /// list checks they are case-sensitive, and a lowercase r does not count.
    /// </summary>
    public static Func<OncoBoxLungePatientFallFollow_Up, bool> IsLastFupConditionForPT_L_ME()
    {
        return fup => !string.IsNullOrWhiteSpace(fup.Untersuchungsdatum_Verlauf) &&
                      Vitalstatus_values.All.Contains(fup.Vitalstatus, StringComparer.OrdinalIgnoreCase) &&
                      Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
                      (fup.Verlauf_Lokaler_Tumorstatus == "R" ||
                       fup.Verlauf_Tumorstatus_Lymphknoten == "R" ||
                       fup.Verlauf_Tumorstatus_Fernmetastasen == "R" ||
                       fup.Zweittumor == "J");
    }

    /// <summary>
    /// Condition for PrimaerPnt_Lebend. Its test is identical to IsLastFupConditionForPT_L_OE, so a
    /// change to one does not reach the other.
    /// </summary>
    public static Func<OncoBoxLungePatientFallFollow_Up, bool> IsLastFupConditionForPNT_L()
    {
        return fup => !string.IsNullOrWhiteSpace(fup.Untersuchungsdatum_Verlauf) &&
                      Vitalstatus_values.All.Contains(fup.Vitalstatus, StringComparer.OrdinalIgnoreCase) &&
                      Gesamtbeurteilung_Tumorstatus_values.All.Contains(fup.Gesamtbeurteilung_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
                      Tumorstatus_values.All.Contains(fup.Verlauf_Lokaler_Tumorstatus, StringComparer.OrdinalIgnoreCase) &&
                      Verlauf_Tumorstatus_Lymphknoten_values.All.Contains(fup.Verlauf_Tumorstatus_Lymphknoten, StringComparer.OrdinalIgnoreCase) &&
                      Verlauf_Tumorstatus_Fernmetastasen_values.All.Contains(fup.Verlauf_Tumorstatus_Fernmetastasen,
                          StringComparer.OrdinalIgnoreCase) &&
                      Zweittumor_values.All.Contains(fup.Zweittumor, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// True for the same four categories the local, lymph node and metastasis recurrence flags
    /// accept. GetDavonPostthNichtTumorfrei covers the other two categories, so no case sets both,
    /// and a case outside all six sets neither.
    /// </summary>
    private bool GetDavonPostthTumorfrei(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenMitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenOhneEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_MitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_OhneEreignis)
        {
            return true;
        }

        return false;
    }

    private bool GetDavonPostthNichtTumorfrei(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPntLoe_EinwilligungAbbruch ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPnt_Lebend)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Progression is only looked for in the two non-tumour-free categories. A follow-up counts
    /// when its overall assessment is one of the listed codes and at least one of the three status
    /// fields is exactly P. For example, assessment K with local status P counts, while assessment
    /// K with only a lymph node status of R does not.
    /// </summary>
    private bool GetMitProgression(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPntLoe_EinwilligungAbbruch ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPnt_Lebend)
        {
            var fups = GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(caseOverview);

            if (fups.Any(IsProgressionConditionTrue()))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The list is built inside the lambda, so it is recreated for every follow-up tested.
    /// </summary>
    public static Func<OncoBoxLungePatientFallFollow_Up, bool> IsProgressionConditionTrue()
    {
        return fup => new List<string>
                      {
                          "T",
                          "K",
                          "P",
                          "D",
                          "B",
                          "R",
                          "Y"
                      }.Contains(fup.Gesamtbeurteilung_Tumorstatus) &&
                      (fup.Verlauf_Lokaler_Tumorstatus == "P" ||
                       fup.Verlauf_Tumorstatus_Lymphknoten == "P" ||
                       fup.Verlauf_Tumorstatus_Fernmetastasen == "P");
    }

    /// <summary>
    /// Only the four tumour-free categories are checked. Any follow-up from diagnosis to the end of
    /// the pre-indicator year with local status exactly R sets the flag. A case without a diagnosis
    /// date gets an empty list and so false.
    /// </summary>
    private bool GetLokalrezidiv(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenMitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenOhneEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_MitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_OhneEreignis)
        {
            var fups = GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(caseOverview);

            if (fups.Any(IsLokalrezidiv()))
            {
                return true;
            }
        }

        return false;
    }

    public static Func<OncoBoxLungePatientFallFollow_Up, bool> IsLokalrezidiv()
    {
        return fup => fup.Verlauf_Lokaler_Tumorstatus == "R";
    }

    /// <summary>
    /// Same categories and period as GetLokalrezidiv, testing the lymph node status for R.
    /// </summary>
    private bool GetLymphknotenrezidiv(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenMitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenOhneEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_MitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_OhneEreignis)
        {
            var fups = GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(caseOverview);

            if (fups.Any(IsLymphknotenrezidiv()))
            {
                return true;
            }
        }

        return false;
    }

    public static Func<OncoBoxLungePatientFallFollow_Up, bool> IsLymphknotenrezidiv()
    {
        return fup => fup.Verlauf_Tumorstatus_Lymphknoten == "R";
    }

    /// <summary>
    /// Same categories and period as GetLokalrezidiv, testing the distant-metastasis status for R.
    /// </summary>
    private bool GetNeueFernmetastasen(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenMitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenOhneEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_MitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_OhneEreignis)
        {
            var fups = GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(caseOverview);

            if (fups.Any(IsNeueFernmetastase()))
            {
                return true;
            }
        }

        return false;
    }

    public static Func<OncoBoxLungePatientFallFollow_Up, bool> IsNeueFernmetastase()
    {
        return fup => fup.Verlauf_Tumorstatus_Fernmetastasen == "R";
    }

    /// <summary>
    /// A second tumour is looked for in all six categories that GetDavonPostthTumorfrei and
    /// GetDavonPostthNichtTumorfrei share between them, over the same
    /// diagnosis-to-pre-indicator-year period.
    /// </summary>
    private bool GetZweittumor(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenMitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenOhneEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPntLoe_EinwilligungAbbruch ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_MitEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPt_Lebend_OhneEreignis ||
            caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPnt_Lebend)
        {
            var fups = GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(caseOverview);

            if (fups.Any(IsZweittumor()))
            {
                return true;
            }
        }

        return false;
    }

    public static Func<OncoBoxLungePatientFallFollow_Up, bool> IsZweittumor()
    {
        return fup => fup.Zweittumor == "J";
    }

    /// <summary>
    /// For PrimaerPntLoe_EinwilligungAbbruch the death flags come from follow-ups between diagnosis
    /// and death. A second tumour makes the case "with event". Otherwise any follow-up with "N",
    /// "U" or an empty value makes it "without event", so one case never sets both flags.
    /// </summary>
    private bool GetVerstorbenMitEreignis(CaseOverview caseOverview)
    {
        // PtVerstorbenMitEreignis is accepted without looking at any follow-up.
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenMitEreignis)
        {
            return true;
        }

        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPntLoe_EinwilligungAbbruch)
        {
            // For example, follow-ups with Zweittumor N and J give true here and false in
            // GetVerstorbenOhneEreignis. An empty period, which also results from a missing death
            // date or diagnosis date, gives false in both.
            var fups = GetAllFollowUpsBetweenDateDiagnosisAndDateOfDeath(caseOverview);

            if (fups.Any(fup => fup.Zweittumor == "J"))
            {
                return true;
            }
        }

        return false;
    }

    private bool GetVerstorbenOhneEreignis(CaseOverview caseOverview)
    {
        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PtVerstorbenOhneEreignis)
        {
            return true;
        }

        if (caseOverview.CaseEQCategory == LungeCaseEQCategory.PrimaerPntLoe_EinwilligungAbbruch)
        {
            var fups = GetAllFollowUpsBetweenDateDiagnosisAndDateOfDeath(caseOverview);

            // A follow-up with any other Zweittumor value neither blocks nor qualifies, so if
            // every follow-up in the period has such a value, neither death flag is set. The
            // emptiness check is IsNullOrEmpty, so a whitespace-only value does not qualify.
            if (!fups.Any(IsZweittumor()) && fups.Any(fup => fup.Zweittumor == "N" ||
                                fup.Zweittumor == "U" ||
                                string.IsNullOrEmpty(fup.Zweittumor)))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Both bounds come from shared state: the case's diagnosis date, and the pre-indicator year
    /// read from MainApp.Instance.DataService at each call. Without a diagnosis date it returns an
    /// empty list instead of calling the helper, so every Any check on it is false.
    /// </summary>
    private static List<OncoBoxLungePatientFallFollow_Up>
        GetAllFollowUpsBetweenDateDiagnosisAndPreIndicatorYear(CaseOverview caseOverview)
    {
        var preIndicatorYearLastDate = new DateTime(MainApp.Instance.DataService.PreIndicatorYear, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        if (!caseOverview.DateDiagnosis.HasValue)
        {
            return new List<OncoBoxLungePatientFallFollow_Up>();
        }

        var dateStart = caseOverview.DateDiagnosis.Value;

        return FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, dateStart, preIndicatorYearLastDate, false);
    }

    /// <summary>
    /// Returns an empty list unless the patient has a death date and the case has a diagnosis date.
    /// The end bound is the patient's death date with its time of day removed.
    /// </summary>
    private static List<OncoBoxLungePatientFallFollow_Up> GetAllFollowUpsBetweenDateDiagnosisAndDateOfDeath(
        CaseOverview caseOverview)
    {
        if (!caseOverview.Patient.DeathDate.HasValue)
        {
            return new List<OncoBoxLungePatientFallFollow_Up>();
        }

        if (!caseOverview.DateDiagnosis.HasValue)
        {
            return new List<OncoBoxLungePatientFallFollow_Up>();
        }

        var dateStart = caseOverview.DateDiagnosis.Value;

        return FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview,
            dateStart,
            caseOverview.Patient.DeathDate.Value.Date,
            false);
    }
}
