/*
 * Filters the loaded breast cases by date range and documentation status, then fills a view model
 * with counts, two report tables and two case lists. UpdateViewModel passes each case through
 * ShouldSkipCase, counts the matches and distinct patients, and hands the matched list to two
 * table builders. Each builder pairs a row description with a local selector function and runs
 * that selector once for every column key. Each cell keeps both the selected case list and its
 * count, and the count is also written to a row property of the same name when one exists, found
 * by reflection.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust.BasicData.Models;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust._Shared.Services.Util;
using System.ComponentModel;
using System.Linq.Expressions;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust.BasicData.Services
{
    public class BasicDataService
    {
        /// <summary>
        /// Source of all cases; only its Cases collection is read here.
        /// </summary>
        private readonly DataService _dataService;

        public BasicDataService(DataService dataService)
        {
            _dataService = dataService;
        }

        public void UpdateViewModel(ViewModel model)
        {
            // TotalCases counts every loaded case, including cases that ShouldSkipCase later
            // excludes.
            model.TotalCases = _dataService.Cases.Count;
            model.MatchingCases = 0;
            model.MatchingPatients = 0;
            // Holds patient ids already counted, so a patient with several matching cases adds one
            // to MatchingPatients; e.g. three matching cases from two patients give MatchingCases
            // 3 and MatchingPatients 2.
            HashSet<string> distinctPatients = new HashSet<string>(); 

            // The bounds come from BeginOfDay and EndOfDay applied to the filter dates, and
            // ShouldSkipCase treats both bounds as inclusive.
            DateTime startDate = model.Filter.FromDate.BeginOfDay();
            DateTime endDate = model.Filter.ToDate.EndOfDay();
            var fc = model.Filter;
            // filtern
            List<CaseOverview> matchedCases = new List<CaseOverview>();
            foreach (var c in _dataService.Cases)
            {
                if (!ShouldSkipCase(c, startDate, endDate, fc)) { 
                    model.MatchingCases++;

                    if (!distinctPatients.Contains(c.PatientId))
                    { 
                        distinctPatients.Add(c.PatientId);
                        model.MatchingPatients++;
                    }
                    matchedCases.Add(c);
                }
            }

            // Both builders and the two flag lists below all work from the same matched list and
            // only read it.
            model.BasicUpperDataBindingList = BuildBasicUpperDataDatasource(matchedCases);
            model.BasicMiddleDataBindingList = BuildBasicMiddleDataDatasource(matchedCases);
            model.PatientsWithNewRezidiv = matchedCases.Where((c) => c.BasicData.IsRezidivCase).ToList();
            model.CenterCases = matchedCases.Where((c) => c.BasicData.IsCenterCase).ToList();

        }

        private BindingList<BDUpperRow> BuildBasicUpperDataDatasource(List<CaseOverview> matchedCases)
        { 

            // Takes Primärfall and PrimärfallPlus cases by their preoperative tumor category, plus
            // Nachsorge cases by their postoperative category. The category tests do not overlap,
            // so no case is added twice.
            List<CaseOverview> GetPrimaerfaelle(List<CaseOverview> btn, CaseBasicData.TumorCategory tumorCategory)
            {
                List<CaseOverview> dd = new List<CaseOverview>();

                var pr = btn.Where((dde) => dde.CaseCategory == BrustCaseCategory.Primärfall || dde.CaseCategory == BrustCaseCategory.PrimärfallPlus);

                dd.AddRange(pr.Where((ddf) => ddf.BasicData.PreopTumorCategory == tumorCategory));
                var rz = btn.Where((ddg) => ddg.CaseCategory == BrustCaseCategory.Nachsorge);
                dd.AddRange(rz.Where((ddh) => ddh.BasicData.PostopTumorCategory == tumorCategory));
                return dd;
            }


            // nur Primaerfälle
            List<CaseOverview> GetPrimaerfaelleMitNeoadjuvanter(List<CaseOverview> btn, CaseBasicData.TumorCategory tumorCategory)
            {
                // Unlike the other selectors, this one takes only Primärfall cases, not
                // PrimärfallPlus or Nachsorge.
                return btn.Where((ddj) =>
                    ddj.CaseCategory == BrustCaseCategory.Primärfall
                    && ddj.BasicData.PreopTumorCategory == tumorCategory
                    && ddj.BasicData.IsAtLeastOneSystemicTherapieGroup
                    && ddj.BasicData.IsAtLeastOneSystemicTherapieGroup
                ).ToList();
            }

            // davon operierte Primaerfaelle
            List<CaseOverview> GetDavonOperiertePrimaerfaelle(List<CaseOverview> btn, CaseBasicData.TumorCategory tumorCategory)
            {
                // Concatenates the BET and mastectomy results without removing duplicates. A case
                // flagged for both operations is therefore counted twice in this row.
                List<CaseOverview> mm = GetWithBET(btn, tumorCategory);
                List<CaseOverview> tot = GetWithMastectomy(btn, tumorCategory);
                List<CaseOverview> full = new List<CaseOverview>();
                full.AddRange(mm);
                full.AddRange(tot);
                return full;
            }
            // Applies the same category split as GetWithMastectomy: PrimärfallPlus by preoperative
            // category and Nachsorge by postoperative category, each also requiring IsWithOPBET.
            List<CaseOverview> GetWithBET(List<CaseOverview> btn, CaseBasicData.TumorCategory tumorCategory)
            {
                // Mit BET
                List<CaseOverview> full = new List<CaseOverview>();
                var rez = btn.Where((dds) => dds.CaseCategory == BrustCaseCategory.PrimärfallPlus);
                full.AddRange(rez.Where((ddt) => ddt.BasicData.PreopTumorCategory == tumorCategory && ddt.BasicData.IsWithOPBET));
                var col = btn.Where((ddu) => ddu.CaseCategory == BrustCaseCategory.Nachsorge);
                full.AddRange(col.Where((ddv) => ddv.BasicData.PostopTumorCategory == tumorCategory && ddv.BasicData.IsWithOPBET));
                return full;
            }
            List<CaseOverview> GetWithMastectomy(List<CaseOverview> btn, CaseBasicData.TumorCategory tumorCategory)
            {
                List<CaseOverview> full = new List<CaseOverview>();
                var rez = btn.Where((dea) => dea.CaseCategory == BrustCaseCategory.PrimärfallPlus);
                full.AddRange(rez.Where((deb) => deb.BasicData.PreopTumorCategory == tumorCategory && deb.BasicData.IsWithOPMastektomie));
                var col = btn.Where((dec) => dec.CaseCategory == BrustCaseCategory.Nachsorge);
                full.AddRange(col.Where((ded) => ded.BasicData.PostopTumorCategory == tumorCategory && ded.BasicData.IsWithOPMastektomie));
                return full;
            }

            // davon operierte Primaerfaelle mit neoadjuvanter oder präoperativer systemischer Therapie
            List<CaseOverview> GetDavonOperiertePrimaerfaelleMitNeoadjuvanter(List<CaseOverview> bt, CaseBasicData.TumorCategory tumorCategory)
            {
                // Takes only PrimärfallPlus cases with at least one systemic therapy group,
                // compared by preoperative category.
                List<CaseOverview> full = new List<CaseOverview>();
                var r = bt.Where((deh) => deh.CaseCategory == BrustCaseCategory.PrimärfallPlus);
                full.AddRange(r.Where((dei) => dei.BasicData.PreopTumorCategory == tumorCategory && dei.BasicData.IsAtLeastOneSystemicTherapieGroup));
                return full;
            }


            List<BDUpperRow> matchedRowList = new List<BDUpperRow>();

            // Each entry becomes one table row, in this order. The descriptions carry the display
            // markup and footnote marks shown in the row header.
            var desc = new (string Description, Func<List<CaseOverview>, CaseBasicData.TumorCategory, List<CaseOverview>> GetFunc)[] {
                ("<br><b>Primärfälle <sup>4)</sup></b><br><nbsp>", (btn, tumorCategory) => GetPrimaerfaelle(btn, tumorCategory)),
                ("<b>davon Primärfälle mit neoadjuvanter o. präoperativer<br>systemischer Therapie mit geplanter OP<br>(Bsp.: 12/24 ED, 1-6/25 neoadj. Th., Audit 7/25) ***</b>", (btn, tumorCategory) => GetPrimaerfaelleMitNeoadjuvanter(btn, tumorCategory)),
                ("<b>davon Operierte Primärfälle</b>", (btn, tumorCategory) => GetDavonOperiertePrimaerfaelle(btn, tumorCategory)),
                ("<nbsp><nbsp><nbsp><nbsp>Mit BET <sup>3)</sup>", (btn, tumorCategory) => GetWithBET(btn, tumorCategory)),
                ("<nbsp><nbsp><nbsp><nbsp>Mit Mastektomien <sup>3)</sup>", (btn, tumorCategory) => GetWithMastectomy(btn, tumorCategory)),
                ("davon operierte Primärfälle\r\nmit neoadjuvanter oder präoperativer systemischer Therapie<sup>*</sup>", (btn, tumorCategory) => GetDavonOperiertePrimaerfaelleMitNeoadjuvanter(btn, tumorCategory)),
            };
            // The keys serve both as keys in BasicDataUpper and as property names looked up on
            // BDUpperRow, so renaming a key changes which column gets filled.
            var tumorCategories = new Dictionary<string, CaseBasicData.TumorCategory>
                {
                    { "Tis", CaseBasicData.TumorCategory.Tis },
                    { "T1", CaseBasicData.TumorCategory.T1 },
                    { "T2", CaseBasicData.TumorCategory.T2 },
                    { "T3", CaseBasicData.TumorCategory.T3 },
                    { "T4", CaseBasicData.TumorCategory.T4 },
                    { "NPlus", CaseBasicData.TumorCategory.NPlus },
                    { "M1", CaseBasicData.TumorCategory.M1 },
                    { "NichtZuzuordnen", CaseBasicData.TumorCategory.NichtZuzuordnen },
                };
 

            foreach (var d in desc)
            {
                var row = new BDUpperRow { DescriptionText = d.Description };

                foreach (var kvp in tumorCategories)
                {
                    var key = kvp.Key;               // für das Dictionary
                    var tumorValue = kvp.Value;      // für den Aufruf mit einer Enum

                    // Each selector is run over the whole matched list once per category, giving 6
                    // rows × 8 categories = 48 passes.
                    var tumor = d.GetFunc.Invoke(matchedCases, tumorValue);
                    row.BasicDataUpper[key] = tumor;

                    // Spalte direkt über Property setzen, falls vorhanden
                    var prop = typeof(BDUpperRow).GetProperty(key);
                    // When BDUpperRow has no property named like the key, GetProperty returns
                    // null. In that case only the dictionary entry is set.
                    prop?.SetValue(row, tumor.Count.ToString());
                }

                // "Gesamt" separat berechnen und setzen
                row.BasicDataUpper["Gesamt"] = tumorCategories.Keys
                    .SelectMany(k => row.BasicDataUpper[k])
                    .ToList();

                // Gesamt concatenates the lists of all eight categories without removing
                // duplicates; e.g. T1 with 3 cases and T2 with 2 cases, all other columns empty,
                // gives "5".
                row.Gesamt = row.BasicDataUpper["Gesamt"].Count.ToString();

                matchedRowList.Add(row);
            }

            return new BindingList<BDUpperRow>(matchedRowList);
        }

        private BindingList<BDMiddleRow> BuildBasicMiddleDataDatasource(List<CaseOverview> matchedCases)
        {
            // Selects cases whose gender code in the patient's XML master data is one of
            // genderTypes and whose one-sided flag is set.
            List<CaseOverview> GetOneSided(List<CaseOverview> col, List<string> genderTypes) 
            {
                return col.Where((c) => c.BasicData.IsOneSidedPatient && genderTypes.Contains(c.Patient.OriginalXmlData.Stammdaten.Geschlecht)).ToList();
            }
            List<CaseOverview> GetSynchron(List<CaseOverview> st, List<string> genderTypes) 
            {
                return st.Where((c) => c.BasicData.IsSynchronPatient && genderTypes.Contains(c.Patient.OriginalXmlData.Stammdaten.Geschlecht)).ToList();
            }
            List<CaseOverview> GetTotal(List<CaseOverview> tc, List<string> genderTypes)
            {
                // Accepts either flag, so a case flagged both one-sided and synchronous is counted
                // once here, though it also appears in both rows above.
                return tc.Where((c) => (c.BasicData.IsOneSidedPatient || c.BasicData.IsSynchronPatient) && genderTypes.Contains(c.Patient.OriginalXmlData.Stammdaten.Geschlecht)).ToList();
            }

            List<BDMiddleRow> matchedRowList = new List<BDMiddleRow>();

            var desc = new (string Description, Func<List<CaseOverview>, List<string>, List<CaseOverview>> GetFunc)[] {
                ("einseitig 5)", (btn, genderTypes) => GetOneSided(btn, genderTypes)),
                ("beidseitig (synchron/metachron) 6)", (btn, genderTypes) => GetSynchron(btn, genderTypes)),
                ("Gesamt", (btn, genderTypes) => GetTotal(btn, genderTypes)),
            };

            // The keys are column names on BDMiddleRow. PrimaryCasesTotal uses every value from
            // Geschlecht_values.All, while the other two columns split the codes into "W" and the
            // remaining listed codes.
            var genderSettings = new Dictionary<string, List<string>>
                {
                    { "PatientsWomen", new List<string> { "W" } },
                    { "PatientsMen", new List<string> { "M", "D", "X", "U" } },
                    { "PrimaryCasesTotal", OncoBox2.Xml.Brust.Fields.Patient.Stammdaten.Geschlecht.Geschlecht_values.All.ToList() },
                };

            foreach (var d in desc)
            {
                var row = new BDMiddleRow { DescriptionText = d.Description };

                foreach (var kvp in genderSettings)
                {
                    var key = kvp.Key;
                    var gender = kvp.Value;

                    var matchingItems = d.GetFunc.Invoke(matchedCases, gender);
                    var distinctPatients = matchingItems.DistinctBy(c => c.PatientId).ToList();
                    // The two gender columns count distinct patients, while PrimaryCasesTotal
                    // counts cases; e.g. two one-sided cases of one woman show 1 under
                    // PatientsWomen and 2 under PrimaryCasesTotal.
                    var value = (key == "PrimaryCasesTotal") ? matchingItems : distinctPatients;
                    row.BasicDataMiddle[key] = value;

                    // Spalte direkt über Property setzen, falls vorhanden
                    var prop = typeof(BDMiddleRow).GetProperty(key);
                    prop?.SetValue(row, value.Count.ToString());
                }

                matchedRowList.Add(row);
            }

            return new BindingList<BDMiddleRow>(matchedRowList);
        }

        /// <summary>
        /// Returns true when a case must be excluded. The checks run in order and stop at the first
        /// one that fails: usability, presence of a case date, date range, then documentation
        /// status.
        /// </summary>
        public static bool ShouldSkipCase(CaseOverview c, DateTime startDate, DateTime endDate, FilterSettings filter)
        {
            // Fälle ausschließen, die nicht verwendbar sind
            if (c.IsNotUsable)
                return true;

            // Datum bestimmen
            DateTime? caseDate = CaseDateUtil.GetCaseDate(c);

            // Wenn kein Datum vorhanden → Fall überspringen
            if (caseDate == null)
                return true;

            // Datumsfilter
            if (caseDate != null && caseDate.Value < startDate)
                return true;

            // Both comparisons are strict, so a case dated exactly at startDate or endDate is
            // kept.
            if (caseDate != null && caseDate.Value > endDate)
                return true;

            // Dokumentation abgeschlossen
            if (filter.OnlyDocumentationDone && !c.IsDocumentationDone)
                return true;

            // Reached only by usable, dated cases inside the range that also pass the
            // OnlyDocumentationDone filter.
            return false;
        }

    }
}
