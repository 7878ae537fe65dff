/*
 * Builds the basic-data tables of the breast view model from the loaded cases. UpdateViewModel
 * filters every case from DataService by case date and documentation state, counts matching cases
 * and distinct patients, and passes the surviving list to two builders. The upper table crosses
 * six case selections with tumour categories, and the middle table crosses one-sided, two-sided
 * and total primary cases with gender groups. Each cell keeps its case list in a dictionary and
 * its count as a string property set by reflection. The period lives in static fields set by
 * UpdateViewModel and read by the middle-table helpers, so UpdateViewModel must run before those
 * helpers give meaningful results.
 */
using System.ComponentModel;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust._Shared.Services.Util;
using OncoBox2.Features.Brust.BasicData.Models;
using OncoBox2.Xml.Brust;
using OncoBox2.Extensions;
using static OncoBox2.Features.Brust._Shared.Models.CaseBasicData;
using OncoBox2.Xml.Brust.Fields.Patient.Stammdaten.Geschlecht;

namespace OncoBox2.Features.Brust.BasicData.Services;

public partial class BasicDataService
{
    /// <summary>
    /// Row labels of the upper and middle tables; the line-break, bold and spacing markup is part
    /// of the text itself.
    /// </summary>
    public const string DescriptionPrimaerfaelle = "<br><b>Primärfälle</b><br><nbsp>";
    public const string DescriptionPrimaerfaelleNeoadjuvant =
        "<b>davon Primärfälle mit neoadjuvanter o. präoperativer<br>systemischer Therapie mit geplanter OP<br>(Bsp.: 12/24 ED, 1-6/25 neoadj. Th., Audit 7/25)</b>";
    public const string DescriptionMitBET = "<nbsp><nbsp><nbsp><nbsp>Mit BET";
    public const string DescriptionMitMastektomien = "<nbsp><nbsp><nbsp><nbsp>Mit Mastektomien";
    public const string DescriptionOperiertePrimaerfaelleNeoadjuvant =
        "davon operierte Primärfälle\r\nmit neoadjuvanter oder präoperativer systemischer Therapie";

    public const string DescriptionEinseitig = "einseitig";
    public const string DescriptionBeidseitig = "beidseitig (synchron/metachron)";

    private readonly DataService _dataService;
    private readonly BrustStorageService _storageService;

    public BasicDataService(DataService dataService, BrustStorageService storageService)
    {
        _dataService = dataService;
        _storageService = storageService;
    }

    /// <summary>
    /// Counters are reset first, so repeated calls on the same model start from zero; the filter
    /// dates also overwrite the static period read by IsOneSidedPrimaryCase and
    /// IsSynchronPrimaryCase.
    /// </summary>
    public void UpdateViewModel(ViewModel model)
    {
        model.TotalCases = _dataService.Cases.Count;
        model.MatchingCases = 0;
        model.MatchingPatients = 0;

        var matchingPatientIds = new HashSet<string>();
        // FromDate is taken through BeginOfDay and ToDate through EndOfDay before any case is
        // compared, and the comparisons in ShouldSkipCase include both bounds.
        _startDate = model.Filter.FromDate.BeginOfDay();
        _endDate = model.Filter.ToDate.EndOfDay();
        var filter = model.Filter;

        var matchedCases = new List<CaseOverview>();

        foreach (var c in _dataService.Cases)
        {
            if (ShouldSkipCase(c, _startDate, _endDate, filter)) continue;

            model.MatchingCases++;

            // A patient with three matching cases raises MatchingCases by three but
            // MatchingPatients by one.
            if (!matchingPatientIds.Contains(c.PatientId))
            {
                matchingPatientIds.Add(c.PatientId);
                model.MatchingPatients++;
            }

            matchedCases.Add(c);
        }

        // Both tables get the same filtered list; the middle builder narrows it further to primary
        // cases in the period.
        model.BasicData.BasicUpperDataBindingList = BuildBasicUpperDataDatasource(matchedCases);
        model.BasicData.BasicMiddleDataBindingList = BuildBasicMiddleDataDatasource(matchedCases);
        model.BasicData.PatientsWithNewRezidiv = matchedCases.Where(c => c.BasicData.IsRezidivCase).ToList();
        model.BasicData.CenterCases = matchedCases.Where(c => c.BasicData.IsCenterCase).ToList();
        // This count comes from the storage service and does not depend on the filter or the
        // matched cases.
        model.BasicData.NumberSurgicalProceduresBrust = _storageService.LoadNumberSurgicalProcedures();
    }

    private BindingList<BDUpperRow> BuildBasicUpperDataDatasource(List<CaseOverview> matchedCases)
    {
        // ONV and NO cases are staged by their preoperative tumour category and ONN cases by the
        // postoperative one, so a case lands in at most one stage column of this row.
        List<CaseOverview> GetPrimaerfaelle(List<CaseOverview> source, CaseBasicData.TumorCategory tumorCategory)
        {
            var liste = new List<CaseOverview>();


            var zuerstDiagnoseStelle = from c in source
                where c.CaseCategory is BrustCaseCategory.ONV or BrustCaseCategory.NO
                select c;
           

            liste.AddRange(from c in zuerstDiagnoseStelle
                where c.BasicData.PreopTumorCategory == tumorCategory
                select c);


            var behandler = from c in source
                where c.CaseCategory is BrustCaseCategory.ONN
                select c;

            liste.AddRange( from c in behandler
                where c.BasicData.PostopTumorCategory == tumorCategory
                select c);

            return liste;
        }


        // Only first-treatment cases not yet operated, with at least one systemic therapy group and
        // a tumour board recommending surgery, count here, staged preoperatively.
        List<CaseOverview> GetPrimaerfaelleMitNeoadjuvanter(List<CaseOverview> source, CaseBasicData.TumorCategory tumorCategory)
        {
            var liste = new List<CaseOverview>();


            return liste =
                (from b in source
                    where b.CaseCategory == BrustCaseCategory.NO
                      && b.BasicData.PreopTumorCategory == tumorCategory
                      && b.BasicData.IsAtLeastOneSystemicTherapieGroup
                      && b.BasicData.IsAtLeastOneTumorboardGroup
                    select b)
                .ToList();


        }

        // The BET and mastectomy lists are joined without removing duplicates, so a case flagged
        // for both surgeries is counted twice in this row.
        List<CaseOverview> GetDavonOperiertePrimaerfaelle(List<CaseOverview> source, CaseBasicData.TumorCategory tumorCategory)
        {
            var withBet = GetWithBET(source, tumorCategory);
            var withMastectomy = GetWithMastectomy(source, tumorCategory);

            var result = new List<CaseOverview>();
            result.AddRange(withBet);
            result.AddRange(withMastectomy);
            return result;
        }

        // Uses the same staging rule as the primary row, but leaves NO cases out and requires the
        // BET flag.
        List<CaseOverview> GetWithBET(List<CaseOverview> source, CaseBasicData.TumorCategory tumorCategory)
        {
            var cases = new List<CaseOverview>();

            var firstTreatmentCases = from c in source
                where c.CaseCategory is BrustCaseCategory.ONV
                select c;

            cases.AddRange(from c in firstTreatmentCases
                where c.BasicData.PreopTumorCategory == tumorCategory && c.BasicData.IsWithOPBET
                select c);
                


            var partnerCases = from c in source
                     where c.CaseCategory is BrustCaseCategory.ONN
                     select c;

            cases.AddRange(from c in partnerCases
                where c.BasicData.PostopTumorCategory == tumorCategory && c.BasicData.IsWithOPBET
                select c);

            return cases;
        }

        // Mirrors GetWithBET, with the mastectomy flag in place of the BET flag.
        List<CaseOverview> GetWithMastectomy(List<CaseOverview> source, CaseBasicData.TumorCategory tumorCategory)
        {
            var cases = new List<CaseOverview>();
            var firstTreatmentCases = from c in source
                where c.CaseCategory is BrustCaseCategory.ONV
                select c;

            cases.AddRange(from c in firstTreatmentCases
                where c.BasicData.PreopTumorCategory == tumorCategory && c.BasicData.IsWithOPMastektomie
                select c);
             


            var partnerCases = from c in source
                     where c.CaseCategory is BrustCaseCategory.ONN
                     select c;

            cases.AddRange(from c in partnerCases
                where c.BasicData.PostopTumorCategory == tumorCategory && c.BasicData.IsWithOPMastektomie
                select c);

            return cases;
        }

        // Draws on first-treatment cases with surgery, unlike the neoadjuvant primary row above,
        // which uses first-treatment cases not yet operated.
        List<CaseOverview> GetDavonOperiertePrimaerfaelleMitNeoadjuvanter(List<CaseOverview> source, CaseBasicData.TumorCategory tumorCategory)
        {
            var cases = new List<CaseOverview>();
            
            var firstTreatmentCases = from c in source
                    where c.CaseCategory is BrustCaseCategory.ONV
                    select c;

            // No surgery flag is checked here; only category ONV, the preoperative stage and at
            // least one systemic therapy group decide.
            cases.AddRange(from c in firstTreatmentCases
                           where c.BasicData.PreopTumorCategory == tumorCategory 
                           && c.BasicData.IsAtLeastOneSystemicTherapieGroup
                           select c);

            return cases;

        }

        var list = new List<BDUpperRow>();

        // The order of this array is the row order of the upper table; the cast on the first entry
        // fixes the delegate type that the other entries share.
        var descriptions = new[]
        {
            (Description: DescriptionPrimaerfaelle, GetFunc: (Func<List<CaseOverview>, CaseBasicData.TumorCategory, List<CaseOverview>>)GetPrimaerfaelle),
            (Description: DescriptionPrimaerfaelleNeoadjuvant, GetFunc: GetPrimaerfaelleMitNeoadjuvanter),
            (Description: "<b>davon Operierte Primärfälle</b>", GetFunc: GetDavonOperiertePrimaerfaelle),
            (Description: DescriptionMitBET, GetFunc: GetWithBET),
            (Description: DescriptionMitMastektomien, GetFunc: GetWithMastectomy),
            (Description: DescriptionOperiertePrimaerfaelleNeoadjuvant, GetFunc: GetDavonOperiertePrimaerfaelleMitNeoadjuvanter)
        };

        // Each key serves both as a dictionary key and as a BDUpperRow property name. A key with
        // no matching property still fills the dictionary, but the null-conditional call skips its
        // count property.
        var stageNames = new Dictionary<string, TumorCategory>
        {
            { "Tis", TumorCategory.Tis },
            { "T1", TumorCategory.T1 },
            { "T2", TumorCategory.T2 },
            { "T3", TumorCategory.T3 },
            { "T4", TumorCategory.T4 },
            { "NPlus", TumorCategory.NPlus },
            { "M1", TumorCategory.M1 },
            { "NichtZuzuordnen", TumorCategory.NichtZuzuordnen } 
        };

        foreach (var desc in descriptions)
        {
            var row = new BDUpperRow { DescriptionText = desc.Description };

            foreach (var kvp in stageNames)
            {
                var stageName = kvp.Key;
                var tumorCategory = kvp.Value;

                // Each row calls its selector once per category, so building the table makes eight
                // passes per row over the matched cases.
                var cases = desc.GetFunc(matchedCases, tumorCategory);
                row.BasicDataUpper[stageName] = cases;

                // Fill the matching count property via reflection
                typeof(BDUpperRow).GetProperty(stageName)?.SetValue(row, cases.Count.ToString());
            }

            // Gesamt combining
            row.BasicDataUpper["Gesamt"] =
                stageNames.Keys.SelectMany(k => row.BasicDataUpper[k]).ToList();
            // The total joins the eight stage lists, so it equals the sum of the eight column
            // counts, duplicates from the operated row included.
            row.Gesamt = row.BasicDataUpper["Gesamt"].Count.ToString();

            list.Add(row);
        }

        return new BindingList<BDUpperRow>(list);
    }

    private BindingList<BDMiddleRow> BuildBasicMiddleDataDatasource(List<CaseOverview> matchedCases)
    {
        var list = new List<BDMiddleRow>();
        // Only primary cases inside the period feed the middle table; the one-sided and
        // synchronous checks then look again at all of the patient's cases.
        var primaryCases = matchedCases
            .Where(c => c.IsPrimaryCase && IsCaseInPeriod(c, _startDate, _endDate))
            .ToList();
 
        // A case passes when the patient's gender code from the original XML master data appears
        // in the group's list.
        List<CaseOverview> GetOneSided(List<CaseOverview> sourceCases, List<string> genders)
        {
            return sourceCases
                .Where(c => IsOneSidedPrimaryCase(c) && genders.Contains(c.Patient.OriginalXmlData.Stammdaten.Geschlecht))
                .ToList();
        }
                
        List<CaseOverview> GetSynchron(List<CaseOverview> sourceCases, List<string> genders)
        {
            return sourceCases
                .Where(c => IsSynchronPrimaryCase(c) && genders.Contains(c.Patient.OriginalXmlData.Stammdaten.Geschlecht))
                .ToList();
        }
        
        // A case can satisfy at most one of the two tests, since one needs exactly one primary
        // case in the period and the other more than one, so this is their plain union.
        List<CaseOverview> GetTotal(List<CaseOverview> sourceCases, List<string> genders)
        {
            return sourceCases
                .Where(c => (IsOneSidedPrimaryCase(c) || IsSynchronPrimaryCase(c)) && genders.Contains(c.Patient.OriginalXmlData.Stammdaten.Geschlecht))
                .ToList();
        }
        
        var descriptions = new[]
        {
            (Description: DescriptionEinseitig, GetCases: (Func<List<CaseOverview>, List<string>, List<CaseOverview>>)GetOneSided),
            (Description: DescriptionBeidseitig, GetCases: GetSynchron),
            (Description: "Gesamt", GetCases: GetTotal)
        };

        // The keys are BDMiddleRow property names. The women and men groups split the codes
        // between them, while the total column accepts every defined gender value.
        var genderMapping = new Dictionary<string, List<string>>
        {
            { "PatientsWomen", new List<string>() { "W" } },
            { "PatientsMen", new List<string>() { "M", "D", "X", "U"}},
            { "PrimaryCasesTotal", Geschlecht_values.All.ToList() }
        };
        
        
        foreach (var desc in descriptions)
        {
            var row = new BDMiddleRow { DescriptionText = desc.Description };

            foreach (var kvp in genderMapping)
            {
                var propertyName = kvp.Key;
                var genderGroup = kvp.Value;

                var cases = desc.GetCases(primaryCases, genderGroup);
                // The total column counts cases and the gender columns count patients. A woman
                // with two synchronous primary cases adds 2 to PrimaryCasesTotal but 1 to
                // PatientsWomen in the two-sided row.
                var caseList = propertyName == "PrimaryCasesTotal"
                    ? cases
                    : cases.DistinctBy(c => c.PatientId).ToList();

                row.BasicDataMiddle[propertyName] = caseList;

                typeof(BDMiddleRow).GetProperty(propertyName)?.SetValue(row, caseList.Count.ToString());
            }

            list.Add(row);
        }

        return new BindingList<BDMiddleRow>(list);
    }
    
    
    /// <summary>
    /// These fields are static, so every instance reads the period last set by any UpdateViewModel
    /// call. They start as the same instant, so before that call a case counts as in period only if
    /// it is dated exactly then.
    /// </summary>
    private static DateTime _startDate = new DateTime(2000 , 1, 1, 12, 0, 0, DateTimeKind.Utc);
    private static DateTime _endDate = new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// Checks the patient, not just the case: the result is true only when the patient has exactly
    /// one primary case in the period and that case is ONV, NO or ONN. A patient with primary cases
    /// in two different years, checked against a one-year period, counts as one-sided.
    /// </summary>
    internal static bool IsOneSidedPrimaryCase(CaseOverview caseOverview)
    {
        var primaryCasesInPeriod = caseOverview.Patient.Cases
            .Where(c => c.IsPrimaryCase && IsCaseInPeriod(c, _startDate, _endDate))
            .ToList();

        if (primaryCasesInPeriod.Count != 1)
            return false;

        var category = primaryCasesInPeriod[0].CaseCategory;

        return category is BrustCaseCategory.ONV
            or BrustCaseCategory.NO
            or BrustCaseCategory.ONN;
    }

    /// <summary>
    /// Two-sided (synchronous) means the patient has two or more primary cases dated inside the
    /// current period; the case itself is one of them.
    /// </summary>
    internal static bool IsSynchronPrimaryCase(CaseOverview caseOverview)
    {
        // Every in-period primary case of such a patient passes, so all of them appear in the
        // two-sided row.
        return caseOverview.IsPrimaryCase
            && IsCaseInPeriod(caseOverview, _startDate, _endDate)
            && caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN
            && caseOverview.Patient.Cases.Count(c => c.IsPrimaryCase && IsCaseInPeriod(c, _startDate, _endDate)) > 1;
    }
    
    /// <summary>
    /// Returns true for any case to leave out of the counts: unusable, undated, dated before
    /// startDate or after endDate, or undocumented when the filter asks for documented cases only.
    /// </summary>
    public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
    {
        if (c.IsNotUsable) return true;
        var datumFall = CaseDateUtil.GetCaseDate(c);
        if (datumFall is null) return true;
        if (datumFall is not null && datumFall.Value < startDate) return true;
        if (datumFall is not null && datumFall.Value > endDate) return true;
        if (filter.OnlyDocumentationDone && !c.IsDocumentationDone) return true;


        return false;
    }

    public static bool IsCaseInPeriod(CaseOverview c, DateTime startDate, DateTime endDate)
    {
        // Uses the same inclusive range as ShouldSkipCase but ignores usability and documentation
        // state, so a patient's other primary cases count here even when the filter would skip
        // them.
        var datumFall = CaseDateUtil.GetCaseDate(c);
        if (datumFall is null) return false;
        if (datumFall is not null && datumFall.Value >= startDate && datumFall.Value <= endDate) return true;
        return false;
    }
}
