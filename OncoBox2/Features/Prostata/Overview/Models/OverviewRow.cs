/*
 * Keeps one row of the prostate overview: a count and a case list per column, both looked up by
 * the column's property name. The constructor fills an empty list for every column, including
 * "Total". AddValue and GetValue work on the counts, and SetCases works on the lists. Neither
 * touches the other, so callers must keep a column's count and its cases in step.
 */
using OncoBox2.Features.Prostata._Shared.Models;

namespace OncoBox2.Features.Prostata.Overview.Models;

public class OverviewRow
{
    /// <summary>
    /// After construction this holds an empty list for each name in ValueColumns and for "Total",
    /// so reading any of those keys never misses.
    /// </summary>
    public Dictionary<string, List<CaseOverview>> CasesByColumn { get; } = new();

    public OverviewRow(OverviewRowType rowType, string description)
    {
        RowType = rowType;
        Description = description;
        Reset();
    }

    public OverviewRowType RowType { get; }

    public string Description { get; set; }

    public int AuditYear { get; set; }
    public int AuditYearMinus1 { get; set; }
    public int AuditYearMinus2 { get; set; }
    public int AuditYearMinus3 { get; set; }
    public int AuditYearMinus4 { get; set; }
    public int FiveToNineYearsBeforeAudit { get; set; }
    public int MoreThanNineYearsBeforeAudit { get; set; }
    public int UnknownDate { get; set; }

    public int Total { get; set; }

    private void Reset()
    {
        AuditYear = 0;
        AuditYearMinus1 = 0;
        AuditYearMinus2 = 0;
        AuditYearMinus3 = 0;
        AuditYearMinus4 = 0;
        FiveToNineYearsBeforeAudit = 0;
        MoreThanNineYearsBeforeAudit = 0;
        UnknownDate = 0;
        Total = 0;

        CasesByColumn.Clear();

        // "Total" is appended because it is not in ValueColumns but still needs its own case list.
        foreach (var columnName in ValueColumns.Append("Total"))
        {
            CasesByColumn[columnName] = new List<CaseOverview>();
        }
    }

    /// <summary>
    /// Replaces the column's list rather than adding to it; an unknown name adds a new key, and no
    /// count changes.
    /// </summary>
    public void SetCases(string columnName, IEnumerable<CaseOverview> cases)
    {
        CasesByColumn[columnName] = cases.ToList();
    }

    public int GetValue(string columnName)
    {
        // An unknown name yields 0 here, whereas AddValue throws for the same name.
        return columnName switch
        {
            nameof(AuditYear) => AuditYear,
            nameof(AuditYearMinus1) => AuditYearMinus1,
            nameof(AuditYearMinus2) => AuditYearMinus2,
            nameof(AuditYearMinus3) => AuditYearMinus3,
            nameof(AuditYearMinus4) => AuditYearMinus4,
            nameof(FiveToNineYearsBeforeAudit) => FiveToNineYearsBeforeAudit,
            nameof(MoreThanNineYearsBeforeAudit) => MoreThanNineYearsBeforeAudit,
            nameof(UnknownDate) => UnknownDate,
            nameof(Total) => Total,
            _ => 0,
        };
    }

    /// <summary>
    /// Total is left out, so Total is not summed from these columns and has to be filled through
    /// AddValue("Total", ...).
    /// </summary>
    public static readonly string[] ValueColumns = new[]
    {
        nameof(AuditYear),
        nameof(AuditYearMinus1),
        nameof(AuditYearMinus2),
        nameof(AuditYearMinus3),
        nameof(AuditYearMinus4),
        nameof(FiveToNineYearsBeforeAudit),
        nameof(MoreThanNineYearsBeforeAudit),
        nameof(UnknownDate),
    };

    /// <summary>
    /// Adds to the current count, so AddValue("AuditYear", 2) called twice gives 4; adding to a
    /// year column leaves Total unchanged.
    /// </summary>
    public void AddValue(string columnName, int value)
    {
        switch (columnName)
        {
            case nameof(AuditYear):
                AuditYear += value;
                break;

            case nameof(AuditYearMinus1):
                AuditYearMinus1 += value;
                break;

            case nameof(AuditYearMinus2):
                AuditYearMinus2 += value;
                break;

            case nameof(AuditYearMinus3):
                AuditYearMinus3 += value;
                break;

            case nameof(AuditYearMinus4):
                AuditYearMinus4 += value;
                break;

            case nameof(FiveToNineYearsBeforeAudit):
                FiveToNineYearsBeforeAudit += value;
                break;

            case nameof(MoreThanNineYearsBeforeAudit):
                MoreThanNineYearsBeforeAudit += value;
                break;

            case nameof(UnknownDate):
                UnknownDate += value;
                break;

            case nameof(Total):
                Total += value;
                break;

            default:
                throw new ArgumentOutOfRangeException(
                    nameof(columnName),
                    columnName,
                    "Unknown overview column.");
        }
    }
}
