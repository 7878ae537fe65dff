/*
 * Builds one CaseMatrixEQClinical row per EQCorridor (Nach1Jahr, Nach3Jahren, Nach5Jahren,
 * Nach10Jahren) for a case and adds each row to caseOverview.MatrixEQClinical. Most flags in a row
 * come from the clinical category already stored on the case for that corridor, looked up by
 * corridor.Years. The category decides which rule applies, and the patient's follow-ups, filtered
 * by date relative to the diagnosis date, decide the result. Category sets come from small switch
 * helpers that return an empty list for the 10-year horizon, so every category-driven flag is
 * false there. The UICC getters and follow-up selectors come from MatrixEQEvaluator through using
 * static. The category properties and DateDiagnosis are only read here, so they must be filled
 * before Evaluate runs.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators.CategoryEQEvaluators;
using OncoBox2.Xml.Darm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators;

using static MatrixEQEvaluator;

    /// <summary>
    /// Has no fields; each method reads only its arguments and the case's Patient graph, so one
    /// instance can evaluate any number of cases.
    /// </summary>
    public class MatrixEQClinicalEvaluator : ICaseEvaluator
    {
        #region ICaseEvaluator

        /// <summary>
        /// Fixed value exposed through ICaseEvaluator; nothing inside this class reads it.
        /// </summary>
        public int Priority => 30;

        // fill the full matrix for all categories 
        public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            // Each call adds four rows, one per corridor, and nothing here clears rows added by an
            // earlier call.
            this.EvaluateMatrixEQClinical(caseOverview, xmlCase);
        }

        private void EvaluateMatrixEQClinical(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            // The order of this list fixes the order in which the rows are added: the 1-, 3-, 5-
            // and then the 10-year corridor.
            var corridors = new List<EQCorridor>
                {
                    EQCorridor.Nach1Jahr
                    ,EQCorridor.Nach3Jahren
                    ,EQCorridor.Nach5Jahren
                    ,EQCorridor.Nach10Jahren
                };

            foreach (EQCorridor corridor in corridors)
            {
                // Identity fields are set for every corridor, including the 10-year one; Year
                // falls back to 0 when CaseDateUtil.GetCaseDate yields no date.
                var caseData = new CaseMatrixEQClinical
                {
                    EQCorridor = corridor,
                    PatientId = caseOverview.PatientId,
                    CaseId = caseOverview.Id,
                    Year = CaseDateUtil.GetCaseDate(caseOverview)?.Year ?? 0
                };

                // For the 10-year row no flag is assigned at all, not even the stage and total
                // flags that don't depend on the corridor; only the identity fields above are
                // filled.
                if (corridor != EQCorridor.Nach10Jahren)
                {
                    // evaulate all common values for the matrix
                    caseData.IsUICC_I = GetIsUICC_I(caseOverview, xmlCase);
                    caseData.IsUICC_II = GetIsUICC_II(caseOverview, xmlCase);
                    caseData.IsUICC_III = GetIsUICC_III(caseOverview, xmlCase);
                    caseData.IsUICC_IV = GetIsUICC_IV(caseOverview, xmlCase);
                    caseData.IsUICC_Other = GetIsUICC_Other(caseOverview, xmlCase);

                    // A case counts as primary as soon as any of the five stage flags is set; for
                    // example, IsUICC_III alone makes this true.
                    caseData.IsPrimaerfaelleGesamt = caseData.IsUICC_I || caseData.IsUICC_II || caseData.IsUICC_III || caseData.IsUICC_IV || caseData.IsUICC_Other;
                    caseData.IsNichtPrimaerfaelleGesamt = GetNichtPrimaerfaelleGesamt(caseOverview, xmlCase);
                    // IsGesamt joins primary and non-primary cases, and the next line copies it
                    // into the follow-up population.
                    caseData.IsGesamt = caseData.IsPrimaerfaelleGesamt || caseData.IsNichtPrimaerfaelleGesamt;
                    caseData.IsGrundgesamtheitFollowUp = caseData.IsGesamt; // das ist zwar die selbe abfrage, steht aber so in der Doku
                    // The three reporting-source flags are computed independently from the last
                    // qualifying follow-up. IsKeineRueckmeldung and IsFaelleGesamtMitFollowUp are
                    // derived from them below, so these three assignments must come first.
                    caseData.IsFollowUpKlinischesRegisterPassiv = GetFollowUpKlinischesRegisterPassiv(caseOverview, corridor);
                    caseData.IsFollowUpKlinischesRegisterAktiv = GetFollowUpKlinischesRegisterAktiv(caseOverview, corridor);
                    caseData.IsFollowUpZentrumOderUnbekannt = GetFollowUpZentrumOderUnbekannt(caseOverview, corridor);
                    // No feedback means the case is in the follow-up population but none of the
                    // three source flags is set. With Grundgesamtheit true and Passiv, Aktiv and
                    // Zentrum all false, the result is true; any single source flag being true
                    // makes it false.
                    caseData.IsKeineRueckmeldung = caseData.IsGrundgesamtheitFollowUp && !caseData.IsFollowUpKlinischesRegisterPassiv && !caseData.IsFollowUpKlinischesRegisterAktiv && !caseData.IsFollowUpZentrumOderUnbekannt;
                    // Unlike IsKeineRueckmeldung, this does not test IsGrundgesamtheitFollowUp; it
                    // becomes true as soon as one source flag is set.
                    caseData.IsFaelleGesamtMitFollowUp = caseData.IsFollowUpKlinischesRegisterPassiv || caseData.IsFollowUpKlinischesRegisterAktiv || caseData.IsFollowUpZentrumOderUnbekannt;
                    // These two flags only test the corridor category. PT categories count as
                    // tumor-free and PNT categories as not tumor-free; Unknown counts as neither.
                    caseData.IsDavonPostthTumorfrei = GetDavonPostthTumorfrei(caseOverview, corridor);
                    caseData.IsDavonPostthNichtTumorfrei = GetDavonPostthNichtTumorfrei(caseOverview, corridor);
                    // Event flags scan every follow-up between diagnosis and corridor end, not
                    // only the latest. Progression is limited to PNT categories, the three
                    // recurrence types to PT categories, and second tumor applies to both.
                    caseData.IsMitProgression = GetMitProgression(caseOverview, corridor);
                    caseData.IsLokalrezidiv = GetLokalrezidiv(caseOverview, corridor);
                    caseData.IsLymphknotenrezidiv = GetLymphknotenrezidiv(caseOverview, corridor);
                    caseData.IsNeueFernmetastasen = GetNeueFernmetastasen(caseOverview, corridor);
                    caseData.IsZweittumor = GetZweittumor(caseOverview, corridor);
                    // Combines only the four event flags set just above; progression is not part
                    // of it.
                    caseData.IsMindestensEinEreignisXAA = caseData.IsLokalrezidiv || caseData.IsLymphknotenrezidiv || caseData.IsNeueFernmetastasen || caseData.IsZweittumor;
                    // The death flags depend on the PT_V_ME, PT_V_OE and PNT_V categories. For
                    // PNT_V they also depend on the follow-ups up to the patient's death date
                    // rather than the corridor end.
                    caseData.IsVerstorbenMitEreignis = GetVerstorbenMitEreignis(caseOverview, corridor);
                    caseData.IsVerstorbenOhneEreignis = GetVerstorbenOhneEreignis(caseOverview, corridor);
                }

                // The row is added whether or not any flag is set, so each call contributes four
                // rows for the case.
                caseOverview.MatrixEQClinical.Add(caseData);
            }
        }

        /// <summary>
        /// Passive registry follow-up can only become true for the corridor's PT_L_OE category. For
        /// any other category, including Unknown, the method returns false without reading
        /// follow-ups.
        /// </summary>
        private bool GetFollowUpKlinischesRegisterPassiv(CaseOverview caseOverview, EQCorridor corridor)
        {
            var matchedFollowUpCategories = GetCategoriesPT_L_OE(corridor);
            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (matchedFollowUpCategories.Contains(caseCategory))
            {
                // IsLastFupConditionForPT_L_OE picks the candidate follow-ups; the latest
                // candidate up to the corridor end is then judged by
                // IsFollowUpKlinischesRegisterPassivTrue.
                var lastFollowUp = GetLastFollowUpInCorridor(caseOverview, IsLastFupConditionForPT_L_OE(), corridor);
                if (lastFollowUp == null)
                    return false;
                else
                {
                    if (IsFollowUpKlinischesRegisterPassivTrue(lastFollowUp))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps corridor.Years to the category stored for that horizon: 1 gives
        /// CaseEQClinicalCategoryAfter1Year, 3 gives After3Years and 5 gives After5Years. Unknown
        /// is in none of the category lists, so every flag built on it is false.
        /// </summary>
        private static DarmCaseEQClinicalCategory GetEqClinicalCategoryBasedOnCorridor(CaseOverview caseOverview, EQCorridor corridor)
        {
            DarmCaseEQClinicalCategory caseCategory;

            switch (corridor.Years)
            {
                case 1:
                    caseCategory = caseOverview.CaseEQClinicalCategoryAfter1Year;
                    break;
                case 3:
                    caseCategory = caseOverview.CaseEQClinicalCategoryAfter3Years;
                    break;
                case 5:
                    caseCategory = caseOverview.CaseEQClinicalCategoryAfter5Years;
                    break;
                // default and case 10 share one section, so any unexpected Years value behaves
                // like the 10-year corridor and yields Unknown.
                default:
                case 10:
                    caseCategory = DarmCaseEQClinicalCategory.Unknown;
                    break;
            }

            return caseCategory;
        }

        /// <summary>
        /// The branches are tried in order, and the first category set containing the case category
        /// decides. The sets share no category: the first holds the three _V categories, and each
        /// of the others holds one _L category.
        /// </summary>
        private bool GetFollowUpKlinischesRegisterAktiv(CaseOverview caseOverview, EQCorridor corridor)
        {
            var OptionsOEVPTOEVPTMEVPTMV = GetCategoriesPT_V_OE_ME_V(corridor);
            var OptionsPT_L_OE = GetCategoriesPT_L_OE(corridor);
            var OptionsPT_L_ME = GetCategoriesPT_L_ME(corridor);
            var OptionsPNT_L = GetCategoriesPNT_L(corridor);

            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            // For the _V categories, the candidates come from IsFupVerstorben, and a KKR reporter
            // on the chosen follow-up is enough.
            if (OptionsOEVPTOEVPTMEVPTMV.Contains(caseCategory))
            {
                var lastFollowUp = GetLastFollowUpInCorridor(caseOverview, IsFupVerstorben(), corridor);
                if (lastFollowUp == null) // nur bei fehlendem oder früherem Fup
                    return false;
                else
                {
                    // String == is ordinal and case-sensitive, so "kkr" or a null Follow_Up_Melder
                    // gives false.
                    if (lastFollowUp.Follow_Up_Melder == "KKR")
                        return true;
                }
            }

            else if (OptionsPT_L_OE.Contains(caseCategory))
            {
                var lastFollowUp = GetLastFollowUpInCorridor(caseOverview, IsLastFupConditionForPT_L_OE(), corridor);
                if (lastFollowUp == null) // nur bei fehlendem oder früherem Fup
                    return false;
                else
                {
                    // Only the PT_L_OE branch also requires Follow_Up_Aktiv_Passiv "A"; a KKR
                    // follow-up with any other value gives false here.
                    if (lastFollowUp.Follow_Up_Melder == "KKR" && lastFollowUp.Follow_Up_Aktiv_Passiv == "A")
                        return true;
                }
            }
            else if (OptionsPT_L_ME.Contains(caseCategory))
            {
                var lastFollowUp = GetLastFollowUpInCorridor(caseOverview, IsLastFupConditionForPT_L_ME(), corridor);
                if (lastFollowUp == null) // nur bei fehlendem oder früherem Fup
                    return false;
                else
                {
                    if (lastFollowUp.Follow_Up_Melder == "KKR")
                        return true;
                }
            }
            else if (OptionsPNT_L.Contains(caseCategory))
            {
                var lastFollowUp = GetLastFollowUpInCorridor(caseOverview, IsLastFupConditionForPNT_L(), corridor);
                if (lastFollowUp == null) // nur bei fehlendem oder früherem Fup
                    return false;
                else
                {
                    if (lastFollowUp.Follow_Up_Melder == "KKR")
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Each call builds a new list for the corridor's horizon. For 10 or any other Years value,
        /// the list is empty, so Contains is false for every category.
        /// </summary>
        private static List<DarmCaseEQClinicalCategory> GetCategoriesPNT_L(EQCorridor corridor)
        {
            switch (corridor.Years)
            {
                case 1:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PNT_L_1
                    };

                case 3:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PNT_L_3
                    };

                case 5:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PNT_L_5
                    };

                default:
                case 10:
                    return new List<DarmCaseEQClinicalCategory>();
            }
        }

        /// <summary>
        /// Same shape as GetCategoriesPNT_L, for PT_L_ME; the active and centre follow-up methods
        /// each use it for their third branch.
        /// </summary>
        private static List<DarmCaseEQClinicalCategory> GetCategoriesPT_L_ME(EQCorridor corridor)
        {
            switch (corridor.Years)
            {
                case 1:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_L_ME_1
                    };

                case 3:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_L_ME_3
                    };

                case 5:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_L_ME_5
                    };

                default:
                case 10:
                    return new List<DarmCaseEQClinicalCategory>();
            }
        }

        /// <summary>
        /// PT_V_ME is checked on its own only by GetVerstorbenMitEreignis, where membership alone
        /// sets the flag.
        /// </summary>
        private static List<DarmCaseEQClinicalCategory> GetCategoriesPT_V_ME(EQCorridor corridor)
        {
            switch (corridor.Years)
            {
                case 1:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_ME_1
                    };

                case 3:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_ME_3
                    };

                case 5:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_ME_5
                    };

                default:
                case 10:
                    return new List<DarmCaseEQClinicalCategory>();
            }
        }

        /// <summary>
        /// PNT_V is used by both death flags, which then look at the follow-ups between diagnosis
        /// and death.
        /// </summary>
        private static List<DarmCaseEQClinicalCategory> GetCategoriesPNT_V(EQCorridor corridor)
        {
            switch (corridor.Years)
            {
                case 1:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PNT_V_1
                    };

                case 3:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PNT_V_3
                    };

                case 5:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PNT_V_5
                    };

                default:
                case 10:
                    return new List<DarmCaseEQClinicalCategory>();
            }
        }

        /// <summary>
        /// PT_V_OE alone sets IsVerstorbenOhneEreignis, without any follow-up lookup.
        /// </summary>
        private static List<DarmCaseEQClinicalCategory> GetCategoriesPT_V_OE(EQCorridor corridor)
        {
            switch (corridor.Years)
            {
                case 1:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_1
                    };
                case 3:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_3
                    };
                case 5:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_5
                    };
                default:
                case 10:
                    return new List<DarmCaseEQClinicalCategory>();
            }
        }

        /// <summary>
        /// PT_L_OE is the only category for which the passive registry flag can become true; the
        /// active and centre methods use it for their second branch.
        /// </summary>
        private static List<DarmCaseEQClinicalCategory> GetCategoriesPT_L_OE(EQCorridor corridor)
        {
            switch (corridor.Years)
            {
                case 1:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_L_OE_1
                    };

                case 3:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_L_OE_3
                    };

                case 5:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_L_OE_5
                    };

                default:
                case 10:
                    return new List<DarmCaseEQClinicalCategory>();
            }
        }

        /// <summary>
        /// Groups the three _V categories of one horizon; the active and centre methods treat them
        /// alike with the IsFupVerstorben selector.
        /// </summary>
        private static List<DarmCaseEQClinicalCategory> GetCategoriesPT_V_OE_ME_V(EQCorridor corridor)
        {
            switch (corridor.Years)
            {
                case 1:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_1
                        ,DarmCaseEQClinicalCategory.PT_V_ME_1
                        ,DarmCaseEQClinicalCategory.PNT_V_1
                    };

                case 3:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_3
                        ,DarmCaseEQClinicalCategory.PT_V_ME_3
                        ,DarmCaseEQClinicalCategory.PNT_V_3
                    };

                case 5:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_5
                        ,DarmCaseEQClinicalCategory.PT_V_ME_5
                        ,DarmCaseEQClinicalCategory.PNT_V_5
                    };

                default:
                case 10:
                    return new List<DarmCaseEQClinicalCategory>();
            }
        }

        /// <summary>
        /// The four PT categories, both _V and _L, without PNT; used for the tumor-free flag and
        /// the three recurrence flags.
        /// </summary>
        private static List<DarmCaseEQClinicalCategory> GetCategoriesPT_V_OE_ME_PT_L_OE_ME(EQCorridor corridor)
        {
            switch (corridor.Years)
            {
                case 1:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_1
                        ,DarmCaseEQClinicalCategory.PT_V_ME_1
                        ,DarmCaseEQClinicalCategory.PT_L_OE_1
                        ,DarmCaseEQClinicalCategory.PT_L_ME_1
                    };

                case 3:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_3
                        ,DarmCaseEQClinicalCategory.PT_V_ME_3
                        ,DarmCaseEQClinicalCategory.PT_L_OE_3
                        ,DarmCaseEQClinicalCategory.PT_L_ME_3
                    };

                case 5:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_5
                        ,DarmCaseEQClinicalCategory.PT_V_ME_5
                        ,DarmCaseEQClinicalCategory.PT_L_OE_5
                        ,DarmCaseEQClinicalCategory.PT_L_ME_5
                    };

                default:
                case 10:
                    return new List<DarmCaseEQClinicalCategory>();
            }
        }

        /// <summary>
        /// All six categories of a horizon; only the second-tumor flag uses this set.
        /// </summary>
        private static List<DarmCaseEQClinicalCategory> GetCategoriesPT_V_OE_ME_V_PT_L_OE_ME_L(EQCorridor corridor)
        {
            switch (corridor.Years)
            {
                case 1:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_1
                        ,DarmCaseEQClinicalCategory.PT_V_ME_1
                        ,DarmCaseEQClinicalCategory.PNT_V_1
                        ,DarmCaseEQClinicalCategory.PT_L_OE_1
                        ,DarmCaseEQClinicalCategory.PT_L_ME_1
                        ,DarmCaseEQClinicalCategory.PNT_L_1
                    };

                case 3:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_3
                        ,DarmCaseEQClinicalCategory.PT_V_ME_3
                        ,DarmCaseEQClinicalCategory.PNT_V_3
                        ,DarmCaseEQClinicalCategory.PT_L_OE_3
                        ,DarmCaseEQClinicalCategory.PT_L_ME_3
                        ,DarmCaseEQClinicalCategory.PNT_L_3
                    };

                case 5:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PT_V_OE_5
                        ,DarmCaseEQClinicalCategory.PT_V_ME_5
                        ,DarmCaseEQClinicalCategory.PNT_V_5
                        ,DarmCaseEQClinicalCategory.PT_L_OE_5
                        ,DarmCaseEQClinicalCategory.PT_L_ME_5
                        ,DarmCaseEQClinicalCategory.PNT_L_5
                    };

                default:
                case 10:
                    return new List<DarmCaseEQClinicalCategory>();
            }
        }

        /// <summary>
        /// The two PNT categories of a horizon; used for the not-tumor-free and progression flags.
        /// </summary>
        private static List<DarmCaseEQClinicalCategory> GetCategoriesPNT_V_PNT_L(EQCorridor corridor)
        {
            switch (corridor.Years)
            {
                case 1:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PNT_V_1
                        ,DarmCaseEQClinicalCategory.PNT_L_1
                    };

                case 3:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PNT_V_3
                        ,DarmCaseEQClinicalCategory.PNT_L_3
                    };

                case 5:
                    return new List<DarmCaseEQClinicalCategory>
                    {
                        DarmCaseEQClinicalCategory.PNT_V_5
                        ,DarmCaseEQClinicalCategory.PNT_L_5
                    };

                default:
                case 10:
                    return new List<DarmCaseEQClinicalCategory>();
            }
        }

        /// <summary>
        /// Mirrors GetFollowUpKlinischesRegisterAktiv branch for branch, with the same category
        /// sets and selectors, but judges the chosen follow-up with IsMelderConditionTrueForColumnO
        /// instead of the KKR tests.
        /// </summary>
        private bool GetFollowUpZentrumOderUnbekannt(CaseOverview caseOverview, EQCorridor corridor)
        {
            var OptionsOEVPTOEVPTMEVPTMV = GetCategoriesPT_V_OE_ME_V(corridor);
            var OptionsPT_L_OE = GetCategoriesPT_L_OE(corridor);
            var OptionsPT_L_ME = GetCategoriesPT_L_ME(corridor);
            var OptionsPNT_L = GetCategoriesPNT_L(corridor);

            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (OptionsOEVPTOEVPTMEVPTMV.Contains(caseCategory))
            {
                var lastFollowUp = GetLastFollowUpInCorridor(caseOverview, IsFupVerstorben(), corridor);
                if (lastFollowUp == null) // nur bei fehlendem oder früherem Fup
                    return false;
                else
                {
                    if (IsMelderConditionTrueForColumnO(lastFollowUp))
                        return true;
                }
            }
            else if (OptionsPT_L_OE.Contains(caseCategory))
            {
                var lastFollowUp = GetLastFollowUpInCorridor(caseOverview, IsLastFupConditionForPT_L_OE(), corridor);
                if (lastFollowUp == null) // nur bei fehlendem oder früherem Fup
                    return false;
                else
                {
                    if (IsMelderConditionTrueForColumnO(lastFollowUp))
                        return true;
                }
            }
            else if (OptionsPT_L_ME.Contains(caseCategory))
            {
                var lastFollowUp = GetLastFollowUpInCorridor(caseOverview, IsLastFupConditionForPT_L_ME(), corridor);
                if (lastFollowUp == null) // nur bei fehlendem oder früherem Fup
                    return false;
                else
                {
                    if (IsMelderConditionTrueForColumnO(lastFollowUp))
                        return true;
                }
            }
            else if (OptionsPNT_L.Contains(caseCategory))
            {
                var lastFollowUp = GetLastFollowUpInCorridor(caseOverview, IsLastFupConditionForPNT_L(), corridor);
                if (lastFollowUp == null) // nur bei fehlendem oder früherem Fup
                    return false;
                else
                {
                    if (IsMelderConditionTrueForColumnO(lastFollowUp))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null when the case has no diagnosis date or no follow-up passes every filter;
        /// each caller treats null as false.
        /// </summary>
        private static OncoBoxDarmPatientFallFollow_Up GetLastFollowUpInCorridor(
            CaseOverview caseOverview,
            Func<OncoBoxDarmPatientFallFollow_Up, bool> isLastFupConditionTrue,
            EQCorridor corridor
            )
        {
            if (!caseOverview.DateDiagnosis.HasValue)
                return null;

            // Follow-ups with a blank or unparseable Untersuchungsdatum_Verlauf are removed by the
            // second Where, so the later .Value calls on FromXmlDate cannot throw.
            DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;
            // The cutoff is diagnosis plus Years plus Days; for example, Years 3 and Days 30 give
            // diagnosis day + 3 years + 30 days. AddYears runs first, so a 29 February diagnosis
            // lands on 28 February before the days are added. Follow-up dates are compared by
            // their Date part, while the cutoff keeps any time of day carried by DateDiagnosis.
            DateTime compareDatePlusDays = dateDiagnosis.AddYears(corridor.Years).AddDays(corridor.Days);

            // Follow-ups are pooled across every case of the patient, not only this case.
            // The match with the latest date is taken; equal dates keep enumeration order (case
            // order, then XML order). There is no lower date bound, so follow-ups from
            // before diagnosis can be picked.
            return caseOverview.Patient.Cases
                .SelectMany(c => c.OriginalXmlData.Follow_Up)
                .Where(isLastFupConditionTrue)
                .Where(f => !string.IsNullOrWhiteSpace(f.Untersuchungsdatum_Verlauf) && f.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue)
                .Where(f => f.Untersuchungsdatum_Verlauf.FromXmlDate().Value.Date <= compareDatePlusDays)
                .OrderBy(f => f.Untersuchungsdatum_Verlauf.FromXmlDate().Value)
                .LastOrDefault();
        }

        /// <summary>
        /// A category test only, with no follow-up lookup: true for the four PT categories of the
        /// corridor.
        /// </summary>
        private bool GetDavonPostthTumorfrei(CaseOverview caseOverview, EQCorridor corridor)
        {
            var matchedFollowUpCategories = GetCategoriesPT_V_OE_ME_PT_L_OE_ME(corridor);
            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (matchedFollowUpCategories.Contains(caseCategory))
                return true;
            return false;
        }

        /// <summary>
        /// True for PNT_V and PNT_L of the corridor; this and the method above never both return
        /// true, because their lists share no category.
        /// </summary>
        private bool GetDavonPostthNichtTumorfrei(CaseOverview caseOverview, EQCorridor corridor)
        {
            var matchedFollowUpCategories = GetCategoriesPNT_V_PNT_L(corridor);
            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (matchedFollowUpCategories.Contains(caseCategory))
                return true;
            return false;
        }

        /// <summary>
        /// Applies only to PNT categories; a single follow-up matching the progression predicate in
        /// the period is enough.
        /// </summary>
        private bool GetMitProgression(CaseOverview caseOverview, EQCorridor corridor)
        {
            var matchedFollowUpCategories = GetCategoriesPNT_V_PNT_L(corridor);
            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (matchedFollowUpCategories.Contains(caseCategory))
            {
                var followUps = GetAllFollowUpsBetweenDateDiagnosisAndCorridorDate(caseOverview, corridor);
                // Null means the case has no diagnosis date, so no period can be formed.
                if (followUps == null)
                    return false;
                // IsProgressionConditionTrue returns the predicate; every follow-up in the period
                // is tested, not only the latest one.
                if (followUps.Any(IsProgressionConditionTrue()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Local recurrence is checked only for PT categories, over all follow-ups from diagnosis
        /// to corridor end.
        /// </summary>
        private bool GetLokalrezidiv(CaseOverview caseOverview, EQCorridor corridor)
        {
            var matchedFollowUpCategories = GetCategoriesPT_V_OE_ME_PT_L_OE_ME(corridor);
            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (matchedFollowUpCategories.Contains(caseCategory))
            {
                var followUps = GetAllFollowUpsBetweenDateDiagnosisAndCorridorDate(caseOverview, corridor);
                if (followUps == null)
                    return false;
                if (followUps.Any(IsLokalrezidiv()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern as GetLokalrezidiv, with the IsLymphknotenrezidiv predicate.
        /// </summary>
        private bool GetLymphknotenrezidiv(CaseOverview caseOverview, EQCorridor corridor)
        {
            var matchedFollowUpCategories = GetCategoriesPT_V_OE_ME_PT_L_OE_ME(corridor);
            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (matchedFollowUpCategories.Contains(caseCategory))
            {
                var followUps = GetAllFollowUpsBetweenDateDiagnosisAndCorridorDate(caseOverview, corridor);
                if (followUps == null)
                    return false;
                if (followUps.Any(IsLymphknotenrezidiv()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern as GetLokalrezidiv, with the IsNeueFernmetastase predicate.
        /// </summary>
        private bool GetNeueFernmetastasen(CaseOverview caseOverview, EQCorridor corridor)
        {
            var matchedFollowUpCategories = GetCategoriesPT_V_OE_ME_PT_L_OE_ME(corridor);
            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (matchedFollowUpCategories.Contains(caseCategory))
            {
                var followUps = GetAllFollowUpsBetweenDateDiagnosisAndCorridorDate(caseOverview, corridor);
                if (followUps == null)
                    return false;
                if (followUps.Any(IsNeueFernmetastase()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the other event flags, second tumor is checked for all six categories, PNT
        /// included.
        /// </summary>
        private bool GetZweittumor(CaseOverview caseOverview, EQCorridor corridor)
        {
            var matchedFollowUpCategories = GetCategoriesPT_V_OE_ME_V_PT_L_OE_ME_L(corridor);
            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (matchedFollowUpCategories.Contains(caseCategory))
            {
                var followUps = GetAllFollowUpsBetweenDateDiagnosisAndCorridorDate(caseOverview, corridor);
                if (followUps == null)
                    return false;
                if (followUps.Any(IsZweittumor()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// PT_V_ME sets the flag from the category alone. PNT_V needs at least one follow-up
        /// between diagnosis and death with Zweittumor exactly "J".
        /// </summary>
        private bool GetVerstorbenMitEreignis(CaseOverview caseOverview, EQCorridor corridor)
        {
            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (GetCategoriesPT_V_ME(corridor).Contains(caseCategory))
                return true;
            if (GetCategoriesPNT_V(corridor).Contains(caseCategory))
            {
                // A missing death date or diagnosis date yields an empty list, so Any is false and
                // the method falls through to false.
                if (GetAllFollowUpsBetweenDateDiagnosisAndDateOfDeath(caseOverview)
                    .Any(fup =>
                        fup.Zweittumor == "J")) // Bedingung: Zweittumor == "J"
                    return true;
            }
            return false;
        }

        /// <summary>
        /// PT_V_OE sets the flag from the category alone. PNT_V needs one follow-up between
        /// diagnosis and death whose Zweittumor is "N", "U", null or empty.
        /// </summary>
        private bool GetVerstorbenOhneEreignis(CaseOverview caseOverview, EQCorridor corridor)
        {
            var caseCategory = GetEqClinicalCategoryBasedOnCorridor(caseOverview, corridor);
            if (GetCategoriesPT_V_OE(corridor).Contains(caseCategory))
                return true;
            if (GetCategoriesPNT_V(corridor).Contains(caseCategory))
            {
                if (GetAllFollowUpsBetweenDateDiagnosisAndDateOfDeath(caseOverview)
                    .Any(fup =>
                        (fup.Zweittumor == "N" || fup.Zweittumor == "U" || string.IsNullOrEmpty(fup.Zweittumor)))) // Bedingung: Zweittumor == "N" oder Zweittumor == "U" oder leer
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null, not an empty list, when the diagnosis date is missing, which is why every
        /// event getter checks for null before calling Any.
        /// </summary>
        private static List<OncoBoxDarmPatientFallFollow_Up> GetAllFollowUpsBetweenDateDiagnosisAndCorridorDate(CaseOverview caseOverview, EQCorridor corridor)
        {
            if (!caseOverview.DateDiagnosis.HasValue)
                return null;

            DateTime dateDiagnosis = caseOverview.DateDiagnosis.Value;
            // Uses the same cutoff as GetLastFollowUpInCorridor, so the event flags and the
            // reporting-source flags share one end point per corridor.
            DateTime compareDatePlusDays = dateDiagnosis.AddYears(corridor.Years).AddDays(corridor.Days);

            return FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, dateDiagnosis, compareDatePlusDays, false);
        }

        /// <summary>
        /// Returns an empty collection instead of null when the death or diagnosis date is missing,
        /// so callers can apply Any directly.
        /// </summary>
        private static List<OncoBoxDarmPatientFallFollow_Up> GetAllFollowUpsBetweenDateDiagnosisAndDateOfDeath(CaseOverview caseOverview)
        {
            // The death date belongs to the patient, not the case, so every case of one patient
            // uses the same end point.
            DateTime? deathDate = caseOverview.Patient.DeathDate; 
            if (!deathDate.HasValue)
                return [];

            DateTime? dateDiagnosis = caseOverview.DateDiagnosis;
            if (!dateDiagnosis.HasValue)
                return [];

            // The death date's time of day is dropped; no corridor limit applies, so this period
            // runs to death whatever the corridor.
            DateTime compareDatePlusDays = deathDate.Value.Date;

            return FollowUpHelper.GetAllFollowUpsInPeriod(caseOverview, dateDiagnosis.Value, compareDatePlusDays, false);
        }

        #endregion
    }
