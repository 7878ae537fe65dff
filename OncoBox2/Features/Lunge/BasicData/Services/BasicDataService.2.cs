/*
 * Fills a lung basic-data view model with case counts for the current filter. UpdateViewModel
 * walks every case from the data service and drops those that are unusable, undated, outside the
 * date range or undocumented when the filter requires documentation. It sends each remaining case
 * by category to helpers that increment a shared counter matrix and add the case to the matching
 * DataCases cell. Operative expertise records are then date-filtered, validated and counted in
 * their own row. Finally the matrix is copied into the BasicData table, whose row and column
 * indexes must equal the FilterType and ColumnType values.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Services.Util;
using OncoBox2.Features.Lunge.BasicData.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge.BasicData.Services;

public class BasicDataService(DataService dataService)
{
    private readonly DataService _dataService = dataService;

    /// <summary>
    /// Needs a model whose Filter is set. The counter matrix is created fresh on each call, so
    /// counts from earlier calls do not carry over into it.
    /// </summary>
    public void UpdateViewModel(ViewModel model)
    {
        var cases = _dataService.Cases;
        // Reset the model's BasicData before filling it
        model.ResetCaseData(cases.Count);
        // Create a set to keep track of patient IDs that have cases within the filter dates
        var uniquePatients = new HashSet<string>();

        // Start filling the basic data matrix
        var startDate = model.Filter.FromDate.BeginOfDay();
        var endDate = model.Filter.ToDate.EndOfDay();
        var filterSett = model.Filter;
        // Sized from the table itself so UpdateModelTable can copy it cell for cell; every count
        // starts at zero.
        var caseTotals = new int[model.BasicData.Rows.Count, model.BasicData.Columns.Count];

        // The category branches below test distinct values, so at most one runs per case; a case
        // of any other category still counts in MatchingCases but lands in no row.
        foreach (var c in cases)
        {
            if (ShouldSkipCase(c, startDate, endDate, filterSett))
            {
                continue;
            }

            model.MatchingCases++;
            // Add the patient ID to the set of unique patients
            if (!uniquePatients.Contains(c.PatientId))
            {
                uniquePatients.Add(c.PatientId);
                // MatchingPatients counts distinct PatientIds: two matching cases of one patient
                // give MatchingCases 2 but MatchingPatients 1.
                model.MatchingPatients++;
            }

            // primary and postop
            if (c.CaseCategory == LungeCaseCategory.PrimaryOp || c.CaseCategory == LungeCaseCategory.PrimaryPostop)
            {
                // Operated primaries take the preoperative category and postoperative primaries
                // the postoperative one; the enum value is used directly as the table column
                // index.
                var caseColumn = (int)(c.CaseCategory == LungeCaseCategory.PrimaryOp 
                                                ? c.BasicData.PreopTumorCategory 
                                                : c.BasicData.PostopTumorCategory);
                // Example: a PrimaryOp NSCLC case with category value 3 raises column 3,
                // Resection_PrimaryAny and Total in AllTumorEntities, PulmonaryResection and
                // NsclcTumors, which is nine increments in all.
                AddPrimaryCaseOperative(model, caseTotals, c, caseColumn);

                // NsclcTumors
                if (c.BasicData.IsNonSmallCellTumor)
                {
                    AddPrimaryCaseLargeTumor(model, caseTotals, c, caseColumn);
                }
            }
            
            // non Operative
            if (c.CaseCategory == LungeCaseCategory.NonOperative || c.CaseCategory == LungeCaseCategory.DeathWithoutSurgery)
            {
                // For these two categories only the preoperative category picks the column.
                var caseColumn = (int)c.BasicData.PreopTumorCategory;
                AddPrimaryCaseNonOperative(model, caseTotals, c, caseColumn);

                // NsclcTumors
                if (c.BasicData.IsNonSmallCellTumor)
                {
                    AddPrimaryCaseLargeTumor(model, caseTotals, c, caseColumn);
                }
            }

            // non-primary
            if (c.CaseCategory == LungeCaseCategory.NonPrimartyPostopOutsideNText || c.CaseCategory == LungeCaseCategory.NonPrimaryNonOperative)
            {
                // Non-primary cases have no category column and go only to the
                // PrimaryResection_NonPrimary and Total columns.
                AddNonPrimaryCase(model, caseTotals, c);

                // NsclcTumors
                if (c.BasicData.IsNonSmallCellTumor)
                {
                    AddNonPrimaryCaseLargeTumor(model, caseTotals, c);
                }
            }
        }

        // Expertise records never pass through ShouldSkipCase, so the documentation-done flag does
        // not apply to them.
        foreach (var surExp in _dataService.OperativeExpertise)
        {
            if (ShouldSkipSurgicalExpertise(surExp, startDate, endDate))
            {
                continue;
            }
            // The date check runs first, so only records inside the range reach the validator.
            if (!OperativeExpertiseValidator.IsValid(surExp))
            {
                continue; // Skip invalid expertises
            }
            AddSurgicalExpertise(model, caseTotals, surExp);
        }

        // The table is written once, after every case and expertise has been counted.
        UpdateModelTable(model.BasicData, caseTotals);
    }

    /// <summary>
    /// Counts a non-primary NSCLC case in the NsclcTumors row under the non-primary column and the
    /// total, mirroring the first block of AddNonPrimaryCase.
    /// </summary>
    private static void AddNonPrimaryCaseLargeTumor(ViewModel model, int[,] caseTotals, CaseOverview c)
    {
        const int row = (int)FilterType.NsclcTumors;
        const int totalColumn = (int)ColumnType.Total;
        const int nonPrimary = (int)ColumnType.PrimaryResection_NonPrimary;

        caseTotals[row, nonPrimary]++;
        model.DataCases[row, nonPrimary].Add(c);
        caseTotals[row, totalColumn]++;
        model.DataCases[row, totalColumn].Add(c);
    }

    /// <summary>
    /// Every non-primary case counts in AllTumorEntities. PulmonaryResection and NonOperative
    /// depend on two separate flags, so a case may land in both of those rows, in one of them or in
    /// neither.
    /// </summary>
    private static void AddNonPrimaryCase(ViewModel model, int[,] caseTotals, CaseOverview c)
    {
        const int rowAll = (int)FilterType.AllTumorEntities;
        const int rowResection = (int)FilterType.PulmonaryResection;
        const int rowNonOperative = (int)FilterType.NonOperative;
        const int totalColumn = (int)ColumnType.Total;
        const int nonPrimary = (int)ColumnType.PrimaryResection_NonPrimary;

        caseTotals[rowAll, nonPrimary]++;
        model.DataCases[rowAll, nonPrimary].Add(c);
        caseTotals[rowAll, totalColumn]++;
        model.DataCases[rowAll, totalColumn].Add(c);

        if (c.BasicData.IsNonPrimaryOperative)
        {
            caseTotals[rowResection, nonPrimary]++;
            model.DataCases[rowResection, nonPrimary].Add(c);
            caseTotals[rowResection, totalColumn]++;
            model.DataCases[rowResection, totalColumn].Add(c);
        }

        if (c.BasicData.IsNonPrimaryNonOperative)
        {
            caseTotals[rowNonOperative, nonPrimary]++;
            model.DataCases[rowNonOperative, nonPrimary].Add(c);
            caseTotals[rowNonOperative, totalColumn]++;
            model.DataCases[rowNonOperative, totalColumn].Add(c);
        }
    }

    /// <summary>
    /// Adds the case to the NsclcTumors row under its category, the any-primary column and the
    /// total; column 0 adds nothing, which fits UpdateModelTable never writing column 0.
    /// </summary>
    private static void AddPrimaryCaseLargeTumor(ViewModel model, int[,] caseTotals, CaseOverview c, int caseColumn)
    {
        const int row = (int)FilterType.NsclcTumors;
        const int anyPrimary = (int)ColumnType.Resection_PrimaryAny;
        const int totalColumn = (int)ColumnType.Total;

        if (caseColumn == 0)
        {
            // no values for unclear tum category
            return;
        }

        caseTotals[row, caseColumn]++;
        model.DataCases[row, caseColumn].Add(c);
        caseTotals[row, anyPrimary]++;
        model.DataCases[row, anyPrimary].Add(c);
        caseTotals[row, totalColumn]++;
        model.DataCases[row, totalColumn].Add(c);
    }

    /// <summary>
    /// Works like AddPrimaryCaseOperative, except that the second row is NonOperative instead of
    /// PulmonaryResection.
    /// </summary>
    private static void AddPrimaryCaseNonOperative(ViewModel model, int[,] caseTotals, CaseOverview c, int caseColumn)
    {
        const int rowAll = (int)FilterType.AllTumorEntities;
        const int rowNonOperative = (int)FilterType.NonOperative;
        const int anyPrimary = (int)ColumnType.Resection_PrimaryAny;
        const int totalColumn = (int)ColumnType.Total;

        if (caseColumn == 0)
        {
            // no values for unclear tum category
            return;
        }

        caseTotals[rowAll, caseColumn]++;
        model.DataCases[rowAll, caseColumn].Add(c);
        caseTotals[rowAll, anyPrimary]++;
        model.DataCases[rowAll, anyPrimary].Add(c);
        caseTotals[rowAll, totalColumn]++;
        model.DataCases[rowAll, totalColumn].Add(c);

        caseTotals[rowNonOperative, caseColumn]++;
        model.DataCases[rowNonOperative, caseColumn].Add(c);
        caseTotals[rowNonOperative, anyPrimary]++;
        model.DataCases[rowNonOperative, anyPrimary].Add(c);
        caseTotals[rowNonOperative, totalColumn]++;
        model.DataCases[rowNonOperative, totalColumn].Add(c);
    }

    /// <summary>
    /// Each counter increment is paired with adding the case to DataCases, so a cell's count equals
    /// the number of cases listed for it, provided both start empty.
    /// </summary>
    private static void AddPrimaryCaseOperative(ViewModel model, int[,] caseTotals, CaseOverview c, int caseColumn)
    {
        const int rowAll = (int)FilterType.AllTumorEntities;
        const int rowResection = (int)FilterType.PulmonaryResection;
        const int anyPrimary = (int)ColumnType.Resection_PrimaryAny;
        const int totalColumn = (int)ColumnType.Total;

        if (caseColumn == 0)
        {
            // no values for unclear tum category
            return;
        }

        caseTotals[rowAll, caseColumn]++;
        model.DataCases[rowAll, caseColumn].Add(c);
        caseTotals[rowAll, anyPrimary]++;
        model.DataCases[rowAll, anyPrimary].Add(c);
        caseTotals[rowAll, totalColumn]++;
        model.DataCases[rowAll, totalColumn].Add(c);

        caseTotals[rowResection, caseColumn]++;
        model.DataCases[rowResection, caseColumn].Add(c);
        caseTotals[rowResection, anyPrimary]++;
        model.DataCases[rowResection, anyPrimary].Add(c);
        caseTotals[rowResection, totalColumn]++;
        model.DataCases[rowResection, totalColumn].Add(c);
    }

    /// <summary>
    /// Copies counts by index starting at column 1, so the table's first column keeps its contents;
    /// the matrix was sized from this same table, so every index fits.
    /// </summary>
    private void UpdateModelTable(System.Data.DataTable tbl, int[,] caseTotals)
    {
        for (var row = 0; row < tbl.Rows.Count; row++)
        {
            for (var column = 1; column < tbl.Columns.Count; column++)
            {
                tbl.Rows[row][column] = caseTotals[row, column];
            }
        }
    }

    /// <summary>
    /// Both bounds are inclusive, so a case dated exactly at startDate or endDate is kept. A case
    /// with no date from CaseDateUtil is always skipped.
    /// </summary>
    public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
    {
        if (c.IsNotUsable)
        {
            return true;
        }

        var dateOpDate = CaseDateUtil.GetCaseDate(c);
        if (dateOpDate == null)
        {
            return true;
        }

        if (dateOpDate != null && dateOpDate < startDate)
        {
            return true;
        }

        if (dateOpDate != null && dateOpDate > endDate)
        {
            return true;
        }

        if (filter.OnlyDocumentationDone && !c.IsDocumentationDone)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Expertise records have no category columns, so only the Total cell of their row is counted;
    /// their detail list is model.SurgicalExpertises rather than DataCases.
    /// </summary>
    private static void AddSurgicalExpertise(ViewModel model, int[,] caseTotals, OncoBox2.Xml.Lunge.OncoBoxLungeOperative_Expertise surExp)
    {
        caseTotals[(int)FilterType.SupplementaryOperativeExpertise, (int)ColumnType.Total]++;
        model.SurgicalExpertises.Add(new SurgicalExpertiseModel(surExp));
    }

    /// <summary>
    /// Uses the same inclusive bounds as ShouldSkipCase, applied directly to OP_Datum.
    /// </summary>
    public static bool ShouldSkipSurgicalExpertise(OncoBoxLungeOperative_Expertise surExp, DateTime startDate, DateTime endDate)
    {
        if (surExp.OP_Datum < startDate || surExp.OP_Datum > endDate)
        {
            return true;
        }
        return false;
    }
}
