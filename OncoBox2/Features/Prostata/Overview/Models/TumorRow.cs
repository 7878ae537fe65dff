/*
 * Holds one row of the tumour grid: four integer counters and, for each counter name, the list of
 * cases counted into it. GetValue and AddValue address the counters by their property names.
 * ValueColumns holds the same names, so Reset can give every column an empty case list before any
 * case is added.
 */
using OncoBox2.Features.Prostata._Shared.Models;

namespace OncoBox2.Features.Prostata.Overview.Models;

public class TumorRow
{
    public Dictionary<string, List<CaseOverview>> CasesByColumn { get; } = new();

    public TumorRow(TumorRowType rowType, string description)
    {
        RowType = rowType;
        Description = description;
        // Reset runs here so that CasesByColumn already has an empty list for each of the four
        // columns. Callers add to those lists directly and would otherwise hit a missing key.
        Reset();
    }

    public TumorRowType RowType { get; }

    public string Description { get; set; }

    public int PrimaryTumor { get; set; }
    public int LymphNodes { get; set; }
    public int Metastasis { get; set; }

    public int Total { get; set; }

    private void Reset()
    {
        PrimaryTumor = 0;
        LymphNodes = 0;
        Metastasis = 0;
        Total = 0;

        CasesByColumn.Clear();

        foreach (var columnName in ValueColumns)
        {
            CasesByColumn[columnName] = new List<CaseOverview>();
        }
    }

    public void SetCases(string columnName, IEnumerable<CaseOverview> cases)
    {
        CasesByColumn[columnName] = cases.ToList();
    }

    public int GetValue(string columnName)
    {
        return columnName switch
        {
            nameof(PrimaryTumor) => PrimaryTumor,
            nameof(LymphNodes) => LymphNodes,
            nameof(Metastasis) => Metastasis,
            nameof(Total) => Total,
            _ => 0,
        };
    }

    public static readonly string[] ValueColumns = new[]
    {
        nameof(PrimaryTumor),
        nameof(LymphNodes),
        nameof(Metastasis),
        nameof(Total),
    };

    public void AddValue(string columnName, int value)
    {
        switch (columnName)
        {
            case nameof(PrimaryTumor):
                PrimaryTumor += value;
                break;

            case nameof(LymphNodes):
                LymphNodes += value;
                break;

            case nameof(Metastasis):
                Metastasis += value;
                break;

            case nameof(Total):
                Total += value;
                break;

            // GetValue reads an unknown name as 0, but an unknown name here fails at once instead
            // of being silently dropped.
            default:
                throw new ArgumentOutOfRangeException(
                    nameof(columnName),
                    columnName,
                    "Unknown tumor column.");
        }
    }
}
