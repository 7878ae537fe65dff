/*
 * Derives summary flags and pre- and post-therapy tumor categories for a breast case and writes
 * them into the case overview's BasicData. Evaluate reads the case's diagnosis, tumor board,
 * systemic therapy and operation records, plus the overview's CaseCategory and Patient.Cases, so
 * those must be populated before it runs. Helpers classify TNM strings through ordered if-chains
 * and match operations against BET and mastectomy code lists.
 */
using OncoBox2.Core.Models;
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.Interfaces;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Brust;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators
{
    /// <summary>
    /// Case evaluator that only writes into caseOverview.BasicData and keeps no state between
    /// calls.
    /// </summary>
    public class BasicDataEvaluator : ICaseEvaluator
    {
        /// <summary>
        /// Fixed priority reported through ICaseEvaluator; this class never reads it itself.
        /// </summary>
        public int Priority => 20;

        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            var diag = xmlCase.Diagnose;
            var basicData = caseOverview.BasicData;

            basicData.PreopTumorCategory = GetPreopCategory(diag);
            basicData.PostopTumorCategory = GetPostopCategory(diag);

            // Any returns false for an empty collection, so a case with no tumor board or systemic
            // therapy entries gets false for these flags.
            basicData.IsAtLeastOneTumorboardGroup = xmlCase.Tumorkonferenz.Any(t => IsTumorboardTrue(t));
            basicData.IsAtLeastOneSystemicTherapieGroup = xmlCase.Systemtherapie.Any(s => IsSystemTherapieTrue(s));
            basicData.IsWithOPBET = IsOP_BET(caseOverview);
            basicData.IsWithOPMastektomie = IsOP_Mastectomy(caseOverview);
            basicData.IsOneSidedPatient = IsOneSidedPatient(caseOverview);
            basicData.IsSynchronPatient = IsSynchronPatient(caseOverview);
            // Rezidiv cases are a subset of center cases: both of these categories also appear in
            // the IsCenterCase list on the next line.
            basicData.IsRezidivCase = caseOverview.CaseCategory is BrustCaseCategory.LOCO_REGIONAL_REZIDIV or BrustCaseCategory.RFS_REZIDIV;
            basicData.IsCenterCase = caseOverview.CaseCategory is BrustCaseCategory.ONV or BrustCaseCategory.ONN or BrustCaseCategory.NO or BrustCaseCategory.LOCO_REGIONAL_REZIDIV or BrustCaseCategory.RFS_REZIDIV;

        }

        /// <summary>
        /// Returns true only when at least one operation is in the BET list and none is in the
        /// mastectomy list. So a case with both kinds gets IsWithOPBET false and
        /// IsWithOPMastektomie true, and the two flags are never both true.
        /// </summary>
        private static bool IsOP_BET(CaseOverview caseOverview)
        {
            var ops = caseOverview.OriginalXmlData.Operation;
            if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListBET)))
                return false;
            if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListMastektomie)))
                return true;
            return false;
        }

        /// <summary>
        /// True when any operation matches the mastectomy list, whether or not a BET operation is
        /// also present.
        /// </summary>
        private bool IsOP_Mastectomy(CaseOverview caseOverview)
        {
            var ops = caseOverview.OriginalXmlData.Operation;
            if (ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListMastektomie)))
                return true;
            return false;
        }

        /// <summary>
        /// A tumor board entry counts when its multi-valued therapy recommendation includes the
        /// enum member _14.
        /// </summary>
        private static bool IsTumorboardTrue(OncoBoxBrustPatientFallTumorkonferenz t)
        {
            return t.Empfehlung_Therapie.Contains(empfehlung_therapie_mehrfachtypWert._14);
        }

        /// <summary>
        /// Both conditions are needed: a begin date that converts to a non-null value, and the
        /// position relative to the operation equal to "N".
        /// </summary>
        private static bool IsSystemTherapieTrue(OncoBoxBrustPatientFallSystemtherapie s)
        {
            return
                s.Systemtherapie_Beginn.FromXmlDate() is not null &&
                s.Systemtherapie_Stellung_OP == "N";
        }
        /// <summary>
        /// Checks run in order and the first match wins. Exact T1 to T4 with N0 and M0 give T1 to
        /// T4. Any listed T with a node-positive N and M0 gives NPlus. Any listed T with any listed
        /// N, including NX and N0, plus M1 gives M1. For example, T1c N0 M0 matches none of these
        /// because only the plain "T1" string is tested and N0 is not in the NPlus list, so it ends
        /// as NichtZuzuordnen. T2 N1a M0 gives NPlus.
        /// </summary>
        private CaseBasicData.TumorCategory GetPreopCategory(OncoBoxBrustPatientFallDiagnose diag)
        {
            var validTValuesPreop = new List<string>
            { "TX", "T0", "DCIS", "Paget", "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T3", "T4", "T4a", "T4b", "T4c", "T4d" };
            var validNValuesPreop = new List<string>
            { "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b", "N3", "N3a", "N3b", "N3c" };
            var validNValuesPreop_incl_N0 = new List<string>
            { "NX", "N0", "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b", "N3", "N3a", "N3b", "N3c" };

            // The preop T list has "DCIS" but not "Tis", so a preop "Tis" can never reach NPlus or
            // M1 and ends as None. The same holds for "LCIS". A null T also fails every check and
            // becomes NichtZuzuordnen.
            if (diag.Praeth_T == "DCIS" || diag.Praeth_T == "Paget" && diag.Praeth_N == "N0" && diag.Praeth_M == "M0")
                return CaseBasicData.TumorCategory.Tis; // DCIS und Paget vor neodjuvanter Therapie
            else if (diag.Praeth_T == "T1" && diag.Praeth_N == "N0" && diag.Praeth_M == "M0")
                return CaseBasicData.TumorCategory.T1;
            else if (diag.Praeth_T == "T2" && diag.Praeth_N == "N0" && diag.Praeth_M == "M0")
                return CaseBasicData.TumorCategory.T2;
            else if (diag.Praeth_T == "T3" && diag.Praeth_N == "N0" && diag.Praeth_M == "M0")
                return CaseBasicData.TumorCategory.T3;
            else if (diag.Praeth_T == "T4" && diag.Praeth_N == "N0" && diag.Praeth_M == "M0")
                return CaseBasicData.TumorCategory.T4;
            else if (validTValuesPreop.Contains(diag.Praeth_T) && validNValuesPreop.Contains(diag.Praeth_N) && diag.Praeth_M == "M0")
                return CaseBasicData.TumorCategory.NPlus;
            else if (validTValuesPreop.Contains(diag.Praeth_T) && validNValuesPreop_incl_N0.Contains(diag.Praeth_N) && diag.Praeth_M == "M1")
                return CaseBasicData.TumorCategory.M1;
            else if (diag.Praeth_T != "Tis" && diag.Praeth_T != "LCIS")
                return CaseBasicData.TumorCategory.NichtZuzuordnen;
            else
                return CaseBasicData.TumorCategory.None;
        }

        /// <summary>
        /// Mirrors the preop classification on the Postop_ fields. The postop T list holds "Tis"
        /// instead of "DCIS", so a postop "DCIS" can only be categorized by the first check.
        /// </summary>
        private static CaseBasicData.TumorCategory GetPostopCategory(OncoBoxBrustPatientFallDiagnose diag)
        {
            var validTValuesPostop = new List<string>
            { "TX", "T0", "Tis", "Paget", "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T3", "T4", "T4a", "T4b", "T4c", "T4d" };
            var validNValuesPostop = new List<string>
            { "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b", "N3", "N3a", "N3b", "N3c" };
            var validNValuesPostop_incl_N0 = new List<string>
            { "NX", "N0", "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b", "N3", "N3a", "N3b", "N3c" };

            // Here "Tis" or "Paget" reach Tis only together with N0 and M0. Otherwise "Tis" falls
            // through to None, since the NichtZuzuordnen branch excludes it.
            if (diag.Postop_T == "DCIS" || (diag.Postop_T == "Tis" || diag.Postop_T == "Paget") && diag.Postop_N == "N0" && diag.Postop_M == "M0")
                return CaseBasicData.TumorCategory.Tis;
            else if (diag.Postop_T == "T1" && diag.Postop_N == "N0" && diag.Postop_M == "M0")
                return CaseBasicData.TumorCategory.T1;
            else if (diag.Postop_T == "T2" && diag.Postop_N == "N0" && diag.Postop_M == "M0")
                return CaseBasicData.TumorCategory.T2;
            else if (diag.Postop_T == "T3" && diag.Postop_N == "N0" && diag.Postop_M == "M0")
                return CaseBasicData.TumorCategory.T3;
            else if (diag.Postop_T == "T4" && diag.Postop_N == "N0" && diag.Postop_M == "M0")
                return CaseBasicData.TumorCategory.T4;
            else if (validTValuesPostop.Contains(diag.Postop_T) && validNValuesPostop.Contains(diag.Postop_N) && diag.Postop_M == "M0")
                return CaseBasicData.TumorCategory.NPlus;
            else if (validTValuesPostop.Contains(diag.Postop_T) && validNValuesPostop_incl_N0.Contains(diag.Postop_N) && diag.Postop_M == "M1")
                return CaseBasicData.TumorCategory.M1;
            else if (diag.Postop_T != "Tis" && diag.Postop_T != "LCIS")
                return CaseBasicData.TumorCategory.NichtZuzuordnen;
            else
                return CaseBasicData.TumorCategory.None;
        }

        /// <summary>
        /// Requires the patient to have exactly one case, and the current overview's category to be
        /// ONN, ONV or NO.
        /// </summary>
        private bool IsOneSidedPatient(CaseOverview caseOverview)
        {
            return
                caseOverview.Patient.Cases.All(c => caseOverview.CaseCategory == BrustCaseCategory.ONN ||
                                                      caseOverview.CaseCategory == BrustCaseCategory.ONV ||
                                                      caseOverview.CaseCategory == BrustCaseCategory.NO) &&
                caseOverview.Patient.Cases.Count == 1;
        }

        /// <summary>
        /// This yields true once the patient has two or more cases that are ONN, ONV or NO.
        /// </summary>
        private bool IsSynchronPatient(CaseOverview caseOverview)
        {
            // Counts the patient's cases by each case's own category, including the current case
            // if it is in Patient.Cases.
            return caseOverview.Patient.Cases.Count(c => c.CaseCategory == BrustCaseCategory.ONN ||
                                                           c.CaseCategory == BrustCaseCategory.ONV ||
                                                           c.CaseCategory == BrustCaseCategory.NO) >= 2;
        }
    }
}
