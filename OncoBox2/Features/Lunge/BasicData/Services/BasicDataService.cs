/*
 * Rebuilds the lung basic-data table from the cases and operative expertise entries held by
 * DataService. UpdateViewModel resets the view model's counters and filters cases by usability,
 * date range and, optionally, documentation status. It then sorts the matches by case category
 * into center, non-primary and non-small-cell groups. Each group becomes a row whose stage, total
 * and non-primary columns hold both a count string and the underlying case list. Expertise entries
 * are filtered by operation date and a validator, counted into a final row and mapped to display
 * models.
 */
using System.ComponentModel;
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Services.Util;
using OncoBox2.Features.Lunge.BasicData.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge.BasicData.Services;

public class BasicDataService
{
    private readonly DataService _dataService;

    public BasicDataService(DataService dataService)
    {
        _dataService = dataService;
    }

    public void UpdateViewModel(ViewModel model)
    {
        // TotalCases counts every loaded case before filtering; the two matching counters are
        // zeroed because GetMatchedCases increments them in place.
        model.TotalCases = _dataService.Cases.Count;
        model.MatchingCases = 0;
        model.MatchingPatients = 0;

        DateTime startDate = model.Filter.FromDate.BeginOfDay();
        DateTime endDate = model.Filter.ToDate.EndOfDay();
        FilterSettings filter = model.Filter;

        List<CaseOverview> matchedCases = GetMatchedCases(model, startDate, endDate, filter);
        IReadOnlyList<OncoBoxLungeOperative_Expertise> surgicalExpertises =
            GetSurgicalExpertises(startDate, endDate);

        // The expertise count feeds the last table row, and the same filtered list is mapped to
        // display models below.
        model.BasicData.BasicUpperDataBindingList = BuildTableDatasource(matchedCases, surgicalExpertises.Count);
        model.BasicData.SurgicalExpertises = surgicalExpertises
            .Select(surgicalExpertise => new SurgicalExpertiseModel(surgicalExpertise))
            .ToList();
    }

    /// <summary>
    /// Walks all cases once, counting each kept case and each distinct PatientId; a patient with
    /// three kept cases adds 3 to MatchingCases but 1 to MatchingPatients.
    /// </summary>
    private List<CaseOverview> GetMatchedCases(
        ViewModel model,
        DateTime startDate,
        DateTime endDate,
        FilterSettings filter)
    {
        List<CaseOverview> matchedCases = [];
        HashSet<string> matchedPatientIds = [];

        foreach (CaseOverview c in _dataService.Cases)
        {
            bool skipCase = ShouldSkipCase(c, startDate, endDate, filter);
            if (skipCase)
            {
                continue;
            }

            model.MatchingCases++;

            // Add returns false for a patient already seen, so MatchingPatients stays a count of
            // distinct patients.
            bool addedNewPatientId = matchedPatientIds.Add(c.PatientId);
            if (addedNewPatientId)
            {
                model.MatchingPatients++;
            }

            matchedCases.Add(c);
        }

        return matchedCases;
    }

    /// <summary>
    /// Cases in categories ONV and ONN are operative center cases, NO and
    /// CategoryONPatientKeinGewebe are non-operative, and R and F are non-primary; a case in any
    /// other category appears in no row.
    /// </summary>
    private BindingList<BDUpperRow> BuildTableDatasource(List<CaseOverview> matchedCases, int surgicalExpertiseCount)
    {
        List<CaseOverview> operativeCenterCases = matchedCases
            .Where(c => c.CaseCategory is
                           LungeCaseCategory.CategoryONV
                           or LungeCaseCategory.CategoryONN)
            .ToList();
        List<CaseOverview> nonOperativeCenterCases = matchedCases
            .Where(c => c.CaseCategory is
                        LungeCaseCategory.NO
                        or LungeCaseCategory.CategoryONPatientKeinGewebe)
            .ToList();
        List<CaseOverview> nonPrimaryCases = matchedCases
            .Where(c => c.CaseCategory is
                        LungeCaseCategory.R
                        or LungeCaseCategory.F)
            .ToList();
        // The two flags are checked independently, so a non-primary case may land in both
        // sub-lists or in neither.
        List<CaseOverview> nonPrimaryOperativeCenterCases = nonPrimaryCases
            .Where(c => c.BasicData.IsNonPrimaryOperative)
            .ToList();
        List<CaseOverview> nonPrimaryNonOperativeCenterCases = nonPrimaryCases
            .Where(c => c.BasicData.IsNonPrimaryNonOperative)
            .ToList();

        // Union uses the type's default equality, so DistinctBy on Id also removes separate
        // objects that share an Id.
        List<CaseOverview> centerCaseRowCases = operativeCenterCases
            .Union(nonOperativeCenterCases)
            .DistinctBy(c => c.Id)
            .ToList();
        // The non-small-cell row takes its primary side from center cases and its non-primary side
        // from all non-primary cases with the same flag.
        List<CaseOverview> nonSmallCellTumorRowCases = centerCaseRowCases
            .Where(c => c.BasicData.IsNonSmallCellTumor)
            .ToList();
        List<CaseOverview> nonSmallCellTumorCases = nonPrimaryCases
            .Where(c => c.BasicData.IsNonSmallCellTumor)
            .ToList();

        // Row order is fixed: combined center row, its operative and non-operative parts, the
        // non-small-cell subset, then the expertise row.
        return new BindingList<BDUpperRow>(new List<BDUpperRow>
        {
            BuildCaseRow("<br><b>Zentrumsfälle</b><br><nbsp>",
                centerCaseRowCases, nonPrimaryCases),
            BuildCaseRow(
                @"<nbsp><nbsp><nbsp><nbsp>Operative Zentrumsfälle mit<br><nbsp><nbsp><nbsp><nbsp>anatomischer Lungenresektion<br><nbsp><nbsp><nbsp><nbsp>(OPS: 5-323 bis 5-328)",
                operativeCenterCases,
                nonPrimaryOperativeCenterCases),
            BuildCaseRow("<nbsp><nbsp><nbsp><nbsp>Nicht-operative Zentrumsfälle",
                nonOperativeCenterCases,
                nonPrimaryNonOperativeCenterCases),
            BuildCaseRow("<b>Teilmenge Zentrumsfälle - nichtkleinzellige Tumoren</b><br>(optionale Angabe)",
                nonSmallCellTumorRowCases,
                nonSmallCellTumorCases),
            BuildOperativeExpertiseRow(surgicalExpertiseCount)
        });
    }

    /// <summary>
    /// Only primary cases whose stage is one of the nine listed categories count toward
    /// PrimaryTotal and Gesamt. Gesamt is the Id-distinct union of those staged cases and the
    /// non-primary list; for example, 5 staged primary and 2 non-primary cases give PrimaryTotal 5,
    /// NonPrimary 2 and Gesamt 7.
    /// </summary>
    private BDUpperRow BuildCaseRow(
        string description,
        List<CaseOverview> primaryCases,
        List<CaseOverview> nonPrimaryCases)
    {
        var row = new BDUpperRow
        {
            DescriptionText = description
        };

        List<CaseOverview> primaryTumorCategoryCases = SetPrimaryTumorCategoryColumns(row, primaryCases);
        SetColumn(row, "PrimaryTotal", primaryTumorCategoryCases);
        SetColumn(row, "NonPrimary", nonPrimaryCases);
        List<CaseOverview> totalCases = primaryTumorCategoryCases
            .Union(nonPrimaryCases)
            .DistinctBy(c => c.Id)
            .ToList();
        SetColumn(row, "Gesamt", totalCases);

        return row;
    }

    /// <summary>
    /// Only DescriptionText and Gesamt are set, so the stage, total and non-primary columns stay
    /// empty strings.
    /// </summary>
    private BDUpperRow BuildOperativeExpertiseRow(int surgicalExpertiseCount)
    {
        return new BDUpperRow
        {
            DescriptionText =
                "<b>Operative Expertise - Anzahl anatomische Resektionen</b><br>(OPS: 5-323 bis 5-328 bei ICD-10 C34.0 - .9, C78.0)",
            Gesamt = surgicalExpertiseCount.ToString()
        };
    }

    /// <summary>
    /// Pairs each display column name with the stage it counts; a name missing from
    /// WriteDisplayValue would be stored in BasicDataUpper but never shown.
    /// </summary>
    private static readonly (string ColumnName, CaseBasicData.TumorCategory Category)[] TumorCategoryColumns =
    {
        ("IA", CaseBasicData.TumorCategory.IA),
        ("IB", CaseBasicData.TumorCategory.IB),
        ("IIA", CaseBasicData.TumorCategory.IIA),
        ("IIB", CaseBasicData.TumorCategory.IIB),
        ("IIIA", CaseBasicData.TumorCategory.IIIA),
        ("IIIB", CaseBasicData.TumorCategory.IIIB),
        ("IIIC", CaseBasicData.TumorCategory.IIIC),
        ("IVA", CaseBasicData.TumorCategory.IVA),
        ("IVB", CaseBasicData.TumorCategory.IVB)
    };

    /// <summary>
    /// Filters the primary cases once per stage, writes each column, and returns every case found
    /// in some stage column, deduplicated by Id.
    /// </summary>
    private static List<CaseOverview> SetPrimaryTumorCategoryColumns(BDUpperRow row, List<CaseOverview> primaryCases)
    {
        List<CaseOverview> matchedPrimaryCases = [];

        foreach ((string columnName, CaseBasicData.TumorCategory tumorCategory) in TumorCategoryColumns)
        {
            List<CaseOverview> tumorCategoryCases = primaryCases
                .Where(c => GetTumorCategory(c) == tumorCategory)
                .ToList();

            SetColumn(row, columnName, tumorCategoryCases);
            matchedPrimaryCases.AddRange(tumorCategoryCases);
        }

        return matchedPrimaryCases.DistinctBy(c => c.Id).ToList();
    }

    /// <summary>
    /// CategoryONN cases are staged postoperatively; every other category uses the
    /// preoperative stage.
    /// </summary>
    private static CaseBasicData.TumorCategory GetTumorCategory(CaseOverview caseOverview)
    {
        return caseOverview.CaseCategory == LungeCaseCategory.CategoryONN
            ? caseOverview.BasicData.PostopTumorCategory
            : caseOverview.BasicData.PreopTumorCategory;
    }

    /// <summary>
    /// Date filtering runs before OperativeExpertiseValidator.IsValid, and ToList fixes one list so
    /// the count and the mapping read the same entries.
    /// </summary>
    private IReadOnlyList<OncoBoxLungeOperative_Expertise> GetSurgicalExpertises(
        DateTime startDate,
        DateTime endDate)
    {
        return _dataService.OperativeExpertise
            .Where(surgicalExpertise => !ShouldSkipSurgicalExpertise(surgicalExpertise, startDate, endDate))
            .Where(OperativeExpertiseValidator.IsValid)
            .ToList();
    }

    /// <summary>
    /// Overwrites any list already under the key and writes its count as text, so three cases give
    /// "3".
    /// </summary>
    private static void SetColumn(BDUpperRow row, string column, List<CaseOverview> cases)
    {
        row.BasicDataUpper[column] = cases;
        WriteDisplayValue(row, column, cases.Count.ToString());
    }

    private static void WriteDisplayValue(BDUpperRow row, string column, string value)
    {
        // A column name matching no case is ignored and leaves the display properties unchanged.
        switch (column)
        {
            case "IA":
                row.IA = value;
                break;
            case "IB":
                row.IB = value;
                break;
            case "IIA":
                row.IIA = value;
                break;
            case "IIB":
                row.IIB = value;
                break;
            case "IIIA":
                row.IIIA = value;
                break;
            case "IIIB":
                row.IIIB = value;
                break;
            case "IIIC":
                row.IIIC = value;
                break;
            case "IVA":
                row.IVA = value;
                break;
            case "IVB":
                row.IVB = value;
                break;
            case "PrimaryTotal":
                row.PrimaryTotal = value;
                break;
            case "NonPrimary":
                row.NonPrimary = value;
                break;
            case "Gesamt":
                row.Gesamt = value;
                break;
        }
    }

    /// <summary>
    /// A case is kept only if it is usable, has a date from CaseDateUtil.GetCaseDate within
    /// startDate and endDate inclusive, and, when OnlyDocumentationDone is set, is documented; a
    /// null date always skips it.
    /// </summary>
    public static bool ShouldSkipCase(
        CaseOverview c,
        DateTime startDate,
        DateTime endDate,
        FilterSettings filter)
    {
        if (c.IsNotUsable)
        {
            return true;
        }

        DateTime? relevantCaseDate = CaseDateUtil.GetCaseDate(c);
        if (relevantCaseDate == null)
        {
            return true;
        }

        if (relevantCaseDate < startDate)
        {
            return true;
        }

        if (relevantCaseDate > endDate)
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
    /// Both bounds are inclusive, so an operation dated exactly at startDate or endDate is kept.
    /// </summary>
    public static bool ShouldSkipSurgicalExpertise(
        OncoBoxLungeOperative_Expertise surExp,
        DateTime startDate,
        DateTime endDate)
    {
        return surExp.OP_Datum < startDate ||
               surExp.OP_Datum > endDate;
    }
}
