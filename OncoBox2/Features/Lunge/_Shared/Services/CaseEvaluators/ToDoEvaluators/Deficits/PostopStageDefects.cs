/*
 * Checks that the postoperative UICC stage agrees with the postoperative T, N and M values. Stages
 * outside StagesToValidate, including a blank stage, are not checked at all. For the other stages,
 * Okk to IIIC must match a row of AllowedCombinations exactly on all four values. IV, IVA and IVB
 * are judged by M alone. When no rule accepts the case, one deficit listing all four values is
 * added.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class PostopStageDefects
    : ICaseEvaluator
{
    public int Priority => 0;

    /// <summary>
    /// Each row is stage, T, N, M. A case passes when its four trimmed values equal one row
    /// exactly, using case-sensitive string comparison. The IV stages have no rows here and are
    /// handled in Evaluate.
    /// </summary>
    private static readonly string[][] AllowedCombinations = new string[][]
    {
            // Stage OKk
            ["Okk", "TX", "N0", "M0"],
            ["Okk", "T0", "N0", "M0"],

            // Stage 0
            ["0", "T0", "N0", "M0"],
            ["0", "Tis", "N0", "M0"],

            // Stage IA
            ["IA", "T0", "N0", "M0"],
            ["IA", "T1", "N0", "M0"],

            // Stage IA1
            ["IA1", "T0", "N0", "M0"],
            ["IA1", "T1mi", "N0", "M0"],
            ["IA1", "T1a", "N0", "M0"],

            // Stage IA2
            ["IA2", "T0", "N0", "M0"],
            ["IA2", "T1b", "N0", "M0"],

            // Stage IA3
            ["IA3", "T0", "N0", "M0"],
            ["IA3", "T1c", "N0", "M0"],

            // Stage IB
            ["IB", "T0", "N0", "M0"],
            ["IB", "T2a", "N0", "M0"],

            // Stage IIA
            ["IIA", "T0", "N0", "M0"],
            ["IIA", "T2b", "N0", "M0"],

            // Stage IIB
            ["IIB", "T0", "N1", "M0"],
            ["IIB", "T1", "N1", "M0"],
            ["IIB", "T1a", "N1", "M0"],
            ["IIB", "T1a", "N1", "M0"],
            ["IIB", "T1b", "N1", "M0"],
            ["IIB", "T1c", "N1", "M0"],
            ["IIB", "T2", "N1", "M0"],
            ["IIB", "T2a", "N1", "M0"],
            ["IIB", "T2b", "N1", "M0"],
            ["IIB", "T0", "N0", "M0"],
            ["IIB", "T3", "N0", "M0"],

            // Stage IIIA
            ["IIIA", "T0", "N2", "M0"],
            ["IIIA", "T1", "N2", "M0"],
            ["IIIA", "T1a", "N2", "M0"],
            ["IIIA", "T1b", "N2", "M0"],
            ["IIIA", "T1c", "N2", "M0"],
            ["IIIA", "T2", "N2", "M0"],
            ["IIIA", "T2a", "N2", "M0"],
            ["IIIA", "T2b", "N2", "M0"],
            ["IIIA", "T0", "N1", "M0"],
            ["IIIA", "T3", "N1", "M0"],
            ["IIIA", "T0", "N0", "M0"],
            ["IIIA", "T4", "N0", "M0"],
            ["IIIA", "T0", "N1", "M0"],
            ["IIIA", "T4", "N1", "M0"],

            ["IIIA1", "T0", "N2", "M0"],
            ["IIIA1", "T1", "N2", "M0"],
            ["IIIA1", "T1a", "N2", "M0"],
            ["IIIA1", "T1b", "N2", "M0"],
            ["IIIA1", "T1c", "N2", "M0"],
            ["IIIA1", "T2", "N2", "M0"],
            ["IIIA1", "T2a", "N2", "M0"],
            ["IIIA1", "T2b", "N2", "M0"],
            ["IIIA1", "T0", "N1", "M0"],
            ["IIIA1", "T3", "N1", "M0"],
            ["IIIA1", "T0", "N0", "M0"],
            ["IIIA1", "T4", "N0", "M0"],
            ["IIIA1", "T4", "N1", "M0"],

            ["IIIA2", "T0", "N2", "M0"],
            ["IIIA2", "T1", "N2", "M0"],
            ["IIIA2", "T1a", "N2", "M0"],
            ["IIIA2", "T1b", "N2", "M0"],
            ["IIIA2", "T1c", "N2", "M0"],
            ["IIIA2", "T2", "N2", "M0"],
            ["IIIA2", "T2a", "N2", "M0"],
            ["IIIA2", "T2b", "N2", "M0"],
            ["IIIA2", "T0", "N1", "M0"],
            ["IIIA2", "T3", "N1", "M0"],
            ["IIIA2", "T0", "N0", "M0"],
            ["IIIA2", "T4", "N0", "M0"],
            ["IIIA2", "T4", "N1", "M0"],

            ["IIIA3", "T0", "N2", "M0"],
            ["IIIA3", "T1", "N2", "M0"],
            ["IIIA3", "T1a", "N2", "M0"],
            ["IIIA3", "T1b", "N2", "M0"],
            ["IIIA3", "T1c", "N2", "M0"],
            ["IIIA3", "T2", "N2", "M0"],
            ["IIIA3", "T2a", "N2", "M0"],
            ["IIIA3", "T2b", "N2", "M0"],
            ["IIIA3", "T0", "N1", "M0"],
            ["IIIA3", "T3", "N1", "M0"],
            ["IIIA3", "T0", "N0", "M0"],
            ["IIIA3", "T4", "N0", "M0"],
            ["IIIA3", "T4", "N1", "M0"],

            ["IIIA4", "T0", "N2", "M0"],
            ["IIIA4", "T1", "N2", "M0"],
            ["IIIA4", "T1a", "N2", "M0"],
            ["IIIA4", "T1b", "N2", "M0"],
            ["IIIA4", "T1c", "N2", "M0"],
            ["IIIA4", "T2", "N2", "M0"],
            ["IIIA4", "T2a", "N2", "M0"],
            ["IIIA4", "T2b", "N2", "M0"],
            ["IIIA4", "T0", "N1", "M0"],
            ["IIIA4", "T3", "N1", "M0"],
            ["IIIA4", "T0", "N0", "M0"],
            ["IIIA4", "T4", "N0", "M0"],
            ["IIIA4", "T4", "N1", "M0"],

            // Stage IIIB
            ["IIIB", "T0", "N3", "M0"],
            ["IIIB", "T1", "N3", "M0"],
            ["IIIB", "T1a", "N3", "M0"],
            ["IIIB", "T1b", "N3", "M0"],
            ["IIIB", "T1c", "N3", "M0"],
            ["IIIB", "T2", "N3", "M0"],
            ["IIIB", "T2a", "N3", "M0"],
            ["IIIB", "T2b", "N3", "M0"],
            ["IIIB", "T0", "N2", "M0"],
            ["IIIB", "T3", "N2", "M0"],
            ["IIIB", "T4", "N2", "M0"],

            // Stage IIIC
            ["IIIC", "T0", "N3", "M0"],
            ["IIIC", "T3", "N3", "M0"],
            ["IIIC", "T4", "N3", "M0"],
    };

    /// <summary>
    /// This list decides whether the check runs. A stage not listed here returns early without any
    /// deficit, even if the TNM values are filled in.
    /// </summary>
    private static readonly string[] StagesToValidate = new string[]
    {
            "Okk",
            "0",
            "IA", "IA1", "IA2", "IA3",
            "IB",
            "IIA", "IIB",
            "IIIA", "IIIA1", "IIIA2", "IIIA3", "IIIA4",
            "IIIB",
            "IIIC",
            "IV", "IVA", "IVB",
    };

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        // Set to true by any rule that accepts the case. It stays false only when no table row and
        // no stage IV rule match.
        var flag = false;

        // All four values are trimmed before comparison, so surrounding spaces do not cause a
        // mismatch.
        string postopStadium = xmlCase.Diagnose.Postop_Stadium.Trim();

        // FirstOrDefault returns null when the stage is not listed. For example, IIIB continues,
        // while IIID or an empty string returns here.
        if (StagesToValidate.FirstOrDefault(x => x == postopStadium) == null)
        {
            return;
        }

        string postopT = xmlCase.Diagnose.Postop_T.Trim();
        string postopN = xmlCase.Diagnose.Postop_N.Trim();
        string postopM = xmlCase.Diagnose.Postop_M.Trim();

        // A linear scan that stops at the first matching row. For example, IB with T2a, N0, M0
        // matches a row and passes, while IB with T2b, N0, M0 matches none and is reported unless
        // a later rule applies.
        foreach (var combination in AllowedCombinations)
        {
            if (postopStadium == combination[0] &&
                postopT == combination[1] &&
                postopN == combination[2] &&
                postopM == combination[3])
            {
                flag = true;
                break;
            }
        }

        // "IV" ist in erlaubt wenn: M1
        if (postopStadium == "IV" && postopM == "M1")
        {
            // For the stage IV variants, T and N are not consulted. Lowercase input such as m1
            // does not match.
            flag = true;
        }

        // "IVA" ist in erlaubt wenn: M1a, M1b
        if (postopStadium == "IVA")
        {
            if (postopM == "M1a" || postopM == "M1b")
            {
                flag = true;
            }
        }

        // "IVB" ist in erlaubt wenn: M1c
        if (postopStadium == "IVB" && postopM == "M1c")
        {
            flag = true;
        }

        // Any accepting rule ends the evaluation without adding a problem.
        if (flag)
        {
            return;
        }

        // The stage is repeated in the comment text, and XmlValues gives the trimmed stage, T, N
        // and M in the same order as FieldNames.
        caseOverview.Problems.Add
        (
            new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Postop. UICC-Stadium; Postop. T; Postop. N; Postop. M",
                Comments = "Das postop. UICC-Stadium entspricht nicht den dokumentierten Postop. TNM Angaben. (" + postopStadium + ")",
                XmlValues = $"{postopStadium}; {postopT}; {postopN}; {postopM}"
            }
        );
    }
}
