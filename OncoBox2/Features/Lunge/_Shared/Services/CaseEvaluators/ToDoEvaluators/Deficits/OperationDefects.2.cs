/*
 * Reports operations whose date and OPS codes do not go together. One check finds an undated
 * operation carrying one of the listed lung OPS codes. The other finds a dated operation with no
 * code at all. Each matching operation adds its own deficit.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class OperationDefects
    : ICaseEvaluator
{
    /// <summary>
    /// The pipe-separated list is turned into individual codes by OpsValueParser.ExtractValues
    /// inside ContainsOpsCode.
    /// </summary>
    const string allOpsCodes = "5-319 | 5-320 | 5-323 | 5-324 | 5-325 | 5-327 | 5-328 | 5-406 | 5-407 | 5-986 | 5-987";

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var operations = xmlCase.Operation;

        // An undated operation is reported only when a code matches the list. Undated operations
        // with other codes, or with none, are not flagged.
        foreach (var item in operations.Where(op => string.IsNullOrEmpty(op.OP_Datum) && ContainsOpsCode(op)))
        {
            caseOverview.Problems.Add(
                new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Datum Operation; OPS-Code",
                    Comments = "Es wurde ein oder mehrere OPS-Codes dokumentiert aber kein Operationsdatum hinterlegt.",
                    XmlValues = $"leer; {string.Join("; ", item.OPS)}",
                });
        }

        // An operation with a date counts as uncoded when OPS is empty or every entry is null or
        // empty. The codes are not checked against the list here.
        foreach(var item in operations.Where(op => !string.IsNullOrEmpty(op.OP_Datum) && (op.OPS.Length == 0 || op.OPS.All(code => string.IsNullOrEmpty(code)))))
        {
            caseOverview.Problems.Add(
                new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Datum Operation; OPS-Code",
                    Comments = "Es wurde ein Operationsdatum dokumentiert aber kein OPS-Code hinterlegt.",
                    XmlValues = $"{item.OP_Datum.AsFormattedDate()}; leer",
                });
        }
    }

    /// <summary>
    /// Matches by prefix with StartsWith. If the extracted values include 5-320, then a code such
    /// as 5-320.1 matches it. The method returns true at the first match found.
    /// </summary>
    static bool ContainsOpsCode(OncoBoxLungePatientFallOperation op)
    {
        // The constant is parsed again on every call, that is once for each undated operation.
        var validCodes = OpsValueParser.ExtractValues(allOpsCodes);

        foreach (var code in op.OPS)
        {
            foreach (var validCode in validCodes)
            {
                if (code.StartsWith(validCode))
                {
                    return true;
                }
            }
        }

        return false;
    }
}
