using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features._Shared.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Darm._Shared.Services.Util;

/// <summary>
/// Dates a case by its category: first TVE operation for ONV/ONN, first endoscopic operation for E,
/// diagnosis date otherwise.
/// </summary>
public static class CaseDateUtil
{
    public static DateTime? GetCaseDate(CaseOverview c)
    {
        DateTime? result = null;

        // Categories not listed here get no date and therefore no year.
        switch (c.CaseCategory)
        {
            case Xml.Darm.DarmCaseCategory.NO:
            case Xml.Darm.DarmCaseCategory.WW:
            case Xml.Darm.DarmCaseCategory.RWW:
            case Xml.Darm.DarmCaseCategory.R:
            case Xml.Darm.DarmCaseCategory.F:
                result = c.DateDiagnosis;
                break;
            case Xml.Darm.DarmCaseCategory.ONV:
            case Xml.Darm.DarmCaseCategory.ONN:
                result = GetFirstMatchingOperationDate(c, OPSCodes.Operativ_TVEList);
                break;
            case Xml.Darm.DarmCaseCategory.E:
                result = GetFirstMatchingOperationDate(c, OPSCodes.EndoskopischList);
                break;
        }

        return result;
    }

    /// <summary>
    /// Earliest dated operation whose OPS codes fall in the given group; operations with an
    /// unreadable date are ignored. Null when none match.
    /// </summary>
    private static DateTime? GetFirstMatchingOperationDate(CaseOverview c, List<string> opsCodesList)
    {
        var generalOps = c.OriginalXmlData.Operation
            .Select(op => new { Operation = op, OP_Datum = op.OP_Datum.FromXmlDate() })
            .Where(op => op.OP_Datum is not null &&
                         OpsValueChecker.ValidOperationGroup(op.Operation, opsCodesList, x => x.OPS))
            .OrderBy(op => op.OP_Datum)
            .Select(op => op.OP_Datum)
            .FirstOrDefault();

        return generalOps;
    }

    /// <summary>
    /// Gibt das Jahr zurück anhand der Fall-Kategorie und dem Datum.
    /// Das Datum wird in der Regel anhand der Diagnose ermittelt, ausser bei den Kat. Neoadjuvant und Operativ 
    /// </summary>
    /// <param name="c">Der Fall</param>
    /// <returns>Das Jahr des Datums</returns>
    public static int? GetCaseYear(CaseOverview c)
    {
        var date = GetCaseDate(c);

        if (date == null) return null;

        return date.Value.Year;
    }
}
