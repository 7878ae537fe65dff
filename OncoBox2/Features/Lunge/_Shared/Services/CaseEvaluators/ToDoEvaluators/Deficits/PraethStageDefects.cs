/*
 * Checks that the pretherapeutic UICC stage in the case XML fits its documented T, N and M values,
 * and adds a Deficit problem when it does not. Stages outside StagesToValidate are not checked at
 * all. Stages 0 to III must match a row of an exact stage/T/N/M table. The IV stages are judged
 * only by their M value.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class PraethStageDefects : ICaseEvaluator
{
    public int Priority => 0;

    /// <summary>
    /// Each row holds stage, T, N and M in that order. The values are compared as exact,
    /// case-sensitive strings after trimming. The loop stops at the first hit, so the row order
    /// does not matter.
    /// </summary>
    private static readonly string[][] AllowedCombinations
        =
        [
            ["Okk", "TX", "N0", "M0"],
            ["0", "Tis", "N0", "M0"],
            ["IA", "T1", "N0", "M0"],
            ["IA1", "T1mi", "N0", "M0"],
            ["IA1", "T1a", "N0", "M0"],
            ["IA2", "T1b", "N0", "M0"],
            ["IA3", "T1c", "N0", "M0"],
            ["IB", "T2a", "N0", "M0"],
            ["IIA", "T2b", "N0", "M0"],
            ["IIB", "T1", "N1", "M0"],
            ["IIB", "T1a", "N1", "M0"],
            ["IIB", "T1a", "N1", "M0"],
            ["IIB", "T1b", "N1", "M0"],
            ["IIB", "T1c", "N1", "M0"],
            ["IIB", "T2", "N1", "M0"],
            ["IIB", "T2a", "N1", "M0"],
            ["IIB", "T2b", "N1", "M0"],
            ["IIB", "T3", "N0", "M0"],
            ["IIIA", "T1", "N2", "M0"],
            ["IIIA", "T1a", "N2", "M0"],
            ["IIIA", "T1b", "N2", "M0"],
            ["IIIA", "T1c", "N2", "M0"],
            ["IIIA", "T2", "N2", "M0"],
            ["IIIA", "T2a", "N2", "M0"],
            ["IIIA", "T2b", "N2", "M0"],
            ["IIIA", "T3", "N1", "M0"],
            ["IIIA", "T4", "N0", "M0"],
            ["IIIA", "T4", "N1", "M0"],
            ["IIIA3", "T1", "N2", "M0"],
            ["IIIA3", "T1a", "N2", "M0"],
            ["IIIA3", "T1b", "N2", "M0"],
            ["IIIA3", "T1c", "N2", "M0"],
            ["IIIA3", "T2", "N2", "M0"],
            ["IIIA3", "T2a", "N2", "M0"],
            ["IIIA3", "T2b", "N2", "M0"],
            ["IIIA3", "T3", "N1", "M0"],
            ["IIIA3", "T4", "N0", "M0"],
            ["IIIA3", "T4", "N1", "M0"],
            ["IIIA4", "T1", "N2", "M0"],
            ["IIIA4", "T1a", "N2", "M0"],
            ["IIIA4", "T1b", "N2", "M0"],
            ["IIIA4", "T1c", "N2", "M0"],
            ["IIIA4", "T2", "N2", "M0"],
            ["IIIA4", "T2a", "N2", "M0"],
            ["IIIA4", "T2b", "N2", "M0"],
            ["IIIA4", "T3", "N1", "M0"],
            ["IIIA4", "T4", "N0", "M0"],
            ["IIIA4", "T4", "N1", "M0"],
            ["IIIB", "T1", "N3", "M0"],
            ["IIIB", "T1a", "N3", "M0"],
            ["IIIB", "T1b", "N3", "M0"],
            ["IIIB", "T1c", "N3", "M0"],
            ["IIIB", "T2", "N3", "M0"],
            ["IIIB", "T2a", "N3", "M0"],
            ["IIIB", "T2b", "N3", "M0"],
            ["IIIB", "T3", "N2", "M0"],
            ["IIIB", "T4", "N2", "M0"],
            ["IIIC", "T3", "N3", "M0"],
            ["IIIC", "T4", "N3", "M0"]
        ];

    /// <summary>
    /// IV, IVA and IVB appear here but not in the table, so they pass only through the M checks
    /// further down.
    /// </summary>
    private static readonly string[] StagesToValidate =
    [
        "Okk",
        "0",
        "IA",
        "IA1",
        "IA2",
        "IA3",
        "IB",
        "IIA",
        "IIB",
        "IIIA",
        "IIIA3",
        "IIIA4",
        "IIIB",
        "IIIC",
        "IV",
        "IVA",
        "IVB"
    ];

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        bool valid = false;

        string praethStadium = xmlCase.Diagnose.Praeth_Stadium.Trim();

        // A stage not in the list, for example an empty value, ends the check with no problem
        // recorded.
        if (StagesToValidate.FirstOrDefault(x => x == praethStadium) == null)
        {
            // No need to validate
            return;
        }

        string praethT = xmlCase.Diagnose.Praeth_T.Trim();
        string praethN = xmlCase.Diagnose.Praeth_N.Trim();
        string praethM = xmlCase.Diagnose.Praeth_M.Trim();

        // For example, stage "IIB" with "T3", "N0", "M0" matches the row IIB/T3/N0/M0. The same
        // values with "N1" match no row.
        foreach (string[] combination in AllowedCombinations)
        {
            if (praethStadium == combination[0] && praethT == combination[1] && praethN == combination[2] && praethM == combination[3])
            {
                valid = true;
                break;
            }
        }

        // Stage IV is accepted only with M exactly "M1", whatever T and N are. "IV" with "M1a"
        // stays invalid.
        if (praethStadium == "IV" && praethM == "M1")
        {
            valid = true;
        }

        // IVA accepts either "M1a" or "M1b". Any other M value leaves valid false.
        if (praethStadium == "IVA")
        {
            if (praethM == "M1a" || praethM == "M1b")
            {
                valid = true;
            }
        }

        // IVB needs "M1c" exactly.
        if (praethStadium == "IVB" && praethM == "M1c")
        {
            valid = true;
        }

        if (valid)
        {
            return;
        }

        // XmlValues lists the trimmed stage, T, N and M joined with "; ", in the same order as
        // FieldNames, so each value lines up with its field name.
        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Deficit,
            FieldNames = "Präth. UICC-Stadium; Präth. T; Präth. N; Präth. M",
            Comments       =
                "Das präth. UICC-Stadium entspricht nicht den dokumentierten präth. TNM Angaben. (" + praethStadium + ")",
            XmlValues      = praethStadium + "; " + praethT + "; " + praethN + "; " + praethM
        });
    }
}
