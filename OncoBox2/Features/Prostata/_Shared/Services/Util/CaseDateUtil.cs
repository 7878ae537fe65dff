/*
 * The case date is the diagnosis date, and the case year is null when that date is missing.
 */
using OncoBox2.Features.Prostata._Shared.Models;

namespace OncoBox2.Features.Prostata._Shared.Services.Util;

public static class CaseDateUtil
{
	public static DateTime? GetCaseDate(CaseOverview c)
	{
		return c.DateDiagnosis;
	}

	public static int? GetCaseYear(CaseOverview c)
	{
		var date = GetCaseDate(c);
		if (date == null)
			return null;
		return date.Value.Year;
	}
}
