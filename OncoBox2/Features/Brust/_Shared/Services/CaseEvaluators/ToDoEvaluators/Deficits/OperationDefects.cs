/*
 * Checks each operation of the case for an OPS code without an operation date, and for an
 * operation date without an OPS code. Each hit adds one Deficit to caseOverview.Problems. The two
 * predicates are exclusive: one needs OP_Datum empty and the other needs it non-empty, so a single
 * operation yields at most one deficit.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class OperationDefects : ICaseEvaluator
{
    public int Priority => 0;

    public void Evaluate(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        var operations = xmlCase.Operation;

        // A missing date only counts when the operation's OPS list also passes
        // OpsValueChecker.ValidOperationGroup against OPSCodes.All; all OPS entries are then
        // listed in XmlValues, joined by "; ".
        foreach (var op in operations
            .Where(op => HasNoOperationDate(op)
                         && OpsValueChecker.ValidOperationGroup(op, OPSCodes.All, x => x.OPS)))
        {
            caseOverview.Problems.Add(new()
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Datum Operation; OPS-Code",
                Comments = "Es wurde ein oder mehrere OPS-Codes dokumentiert aber kein Operationsdatum hinterlegt.",
                XmlValues = "leer" + "; " + String.Join("; ", op.OPS)
            });
        }

        foreach (var op in operations
            .Where(op =>
                        HasOperationDateWithoutOpsCode(op)))
        {
            caseOverview.Problems.Add(new()
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Datum Operation; OPS-Code",
                Comments = "Es wurde ein Operationsdatum dokumentiert aber kein OPS-Code hinterlegt.",
                XmlValues = op.OP_Datum.AsFormattedDate() + "; leer"
            });
        }

    }

    internal static bool HasNoOperationDate(Xml.Brust.OncoBoxBrustPatientFallOperation op)
    {
        // Null or empty counts as no date; a whitespace-only string counts as a date here.
        return string.IsNullOrEmpty(op.OP_Datum);
    }
    
    internal static bool HasOperationDateWithoutOpsCode(Xml.Brust.OncoBoxBrustPatientFallOperation op)
    {
        // True for a non-empty date when the OPS array is empty or every entry in it is null or
        // empty, for example OPS = { "", null }.
        return !string.IsNullOrEmpty(op.OP_Datum) && (op.OPS.Length == 0 || op.OPS.All(code => string.IsNullOrEmpty(code)));
    }

}
