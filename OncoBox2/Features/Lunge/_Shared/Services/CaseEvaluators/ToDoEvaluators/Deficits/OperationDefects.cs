/*
 * Checks each operation entry for a mismatch between its date and its OPS codes, adding one
 * deficit per offending entry. There are two passes: the first finds entries with OPS codes but no
 * date, and the second finds entries with a date but no OPS code.
 */
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators;
using OncoBox2.Features._Shared.Util;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class OperationDefects : ICaseEvaluator 
{
    public int Priority => 0;

    /// <summary>
    /// This list is passed to OpsValueChecker.ValidOperationGroup together with a selector for the
    /// OPS array. The first pass reports an undated operation only when that call returns true.
    /// </summary>
    private const string allOpsCodes = "5-319 | 5-320 | 5-323 | 5-324 | 5-325 | 5-327 | 5-328 | 5-406 | 5-407 | 5-986 | 5-987";

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase) {
        
        var operationen = xmlCase.Operation;
        var isOperationOpsInvalid = operationen.Where(op => 
            IsOpsFilledOutWithoutDate(op) &&
            OpsValueChecker.ValidOperationGroup(op, allOpsCodes, x => x.OPS)
        );

        foreach (var x in isOperationOpsInvalid)
        {
            // All OPS entries of the operation are joined with "; ", including empty ones.
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Datum Operation; OPS-Code",
                Comments = "Es wurde ein oder mehrere OPS-Codes dokumentiert aber kein Operationsdatum hinterlegt.",
                XmlValues = "leer; " + string.Join("; ", x.OPS)
            });
        }

        var isOperationDateInvalid = operationen.Where(op => IsOperationDateFilledOutWithoutOps(op));

        foreach (var x in isOperationDateInvalid)
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Datum Operation; OPS-Code",
                Comments = "Es wurde ein Operationsdatum dokumentiert aber kein OPS-Code hinterlegt.",
                XmlValues = $"{x.OP_Datum.AsFormattedDate()}; leer"
            }); 
        }
    }

    static bool IsOpsFilledOutWithoutDate(OncoBoxLungePatientFallOperation op) {
        return string.IsNullOrEmpty(op.OP_Datum);
    }

    /// <summary>
    /// When a date is present, an empty OPS array or one whose entries are all null or empty counts
    /// as missing. For example, OPS ["", null] returns true and ["5-320"] returns false. Without a
    /// date the method returns false.
    /// </summary>
    static bool IsOperationDateFilledOutWithoutOps(OncoBoxLungePatientFallOperation op)
    {
        if (!string.IsNullOrEmpty(op.OP_Datum) && op.OPS.Length != 0)
        {
            return op.OPS.All(string.IsNullOrEmpty);
        }

        return !string.IsNullOrEmpty(op.OP_Datum);
    }
}
