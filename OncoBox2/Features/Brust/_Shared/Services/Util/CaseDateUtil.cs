/*
 * Picks the date that places a breast case in a year, and GetCaseYear takes the year from that
 * date. The date is the diagnosis date for categories NO, ONV, ONN, R and F, and null otherwise.
 * There is one adjustment for patients with several qualifying primary cases on different sides.
 */
using System;
using System.Linq;

using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.Util;

public static class CaseDateUtil
{
	/// <summary>
	/// Example: two qualifying cases, left on day 0 and right on day 60. The sides differ and 60 ≤
	/// 92, so either case gets the day-0 date. At 100 days apart, each keeps its own date. The
	/// adjustment can set a date even where the category check left it null.
	/// </summary>
	public static DateTime? GetCaseDate(CaseOverview c) //
	{
		DateTime? dateDiagnosis = null;

		if (c.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN
		    or BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN //
		    or BrustCaseCategory.R or BrustCaseCategory.F)
		{
			dateDiagnosis = c.DateDiagnosis;
		}

		// If the patient has only ONE surgical case in the respective year → 100% documentation.
		if (c.Patient.Cases.Count == 1)
		{
			return dateDiagnosis;
		}

		// sonst: Die Dokumentationsqualität wird anhand des allerersten chirurgischen Falls mit korrektem
		// L/R-Code und gesetztem Flag siehe unten und MIT Diagnosedatum gemessen.
		if (c.Patient.Cases.Count > 1)
		{
			// Sorting by diagnosis date makes s1 the earliest case; only the first two cases are
			// compared.
			var primaryCases = c.Patient.Cases.Where(cs => IsPrimaryCaseConditionTrue(cs))
				.OrderBy(d => d.DateDiagnosis).ToList();

			if (primaryCases.Count == 1)
			{
				return dateDiagnosis;
			}

			if (primaryCases.Count > 1)
			{
				var s1 = primaryCases.First();
				var s2 = primaryCases.Skip(1).First();

				var d1 = s1.DateDiagnosis;
				var d2 = s2.DateDiagnosis;

				if (d1.HasValue && d2.HasValue)
				{
					if (s1.OriginalXmlData.Diagnose.Seitenlokalisation == s2.OriginalXmlData.Diagnose.Seitenlokalisation)
					{
						return dateDiagnosis;
					}

					if (Math.Abs((d1.Value - d2.Value).Days) <= 92 && (c == s1 || c == s2)) // 3 month apart
					{
						dateDiagnosis = d1;
					}
				}
			}
		}

		return dateDiagnosis;
	}

	/// <summary>
	/// A case qualifies when Zertifizierung is Item0, SynchroneBehandlung is "J", the side is L or
	/// R, and the diagnosis date parses.
	/// </summary>
	private static bool IsPrimaryCaseConditionTrue(CaseOverview cs)
	{
		var di = cs.OriginalXmlData.Diagnose;

		if (di.Zertifizierung == OncoBoxBrustPatientFallDiagnoseZertifizierung.Item0 &&
		    di.SynchroneBehandlung == "J" && //
		    (di.Seitenlokalisation == "L" || di.Seitenlokalisation == "R") &&
		    di.Diagnosedatum.FromXmlDate() != null)
		{
			return true;
		}

		return false;
	}

	public static int? GetCaseYear(CaseOverview c)
	{
		var yd = GetCaseDate(c);
		return yd?.Year;
	}
}
