/*
 * Derives a postoperative UICC stage from a breast case's postoperative T, N and M codes and
 * stores it on the case overview. Evaluate hands the XML case to GetPostopUICCStadium. That method
 * returns Unknown when any of the three codes is blank. Otherwise it walks the Rules table and
 * returns the stage of the first rule whose T, N and M lists all contain the case's codes. Each
 * rule is built from three static string lists, and a stage that covers several T/N patterns
 * appears as more than one rule.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators;

public class UICCPostopEvaluator : ICaseEvaluator
{
    public int Priority { get => 20; }

    /// <summary>
    /// One row of the stage table: a case matches only when its T code is in T, its N code is in N
    /// and its M code is in M.
    /// </summary>
    private record UICCRule(UICCStadium UICCStadium, IReadOnlyList<string> T, IReadOnlyList<string> N, IReadOnlyList<string> M);
    /// <summary>
    /// This instance field is built from the static lists below, and static initialization
    /// completes before any instance is constructed, so those lists are already filled here.
    /// Checked pair by pair, no T/N/M triple satisfies two rules, so the order only decides how
    /// soon the loop stops, not which stage is returned.
    /// </summary>
    private List<UICCRule> Rules = new List<UICCRule>()
    {
        new UICCRule(UICCStadium._0, Uicc0_T, Uicc0_N, Uicc0_M),
        new UICCRule(UICCStadium.IA, UiccIA_T, UiccIA_N, UiccIA_M),
        new UICCRule(UICCStadium.IB, UiccIB_T, UiccIB_N, UiccIB_M),

        new UICCRule(UICCStadium.IIA, UiccIIA_1_T, UiccIIA_1_N, UiccIIA_1_M),
        new UICCRule(UICCStadium.IIA, UiccIIA_2_T, UiccIIA_2_N, UiccIIA_2_M),

        new UICCRule(UICCStadium.IIB, UiccIIB_1_T, UiccIIB_1_N, UiccIIB_1_M),
        new UICCRule(UICCStadium.IIB, UiccIIB_2_T, UiccIIB_2_N, UiccIIB_2_M),

        new UICCRule(UICCStadium.IIIA, UiccIIIA_1_T, UiccIIIA_1_N, UiccIIIA_1_M),
        new UICCRule(UICCStadium.IIIA, UiccIIIA_2_T, UiccIIIA_2_N, UiccIIIA_2_M),
        new UICCRule(UICCStadium.IIIB, UiccIIIB_T, UiccIIIB_N, UiccIIIB_M),
        new UICCRule(UICCStadium.IIIC, UiccIIIC_T, UiccIIIC_N, UiccIIIC_M),
        new UICCRule(UICCStadium.IV, UiccIV_T, UiccIV_N, UiccIV_M),
    };

    public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        caseOverview.UICCPostop = GetPostopUICCStadium(xmlCase);
    }

    private UICCStadium GetPostopUICCStadium(OncoBoxBrustPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        // A blank or whitespace-only code cannot equal any list entry, so such cases are returned
        // as Unknown before the scan.
        if (string.IsNullOrWhiteSpace(diagnose.Postop_T) ||
            string.IsNullOrWhiteSpace(diagnose.Postop_N) ||
            string.IsNullOrWhiteSpace(diagnose.Postop_M))
        {
            return UICCStadium.Unknown;
        }

        foreach (var rule in Rules)
        {
            // Contains on List<string> uses ordinal, case-sensitive equality, so only exact codes
            // match, and "t1" or " T1" give Unknown. Example: T2, N1a, M0 fails IIA_1 on T and
            // IIA_2 on N, then matches IIB_1, giving IIB.
            if (rule.T.Contains(diagnose.Postop_T)
                && rule.N.Contains(diagnose.Postop_N)
                && rule.M.Contains(diagnose.Postop_M))
            {
                return rule.UICCStadium;
            }
        }

        // Reached for combinations that fit no rule, e.g. TX with N0 and M0, or any M code other
        // than M0 and M1, such as MX.
        return UICCStadium.Unknown;
    }

    static List<string> Uicc0_T = new List<string>()
    {
        "Tis", "LCIS", "DCIS", "Paget"
    };
    static List<string> Uicc0_N = new List<string>()
    {
        "N0"
    };
    static List<string> Uicc0_M = new List<string>()
    {
        "M0"
    };

    static List<string> UiccIA_T = new List<string>()
    {
        "T1", "T1mi", "T1a", "T1b", "T1c"
    };
    static List<string> UiccIA_N = new List<string>()
    {
        "N0"
    };
    static List<string> UiccIA_M = new List<string>()
    {
        "M0"
    };

    static List<string> UiccIB_T = new List<string>()
    {
        "T0", "T1", "T1a", "T1b", "T1c"
    };
    static List<string> UiccIB_N = new List<string>()
    { 
        "N1mi"
    };
    static List<string> UiccIB_M = new List<string>()
    {
        "M0"
    };


    static List<string> UiccIIA_1_T = new List<string>()
    {
        "T0", "T1", "T1mi", "T1a", "T1b", "T1c"
    };
    static List<string> UiccIIA_1_N = new List<string>()
    { 
        "N1", "N1a", "N1b", "N1c"
    };
    static List<string> UiccIIA_1_M = new List<string>()
    {
        "M0"
    };

    static List<string> UiccIIA_2_T = new List<string>()
    {
        "T2"
    };
    static List<string> UiccIIA_2_N = new List<string>()
    {
        "N0"
    };
    static List<string> UiccIIA_2_M = new List<string>()
    {
        "M0"
    };

    static List<string> UiccIIB_1_T = new List<string>()
    {
        "T2"
    };
    static List<string> UiccIIB_1_N = new List<string>()
    {
        "N1", "N1mi", "N1a", "N1b", "N1c"
    };
    static List<string> UiccIIB_1_M = new List<string>()
    {
        "M0"
    };

    static List<string> UiccIIB_2_T = new List<string>()
    {
        "T3"
    };
    static List<string> UiccIIB_2_N = new List<string>()
    {
        "N0"
    };
    static List<string> UiccIIB_2_M = new List<string>()
    {
        "M0"
    };


    static List<string> UiccIIIA_1_T = new List<string>()
    {
        "T0", "T1", "T1mi", "T1a", "T1b", "T1c", "T2"
    };
    static List<string> UiccIIIA_1_N = new List<string>()
    {
        "N2", "N2a", "N2b"
    };
    static List<string> UiccIIIA_1_M = new List<string>()
    {
        "M0"
    };

    static List<string> UiccIIIA_2_T = new List<string>()
    {
        "T3"
    };
    static List<string> UiccIIIA_2_N = new List<string>()
    {
        "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b"
    };
    static List<string> UiccIIIA_2_M = new List<string>()
    {
        "M0"
    };

    static List<string> UiccIIIB_T = new List<string>()
    {
        "T4", "T4a", "T4b", "T4c", "T4d"
    };
    static List<string> UiccIIIB_N = new List<string>()
    {
        "N0", "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b"
    };
    static List<string> UiccIIIB_M = new List<string>()
    {
        "M0"
    };

    /// <summary>
    /// Among M0 cases, IIIC is decided by N alone: any listed T code, including TX, combined with
    /// an N3 code.
    /// </summary>
    static List<string> UiccIIIC_T = new List<string>()
    {
        "TX", "T0", "Tis", "LCIS", "DCIS", "Paget", "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T3", "T4", "T4a", "T4b", "T4c", "T4d"
    };
    static List<string> UiccIIIC_N = new List<string>()
    {
        "N3", "N3a", "N3b", "N3c"
    };
    static List<string> UiccIIIC_M = new List<string>()
    {
        "M0"
    };

    /// <summary>
    /// Stage IV is decided by M1 alone, because every T code and every N code used in the table,
    /// plus NX, is accepted here.
    /// </summary>
    static List<string> UiccIV_T = new List<string>()
    {
        "TX", "T0", "Tis", "LCIS", "DCIS", "Paget", "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T3", "T4", "T4a", "T4b", "T4c", "T4d"
    };
    static List<string> UiccIV_N = new List<string>()
    {
        "NX", "N0", "N1", "N1mi", "N1a", "N1b", "N1c", "N2", "N2a", "N2b", "N3", "N3a", "N3b", "N3c"
    };
    static List<string> UiccIV_M = new List<string>()
    {
        "M1"
    };
}
