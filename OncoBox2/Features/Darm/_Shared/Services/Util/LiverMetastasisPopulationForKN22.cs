/*
 * Decides which cases belong to a liver metastasis population for a reporting period, and which of
 * their metastasis groups count. Contains applies three filters in order. First, the case category
 * must be in an allowed set. Second, no metastasis of the case may carry a listed non-liver
 * localisation. Third, at least one liver metastasis must count in the period. Both period bounds
 * are fixed when the object is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.Util;

internal sealed class LiverMetastasisPopulationForKN22
{
    private readonly DateTime _startDate;
    private readonly DateTime _endDate;

    public LiverMetastasisPopulationForKN22(DateTime startDate, DateTime endDate)
    {
        _startDate = startDate;
        _endDate = endDate;
    }

    public bool Contains(CaseOverview caseOverview)
    {
        if (!IsIncludedCaseCategory(caseOverview))
        {
            return false;
        }

        // This check looks at every metastasis, whatever its date. A lung entry from years earlier
        // therefore excludes a case whose liver metastasis falls inside the period.
        if (HasNonLiverMetastasis(caseOverview))
        {
            return false;
        }

        return GetLiverMetastasisGroupsCountedInPeriod(caseOverview).Any();
    }

    public IEnumerable<OncoBoxDarmPatientFallFernmetastase> GetCountedGroups(CaseOverview caseOverview)
    {
        return Contains(caseOverview)
            ? GetLiverMetastasisGroupsCountedInPeriod(caseOverview)
            : [];
    }

    private IEnumerable<OncoBoxDarmPatientFallFernmetastase> GetLiverMetastasisGroupsCountedInPeriod(CaseOverview caseOverview)
    {
        // A liver metastasis counts if it was diagnosed in the period without chemotherapy. It
        // also counts if it had chemotherapy with a start date and a diagnosis date and the
        // chemotherapy ended in the period. So one diagnosed before the period whose chemotherapy
        // ends inside it counts, while one diagnosed inside the period whose chemotherapy ends
        // after it does not.
        return caseOverview.OriginalXmlData.Fernmetastase.Where(metastasis =>
            IsDiagnosedInPeriodWithoutChemotherapy(metastasis) ||
            HasChemotherapyEndedInPeriod(metastasis)
        );
    }

    private bool IsDiagnosedInPeriodWithoutChemotherapy(OncoBoxDarmPatientFallFernmetastase metastasis)
    {
        var isLiver = IsLiverMetastasis(metastasis);
        var isInPeriod = IsInFilteredPeriod(metastasis.Fernmetastase_Diagnosedatum);
        var hasNoChemo = !HasChemotherapy(metastasis);

        return isLiver && isInPeriod && hasNoChemo;
    }

    private bool HasChemotherapyEndedInPeriod(OncoBoxDarmPatientFallFernmetastase metastasis)
    {
        var isLiver = IsLiverMetastasis(metastasis);
        var hasDiagnosisDate = metastasis.Fernmetastase_Diagnosedatum.FromXmlDate().HasValue;
        var hasChemo = HasChemotherapy(metastasis);
        var hasChemoStart = metastasis.Fernmetastase_Therapie_Beginn.FromXmlDate().HasValue;
        var chemoEndInPeriod = IsInFilteredPeriod(metastasis.Fernmetastase_Therapie_Ende);

        return isLiver && hasDiagnosisDate && hasChemo && hasChemoStart && chemoEndInPeriod;
    }

    private bool IsInFilteredPeriod(string? xmlDate)
    {
        var date = xmlDate.FromXmlDate();
        // A missing or unparseable date is never inside the period, while a date equal to either
        // bound is.
        return date != null && date >= _startDate && date <= _endDate;
    }

    private static bool IsLiverMetastasis(OncoBoxDarmPatientFallFernmetastase metastasis)
    {
        return metastasis.Fernmetastase_Lokalisation == "HEP";
    }

    private static bool HasChemotherapy(OncoBoxDarmPatientFallFernmetastase metastasis)
    {
        var therapies = metastasis.Fernmetastase_Therapie;
        // With no therapy list the metastasis is treated as having no chemotherapy, so only its
        // diagnosis date can place it in the period.
        if (therapies is null)
        {
            return false;
        }

        return therapies.Any(therapy => therapy == fernmetastase_therapie_mehrfachtypWert.PChemo);
    }

    private static bool HasNonLiverMetastasis(CaseOverview caseOverview)
    {
        return caseOverview.OriginalXmlData.Fernmetastase.Any(HasNonLiverLocalisation);
    }

    private static bool HasNonLiverLocalisation(OncoBoxDarmPatientFallFernmetastase metastasis)
    {
        // A localisation that is neither in this list nor "HEP" neither counts nor excludes the
        // case.
        return metastasis.Fernmetastase_Lokalisation == "PUL" ||
               metastasis.Fernmetastase_Lokalisation == "OSS" ||
               metastasis.Fernmetastase_Lokalisation == "BRA" ||
               metastasis.Fernmetastase_Lokalisation == "LYM" ||
               metastasis.Fernmetastase_Lokalisation == "MAR" ||
               metastasis.Fernmetastase_Lokalisation == "PLE" ||
               metastasis.Fernmetastase_Lokalisation == "PER" ||
               metastasis.Fernmetastase_Lokalisation == "GEN" ||
               metastasis.Fernmetastase_Lokalisation == "ADR" ||
               metastasis.Fernmetastase_Lokalisation == "SKI" ||
               metastasis.Fernmetastase_Lokalisation == "OTH";
    }

    private static bool IsIncludedCaseCategory(CaseOverview caseOverview)
    {
        return caseOverview.CaseCategory is
            DarmCaseCategory.NO or
            DarmCaseCategory.ONV or
            DarmCaseCategory.ONN or
            DarmCaseCategory.E or
            DarmCaseCategory.WW or
            DarmCaseCategory.RWW or
            DarmCaseCategory.R or
            DarmCaseCategory.F;
    }
}
