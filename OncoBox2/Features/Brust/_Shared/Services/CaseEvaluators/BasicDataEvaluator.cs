/*
 * Fills the BasicData of a case overview with flags and tumour categories derived from the parsed
 * XML case and from values already on the overview. Evaluate maps the pre-therapy and
 * post-operative T/N/M strings to a TumorCategory through two parallel rule chains. It also flags
 * tumour conferences and systemic therapies, and classifies operations against two OPS code lists.
 * Operations are read from caseOverview.OriginalXmlData rather than from the xmlCase argument, and
 * CaseCategory must already be set on the overview before Evaluate runs.
 */
using OncoBox2.Extensions;
using OncoBox2.Xml.Brust;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Constants;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators;

public class BasicDataEvaluator : ICaseEvaluator
{
    public int Priority => 20;

    /// <summary>
    /// Each assignment overwrites its BasicData field. The two OP flags are computed separately but
    /// can never both be true, because IsOP_BET returns false whenever a mastectomy code is
    /// present.
    /// </summary>
    public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        var diag = xmlCase.Diagnose;
        var basic = caseOverview.BasicData;

        basic.PreopTumorCategory = GetPreopCategory(diag);
        basic.PostopTumorCategory = GetPostopCategory(diag);
        
        basic.IsAtLeastOneTumorboardGroup = xmlCase.Tumorkonferenz.Any(t => IsTumorboardTrue(t));
        basic.IsAtLeastOneSystemicTherapieGroup = xmlCase.Systemtherapie.Any(s => IsSystemTherapieTrue(s));
        
        basic.IsWithOPBET = IsOP_BET(caseOverview);
        basic.IsWithOPMastektomie = IsOP_Mastectomy(caseOverview);
        
        // Category R sets both IsRezidivCase and IsCenterCase, and any category outside the five
        // listed leaves IsCenterCase false.
        basic.IsRezidivCase = caseOverview.CaseCategory is BrustCaseCategory.R;
        basic.IsCenterCase = caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN or BrustCaseCategory.NONE or BrustCaseCategory.R;
    }

    /// <summary>
    /// True only when at least one operation matches the BET list and none matches the mastectomy
    /// list, so a case holding codes from both lists is reported as mastectomy only.
    /// </summary>
    private static bool IsOP_BET(CaseOverview caseOverview)
    {
        var operations = caseOverview.OriginalXmlData.Operation;

        // Check for BET
        var BET = operations.Any(op =>
            OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListBET, x => x.OPS));

        if (!BET)
            return false;

        // Check for mastectomy
        var mastectomy = operations.Any(op =>
            OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListMastektomie, x => x.OPS));

        if (mastectomy)
            return false;

        return true;
    }
    
    /// <summary>
    /// A single operation matching the mastectomy list is enough, and BET codes are not looked at.
    /// </summary>
    private bool IsOP_Mastectomy(CaseOverview caseOverview)
    {
        var ops = caseOverview.OriginalXmlData.Operation
            .Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListMastektomie, x => x.OPS));

        if (ops)
            return true;

        return false;
    }
    
    /// <summary>
    /// A conference counts when its therapy recommendations include OP, whatever else it
    /// recommends.
    /// </summary>
    private static bool IsTumorboardTrue(OncoBoxBrustPatientFallTumorkonferenz t)
    {
        return t.Empfehlung_Therapie.Contains(empfehlung_therapie_mehrfachtypWert.OP);
    }

    /// <summary>
    /// Needs both a start date that FromXmlDate turns into a value and a Stellung_OP of exactly
    /// "N", so a therapy without a parsable start date is ignored even if the position matches.
    /// </summary>
    private static bool IsSystemTherapieTrue(OncoBoxBrustPatientFallSystemtherapie s)
    {
        return s.Systemtherapie_Beginn.FromXmlDate() != null
               && s.Systemtherapie_Stellung_OP == "N";
    }

    /// <summary>
    /// The first match wins, in this order: the N0/M0 T groups, NPlus, M1, LCIS, then the
    /// NichtZuzuordnen fallback. Matching is exact and case-sensitive, and a null field matches
    /// nothing. For example, T2/N1a/M0 skips the N0 branches and returns NPlus, and T3/N2/M1
    /// returns M1. TX/N0/M0 and T2/NX/M0 fit no branch and give NichtZuzuordnen.
    /// </summary>
    private CaseBasicData.TumorCategory GetPreopCategory(OncoBoxBrustPatientFallDiagnose diag)
    {
        var validTList = new List<string>()
        {
            "TX", "T0",
            "Tis", "DCIS", "Paget",
            "T1", "T1mi", "T1a", "T1b", "T1c",
            "T2",
            "T3",
            "T4", "T4a", "T4b", "T4c", "T4d"
        };
        // Unlike validNListM1, this list holds neither NX nor N0, so node-negative or unknown-node
        // cases never reach NPlus.
        var validNListPlus = new List<string>() { "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b", "N3", "N3a", "N3b", "N3c"};
        var validNListM1 = new List<string>() { "NX", "N0", "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b", "N3", "N3a", "N3b", "N3c"};
        
        if (diag.Praeth_T is "Tis" or "DCIS" or "Paget")
        {
            if (diag.Praeth_N is "N0" && diag.Praeth_M is "M0")
            {
                return CaseBasicData.TumorCategory.Tis;
            }
        }
        
        if (diag.Praeth_T is "T1" or "T1mi" or "T1a" or "T1b" or "T1c")
        {
            if (diag.Praeth_N is "N0" && diag.Praeth_M is "M0")
            {
                return CaseBasicData.TumorCategory.T1;
            }
        }
        
        if (diag.Praeth_T is "T2" && diag.Praeth_N is "N0" && diag.Praeth_M is "M0") return CaseBasicData.TumorCategory.T2;
        if (diag.Praeth_T is "T3" && diag.Praeth_N is "N0" && diag.Praeth_M is "M0") return CaseBasicData.TumorCategory.T3;

        if (diag.Praeth_T is "T4" or "T4a" or "T4b" or "T4c" or "T4d")
        {
            if (diag.Praeth_N is "N0" && diag.Praeth_M is "M0")
            {
                return CaseBasicData.TumorCategory.T4;
            }
        }
        
        // validTList has no LCIS, so an LCIS tumour with positive nodes or M1 skips both checks
        // and reaches the None result below.
        if (validTList.Contains(diag.Praeth_T) &&
            validNListPlus.Contains(diag.Praeth_N) && diag.Praeth_M is "M0")
        {
            return CaseBasicData.TumorCategory.NPlus;
        }

        if (validTList.Contains(diag.Praeth_T) &&
            validNListM1.Contains(diag.Praeth_N) && diag.Praeth_M is "M1")
        {
            return CaseBasicData.TumorCategory.M1;
        }
        
        if (diag.Praeth_T is "LCIS")
            return CaseBasicData.TumorCategory.None;
        
        return CaseBasicData.TumorCategory.NichtZuzuordnen;
    }

    /// <summary>
    /// Uses the same rule chain and lists as GetPreopCategory on the Postop_T, Postop_N and
    /// Postop_M fields, so a rule change must be made in both methods to keep the two categories
    /// comparable.
    /// </summary>
    private static CaseBasicData.TumorCategory GetPostopCategory(OncoBoxBrustPatientFallDiagnose diag)
    {
        var validTList = new List<string>()
        {
            "TX", "T0",
            "Tis", "DCIS", "Paget",
            "T1", "T1mi", "T1a", "T1b", "T1c",
            "T2",
            "T3",
            "T4", "T4a", "T4b", "T4c", "T4d"
        };
        var validNListPlus = new List<string>() { "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b", "N3", "N3a", "N3b", "N3c"};
        var validNListM1 = new List<string>() { "NX", "N0", "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b", "N3", "N3a", "N3b", "N3c"};

        if (diag.Postop_T is "Tis" or "DCIS" or "Paget")
        {
            if (diag.Postop_N is "N0" && diag.Postop_M is "M0")
            {
                return CaseBasicData.TumorCategory.Tis;
            }
        }
        
        if (diag.Postop_T is "T1" or "T1mi" or "T1a" or "T1b" or "T1c")
        {
            if (diag.Postop_N is "N0" && diag.Postop_M is "M0")
            {
                return CaseBasicData.TumorCategory.T1;
            }
        }
        
        if (diag.Postop_T is "T2" && diag.Postop_N is "N0" && diag.Postop_M is "M0") return CaseBasicData.TumorCategory.T2;
        if (diag.Postop_T is "T3" && diag.Postop_N is "N0" && diag.Postop_M is "M0") return CaseBasicData.TumorCategory.T3;

        if (diag.Postop_T is "T4" or "T4a" or "T4b" or "T4c" or "T4d")
        {
            if (diag.Postop_N is "N0" && diag.Postop_M is "M0")
            {
                return CaseBasicData.TumorCategory.T4;
            }
        }
        
        if (validTList.Contains(diag.Postop_T) &&
            validNListPlus.Contains(diag.Postop_N) && diag.Postop_M is "M0")
        {
            return CaseBasicData.TumorCategory.NPlus;
        }

        if (validTList.Contains(diag.Postop_T) &&
            validNListM1.Contains(diag.Postop_N) && diag.Postop_M is "M1")
        {
            return CaseBasicData.TumorCategory.M1;
        }

        if (diag.Postop_T is "LCIS")
            return CaseBasicData.TumorCategory.None;
        
        return CaseBasicData.TumorCategory.NichtZuzuordnen;
    }
}
