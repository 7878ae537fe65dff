/*
 * Derives a reference date, and from it a year, for a case based on its category. Categories NO,
 * ONV, ONN, R and F use the diagnosis date. The no-tissue ON category uses its earliest dated
 * tumour board.
 */
namespace OncoBox2.Features.Lunge._Shared.Services.Util;

using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;

public static class CaseDateUtil
{
    public static DateTime? GetCaseDate(CaseOverview c)
    {
        DateTime? caseDate = null;

        // Unknown and combined categories fall through and yield null.
        switch (c.CaseCategory)
        {
            case LungeCaseCategory.NO:
            case LungeCaseCategory.CategoryONV:
            case LungeCaseCategory.CategoryONN:
                caseDate = c.DateDiagnosis;
                break;

            case LungeCaseCategory.R:
            case LungeCaseCategory.F:
                caseDate = c.DateDiagnosis;
                break;

            case LungeCaseCategory.CategoryONPatientKeinGewebe:
                // Undated entries sort first as null and are then filtered out, so FirstOrDefault
                // yields the earliest readable date. For example, boards that are undated, D2 and
                // D1, with D1 the earlier, give D1. With no dated board, k is null and so is the
                // result.
                var k = c.OriginalXmlData.Tumorkonferenz.OrderBy(t => t.Tumorkonferenz_Datum.FromXmlDate()).Where(t => t.Tumorkonferenz_Datum.FromXmlDate().HasValue).FirstOrDefault();
                caseDate = k?.Tumorkonferenz_Datum.FromXmlDate();
                break;
        }

        return caseDate;
    }

    public static int? GetCaseYear(CaseOverview c)
    {
        var d = GetCaseDate(c);

        if (!d.HasValue)
        {
            return null;
        }

        return d.Value.Year;
    }
}
