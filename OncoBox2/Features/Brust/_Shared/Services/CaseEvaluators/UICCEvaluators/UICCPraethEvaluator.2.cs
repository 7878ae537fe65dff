/*
 * Maps a case's pre-therapeutic T, N and M codes to a UICC stage and writes it onto the case
 * overview. Each stage is described by one or two rules. Each rule holds three allowed-code lists
 * built from the static lists below. The lookup returns the stage of the first rule whose three
 * lists all contain the case's codes, and Unknown when any code is blank or no rule matches.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators;

using Ardalis.SmartEnum;
using System.Collections.Generic;
using System.Linq;

public class UICCPraethEvaluator : ICaseEvaluator
{

    public int Priority => 20;
    
    /// <summary>
    /// One table row: a case falls into UICCStadium when its T, N and M codes are each found in the
    /// matching list.
    /// </summary>
    private record UICCRule(
        UICCStadium UICCStadium,
        IReadOnlyList<string> T,
        IReadOnlyList<string> N,
        IReadOnlyList<string> M);
    
    private static List<string> Uicc0_T =
    [
        "Tis",
        "LCIS",
        "DCIS",
        "Paget",
    ];
    private static List<string> Uicc0_N =
    [
        "N0",
    ];
    private static List<string> Uicc0_M =
    [
        "M0",
    ];
    
    private static List<string> UiccIA_T =
    [
        "T1",
        "T1mi",
        "T1a",
        "T1b",
        "T1c",
    ];
    private static List<string> UiccIA_N =
    [
        "N0",
    ];
    private static List<string> UiccIA_M =
    [
        "M0",
    ];
    
    
    private static List<string> UiccIB_T =
    [
        "T0",
        "T1",
        "T1a",
        "T1b",
        "T1c",
    ];
    private static List<string> UiccIB_N =
    [
        "N1mi",
    ];
    private static List<string> UiccIB_M =
    [
        "M0",
    ];

    
    /// <summary>
    /// Stages IIA, IIB and IIIA have two rows each (suffixes _1 and _2), because one T list crossed
    /// with one N list cannot express them; IIA, for example, takes T0 to T1c with an N1 variant,
    /// or T2 with N0.
    /// </summary>
    private static List<string> UiccIIA_1_T =
    [
        "T0",
        "T1",
        "T1mi",
        "T1a",
        "T1b",
        "T1c",
    ];
    private static List<string> UiccIIA_1_N =
    [
        "N1",
        "N1a",
        "N1b",
        "N1c",
    ];
    private static List<string> UiccIIA_1_M =
    [
        "M0",
    ];
    private static  List<string> UiccIIA_2_T =
    [
        "T2",
    ];
    private static List<string> UiccIIA_2_N =
    [
        "N0",
    ];
    private static List<string> UiccIIA_2_M =
    [
        "M0",
    ];

    
    private static List<string> UiccIIB_1_T =
    [
        "T2",
    ];
    private static List<string> UiccIIB_1_N =
    [
        "N1",
        "N1mi",
        "N1a",
        "N1b",
        "N1c",
    ];
    private static List<string> UiccIIB_1_M =
    [
        "M0",
    ];
    private static List<string> UiccIIB_2_T =
    [
        "T3",
    ];
    private static List<string> UiccIIB_2_N =
    [
        "N0",
    ];
    private static List<string> UiccIIB_2_M =
    [
        "M0",
    ];

    
    private static List<string> UiccIIIA_1_T =
    [
        "T0",
        "T1",
        "T1mi",
        "T1a",
        "T1b",
        "T1c",
        "T2",
    ];
    private static List<string> UiccIIIA_1_N =
    [
        "N2",
        "N2a",
        "N2b",
    ];
    private static List<string> UiccIIIA_1_M =
    [
        "M0",
    ];
    private static List<string> UiccIIIA_2_T =
    [
        "T3",
    ];
    private static List<string> UiccIIIA_2_N =
    [
        "N1",
        "N1mi",
        "N1a",
        "N1b",
        "N1c",
        "N2",
        "N2a",
        "N2b",
    ];
    private static List<string> UiccIIIA_2_M =
    [
        "M0",
    ];

    
    private static List<string> UiccIIIB_T =
    [
        "T4",
        "T4a",
        "T4b",
        "T4c",
        "T4d",
    ];
    private static List<string> UiccIIIB_N =
    [
        "N0",
        "N1",
        "N1mi",
        "N1a",
        "N1b",
        "N1c",
        "N2",
        "N2a",
        "N2b",
    ];
    private static List<string> UiccIIIB_M =
    [
        "M0",
    ];

    
    /// <summary>
    /// Stage IIIC accepts every T code listed in this class as long as N is an N3 variant and M is
    /// M0, so N alone decides it.
    /// </summary>
    private static List<string> UiccIIIC_T =
    [
        "TX",
        "T0",
        "Tis",
        "LCIS",
        "DCIS",
        "Paget",
        "T1",
        "T1mi",
        "T1a",
        "T1b",
        "T1c",
        "T2",
        "T3",
        "T4",
        "T4a",
        "T4b",
        "T4c",
        "T4d",
    ];
    private static List<string> UiccIIIC_N =
    [
        "N3",
        "N3a",
        "N3b",
        "N3c",
    ];
    private static List<string> UiccIIIC_M =
    [
        "M0",
    ];

    
    /// <summary>
    /// Any case with M1 and one of the listed T and N codes reaches stage IV, whatever its T and N
    /// are; M0 cases never match this row.
    /// </summary>
    private static List<string> UiccIV_T =
    [
        "TX",
        "T0",
        "Tis",
        "LCIS",
        "DCIS",
        "Paget",
        "T1",
        "T1mi",
        "T1a",
        "T1b",
        "T1c",
        "T2",
        "T3",
        "T4",
        "T4a",
        "T4b",
        "T4c",
        "T4d",
    ];
    private static List<string> UiccIV_N =
    [
        "NX",
        "N0",
        "N1",
        "N1mi",
        "N1a",
        "N1b",
        "N1c",
        "N2",
        "N2a",
        "N2b",
        "N3",
        "N3a",
        "N3b",
        "N3c",
    ];
    private static List<string> UiccIV_M =
    [
        "M1",
    ];

    /// <summary>
    /// Rows are tested top to bottom and the first full match wins. Trace: T2, N0, M0 fails the 0,
    /// IA, IB and first IIA rows on T, then matches the second IIA row.
    /// </summary>
    private List<UICCRule> Rules = new List<UICCRule>
    {
        new(UICCStadium._0, Uicc0_T, Uicc0_N, Uicc0_M),
        new(UICCStadium.IA, UiccIA_T, UiccIA_N, UiccIA_M),
        new(UICCStadium.IB, UiccIB_T, UiccIB_N, UiccIB_M),
        new(UICCStadium.IIA, UiccIIA_1_T, UiccIIA_1_N, UiccIIA_1_M),
        new(UICCStadium.IIA, UiccIIA_2_T, UiccIIA_2_N, UiccIIA_2_M),
        new(UICCStadium.IIB, UiccIIB_1_T, UiccIIB_1_N, UiccIIB_1_M),
        new(UICCStadium.IIB, UiccIIB_2_T, UiccIIB_2_N, UiccIIB_2_M),
        new(UICCStadium.IIIA, UiccIIIA_1_T, UiccIIIA_1_N, UiccIIIA_1_M),
        new(UICCStadium.IIIA, UiccIIIA_2_T, UiccIIIA_2_N, UiccIIIA_2_M),
        new(UICCStadium.IIIB, UiccIIIB_T, UiccIIIB_N, UiccIIIB_M),
        new(UICCStadium.IIIC, UiccIIIC_T, UiccIIIC_N, UiccIIIC_M),
        new(UICCStadium.IV, UiccIV_T, UiccIV_N, UiccIV_M),
    };
    
    /// <summary>
    /// Overwrites the overview's UICCPraeth on every call, even with Unknown, so any stage set
    /// there earlier is replaced.
    /// </summary>
    public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
    {
        caseOverview.UICCPraeth = GetPraethUICCStadium(xmlCase);
    }
    
    private UICCStadium GetPraethUICCStadium(OncoBoxBrustPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;
        // A blank T, N or M code gives Unknown at once, without consulting the rules.
        if (string.IsNullOrWhiteSpace(diagnose.Praeth_T) ||
            string.IsNullOrWhiteSpace(diagnose.Praeth_N) ||
            string.IsNullOrWhiteSpace(diagnose.Praeth_M))
        {
            return UICCStadium.Unknown;
        }

        foreach (var rule in Rules)
        {
            // Contains compares whole strings exactly and case-sensitively, so "t2" or "T2 " match
            // no rule and fall through to Unknown.
            if (rule.T.Contains(diagnose.Praeth_T) &&
                rule.N.Contains(diagnose.Praeth_N) &&
                rule.M.Contains(diagnose.Praeth_M))
            {
                return rule.UICCStadium;
            }
        }

        // Reached for combinations absent from every row, such as T1 with NX and M0, since NX
        // appears only in the stage IV N list.
        return UICCStadium.Unknown;
    }
    
}
