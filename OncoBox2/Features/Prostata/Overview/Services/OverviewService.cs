/*
 * Turns the loaded cases into the data for both grids. UpdateViewModel filters the cases once,
 * then builds the year-bracket overview rows and the tumour rows from that same filtered list, and
 * stores them on the model with the counters. Each row keeps, per column, the cases that produced
 * its count, so a count can be listed later. Rows are created fresh on every call and replace the
 * model's lists. The year classification throws for cases after the audit year, so filtering must
 * run before the overview build.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Features.Prostata._Shared.Services;
using OncoBox2.Features.Prostata._Shared.Services.Util;
using OncoBox2.Features.Prostata.Overview.Models;
using System.ComponentModel;

namespace OncoBox2.Features.Prostata.Overview.Services;

public class OverviewService
{
    private readonly DataService _dataService;

    public OverviewService(DataService dataService)
    {
        _dataService = dataService;
    }

    public void UpdateViewModel(ViewModel model)
    {
        var auditYear = _dataService.AuditYear;

        // TotalCases counts every loaded case, while MatchingCases counts only the cases that pass
        // the filter.
        model.TotalCases = _dataService.Cases.Count;

        var matchedCases = FilterCases(model.Filter, auditYear, out var matchingPatients);
        model.MatchingCases = matchedCases.Count;
        model.MatchingPatients = matchingPatients;

        model.OverviewRows = BuildOverviewRows(matchedCases, auditYear);
        model.TumorRows = BuildTumorRows(matchedCases);
    }

    private List<CaseOverview> FilterCases(
        FilterSettings filter,
        int auditYear,
        out int uniquePatientCount)
    {
        var startDate = filter.FromDate.BeginOfDay();
        var endDate = filter.ToDate.EndOfDay();

        var matchedCases = new List<CaseOverview>();
        // Patients are counted by distinct PatientId. For example, three matching cases from two
        // patients give MatchingCases 3 and MatchingPatients 2.
        var uniquePatients = new HashSet<string>();

        foreach (var c in _dataService.Cases)
        {
            if (ShouldSkipCase(c, startDate, endDate, filter, auditYear))
                continue;

            matchedCases.Add(c);
            uniquePatients.Add(c.PatientId);
        }

        uniquePatientCount = uniquePatients.Count;
        return matchedCases;
    }

    private BindingList<OverviewRow> BuildOverviewRows(
        List<CaseOverview> matchedCases,
        int auditYear)
    {
        var rows = MakeOverviewRows();
        // Each row type is created once in MakeOverviewRows; a duplicate type would make
        // ToDictionary throw.
        var rowByType = rows.ToDictionary(row => row.RowType);

        foreach (var c in matchedCases)
        {
            var yearColumn = GetOverviewYearColumn(c, auditYear);

            // Every matched case enters TotalCases. The other rows are independent checks, so one
            // case can appear in several rows, but always in the same year column.
            AddOverviewCase(rowByType[OverviewRowType.TotalCases], yearColumn, c);

            if (c.IsNotRelevant)
                AddOverviewCase(rowByType[OverviewRowType.NotRelevant], yearColumn, c);

            if (c.IsNotUsable)
                AddOverviewCase(rowByType[OverviewRowType.NotUsable], yearColumn, c);

            if (c.IsUsableAndRelevant)
            {
                AddOverviewCase(rowByType[OverviewRowType.Usable], yearColumn, c);

                // WithoutDeficit is a subset of Usable: it holds only usable-and-relevant cases
                // that have no deficits.
                if (c.TotalDeficits == 0)
                    AddOverviewCase(rowByType[OverviewRowType.WithoutDeficit], yearColumn, c);
            }

            if (c.TotalDeficits > 0)
            {
                // The Deficits and Warnings rows add the case's count rather than 1, but list the
                // case only once. For example, a case with 3 deficits adds 3 to its year column
                // and one entry to that column's case list.
                AddOverviewCase(
                    rowByType[OverviewRowType.Deficits],
                    yearColumn,
                    c,
                    valueIncrement: c.TotalDeficits);
            }

            if (c.TotalWarnings > 0)
            {
                AddOverviewCase(
                    rowByType[OverviewRowType.Warnings],
                    yearColumn,
                    c,
                    valueIncrement: c.TotalWarnings);
            }
        }

        // Totals are summed only after all cases are counted, so each column holds its final
        // value. Because ComputeRowTotal adds to Total, running it twice would double the totals.
        foreach (var row in rows)
            ComputeRowTotal(row);

        return new BindingList<OverviewRow>(rows);
    }

    private BindingList<TumorRow> BuildTumorRows(List<CaseOverview> matchedCases)
    {
        var rows = MakeTumorRows();
        var rowByType = rows.ToDictionary(row => row.RowType);

        var uniquePrimaryTumors = new HashSet<string>();
        var uniqueLymphNodes = new HashSet<string>();
        var uniqueMetastasis = new HashSet<string>();
        var uniquePatients = new HashSet<string>();

        foreach (var c in matchedCases)
        {
            // The tumour grid counts only usable-and-relevant cases that are primary or
            // non-primary; all other matched cases are left out here.
            if (!c.IsUsableAndRelevant)
                continue;

            if (!c.IsPrimaryCase && !c.IsNonPrimaryCase)
                continue;

            // A case with several manifestations is counted in each matching column.
            if (c.IsTumorPrimary)
            {
                AddTumorCaseToRows(rowByType, c, columnName: "PrimaryTumor", uniqueTumors: uniquePrimaryTumors);
            }

            if (c.IsTumorLymphNodes)
            {
                AddTumorCaseToRows(rowByType, c, columnName: "LymphNodes", uniqueTumors: uniqueLymphNodes);
            }

            if (c.IsTumorMetastasis)
            {
                AddTumorCaseToRows(rowByType, c, columnName: "Metastasis", uniqueTumors: uniqueMetastasis);
            }

            // The Total column counts each case once, however many manifestation columns it added
            // to. It also counts cases with no manifestation at all.
            AddTumorCase(
                c.IsPrimaryCase
                    ? rowByType[TumorRowType.PrimaryCases]
                    : rowByType[TumorRowType.NonPrimaryCases],
                "Total",
                c);

            AddTumorCase(rowByType[TumorRowType.TotalCases], "Total", c);

            // The patients row's Total counts a patient only at the first case that has any
            // manifestation. For example, two such cases of one patient add 1. This set is
            // separate from the per-column sets, so one patient can count in several manifestation
            // columns and still only once in Total.
            if ((c.IsTumorPrimary || c.IsTumorLymphNodes || c.IsTumorMetastasis) &&
                uniquePatients.Add(c.PatientId))
            {
                AddTumorCase(rowByType[TumorRowType.TotalPatients], "Total", c);
            }
        }

        return new BindingList<TumorRow>(rows);
    }

    private static List<OverviewRow> MakeOverviewRows()
    {
        return new List<OverviewRow>
        {
            new(OverviewRowType.TotalCases, "Falldatensätze gesamt"),
            new(OverviewRowType.NotRelevant, "Falldatensätze ohne Relevanz"),
            new(OverviewRowType.NotUsable, "Falldatensätze nicht verwertbar"),
            new(OverviewRowType.Usable, "Falldatensätze verwertbar"),
            new(OverviewRowType.WithoutDeficit, "      <size=-1>davon ohne Defizit</size>"),
            new(OverviewRowType.Deficits, "Anzahl Defizite"),
            new(OverviewRowType.Warnings, "Anzahl Hinweise"),
        };
    }

    private static List<TumorRow> MakeTumorRows()
    {
        return new List<TumorRow>
        {
            new(TumorRowType.PrimaryCases, "Primärfälle"),
            new(TumorRowType.NonPrimaryCases, "Nicht-Primärfälle"),
            new(TumorRowType.TotalCases, "Gesamt Fälle"),
            new(TumorRowType.TotalPatients, "Gesamt Patienten"),
        };
    }

    private static bool ShouldSkipCase(
        CaseOverview c,
        DateTime startDate,
        DateTime endDate,
        FilterSettings filter,
        int auditYear)
    {
        // Dated cases are skipped when they fall before the start, after the end, or in a year
        // past the audit year. Undated cases pass those checks and are kept only when
        // ShowCasesWithoutDate is set.
        var caseDate = CaseDateUtil.GetCaseDate(c);

        if (caseDate.HasValue && caseDate.Value < startDate)
            return true;

        if (caseDate.HasValue && caseDate.Value > endDate)
            return true;

        // GetOverviewYearColumn depends on this check removing later years, even when endDate lies
        // past the audit year.
        if (caseDate.HasValue &&
            caseDate.Value.Year > auditYear)
        {
            return true;
        }

        if (!caseDate.HasValue &&
            !filter.ShowCasesWithoutDate)
        {
            return true;
        }

        // A case that is neither primary nor non-primary passes both of these checks.
        if (c.IsPrimaryCase &&
            !filter.UsePrimaryCase)
        {
            return true;
        }

        if (c.IsNonPrimaryCase &&
            !filter.UseNonPrimaryCase)
        {
            return true;
        }

        if (filter.OnlyDocumentationDone &&
            !c.IsDocumentationDone)
        {
            return true;
        }

        return false;
    }

    private static void AddOverviewCase(
        OverviewRow row,
        string columnName,
        CaseOverview c,
        int valueIncrement = 1)
    {
        // The value and the case list are updated together so that a count and its listed cases
        // stay paired.
        row.AddValue(columnName, valueIncrement);
        row.CasesByColumn[columnName].Add(c);
    }

    private static void ComputeRowTotal(OverviewRow row)
    {
        // A case sits in one year column per row, so Total's case list holds each listed case
        // once.
        foreach (var columnName in OverviewRow.ValueColumns)
        {
            row.AddValue("Total", row.GetValue(columnName));
            row.CasesByColumn["Total"]
                .AddRange(row.CasesByColumn[columnName]);
        }
    }

    private static void AddTumorCase(
        TumorRow row,
        string columnName,
        CaseOverview c)
    {
        row.AddValue(columnName, 1);
        row.CasesByColumn[columnName].Add(c);
    }

    private static void AddTumorCaseToRows(
        Dictionary<TumorRowType, TumorRow> rowByType,
        CaseOverview c,
        string columnName,
        HashSet<string> uniqueTumors)
    {
        AddTumorCase(
            c.IsPrimaryCase
                ? rowByType[TumorRowType.PrimaryCases]
                : rowByType[TumorRowType.NonPrimaryCases],
            columnName,
            c);

        AddTumorCase(rowByType[TumorRowType.TotalCases], columnName, c);

        // Each manifestation column has its own patient set, so the patients row counts a patient
        // once per column, at the first case that has that manifestation.
        if (uniqueTumors.Add(c.PatientId))
        {
            AddTumorCase(rowByType[TumorRowType.TotalPatients], columnName, c);
        }
    }

    /// <summary>
    /// The returned names are the keys used by AddValue and CasesByColumn. For example, a year
    /// difference of 3 gives AuditYearMinus3, 7 gives FiveToNineYearsBeforeAudit, and 12 gives
    /// MoreThanNineYearsBeforeAudit.
    /// </summary>
    private static string GetOverviewYearColumn(CaseOverview c, int auditYear)
    {
        var caseYear = CaseDateUtil.GetCaseYear(c);

        if (!caseYear.HasValue)
            return "UnknownDate";

        // This depends on FilterCases having already removed dated cases after the audit year.
        if (caseYear > auditYear)
        {
            throw new InvalidOperationException(
                "Future cases should be filtered before year classification.");
        }

        var yearDifference = auditYear - caseYear.Value;

        return yearDifference switch
        {
            0 => "AuditYear",
            1 => "AuditYearMinus1",
            2 => "AuditYearMinus2",
            3 => "AuditYearMinus3",
            4 => "AuditYearMinus4",
            >= 5 and <= 9 => "FiveToNineYearsBeforeAudit",
            _ => "MoreThanNineYearsBeforeAudit",
        };
    }
}
