/*
 * Fills the embedded German Darm workbook template with the data collected by ExcelDataService and
 * saves it as a new file. ExportEBExcelDE loads the template from the assembly resources and fills
 * the Basisdaten, Studien and Kennzahlenbogen sheets in turn. It then recalculates every sheet and
 * writes the package to the target path. All sheet writers use fixed cell positions of the
 * template, so the template layout and these row and column numbers must change together. The
 * ExcelDataService is created together with the ExcelService, so the exported data is a snapshot
 * taken at that time.
 */
using System.Reflection;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators;
using EQEvaluators = OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Features.Darm.Export.Models;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace OncoBox2.Features.Darm.Export.Services;


public class ExcelService
{
    #region Konstanten

    /// <summary>
    /// Manifest resource name of the template. It must match the embedded resource name exactly,
    /// otherwise ExportEBExcelDE throws before anything is written.
    /// </summary>
    public const string EBDarmTemplateDE = "OncoBox2.Data.Templates.eb_darm_de.xlsx";

    #endregion // Konstanten

    #region fields

    #endregion // private fields

    #region Member

    private readonly ExcelDataService _excelDataService;
    #endregion // Member

    #region constructors

    /// <summary>
    /// Creating the data service here runs all of its data gathering, so the evaluation cost is
    /// paid when an ExcelService is constructed.
    /// </summary>
    public ExcelService()
    {
        //Beim Speichern wird die Datei erzeugt, welche hier generiert wird
        _excelDataService = new ExcelDataService();
    }

    #endregion // constructors

    #region methods

    public void ExportEBExcelDE(string newExcelFileName, DataSheetExportDarm dsExportData)
    {
        var excelFile = new FileInfo(newExcelFileName);

        var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(EBDarmTemplateDE);
        if (stream == null)
        {
            // The exception message lists every embedded resource name, one per line, so a
            // misnamed template can be spotted from the error alone.
            var resources = string.Join(Environment.NewLine, typeof(ExcelService).Assembly.GetManifestResourceNames());
            throw new FileNotFoundException($"The template resource '{EBDarmTemplateDE}' was not found. Available resources:{Environment.NewLine}{resources}");
        }
        // The package reads the template from the stream. Nothing reaches disk until Save is
        // called.
        using (ExcelPackage excelPackage = new ExcelPackage(stream))
        {
            FillBasisdaten(excelPackage.Workbook.Worksheets["Basisdaten"], dsExportData);
            FillStudien_Darm(excelPackage.Workbook.Worksheets["Studien"]);
            FillKB_Darm(excelPackage.Workbook.Worksheets["Kennzahlenbogen_(KB)"]);

            //Kalkulation einmal vornehmen, damit alle Werte ermittelt sind
            foreach (ExcelWorksheet worksheet in excelPackage.Workbook.Worksheets)
            {
                // Calculating each sheet stores the formula results that depend on the values
                // filled in above. Without this step, the saved file would hold formulas whose
                // cached values were never computed.
                excelPackage.Workbook.Worksheets[worksheet.Name].Calculate();
            }
            // Setting File makes Save write the filled workbook to newExcelFileName.
            excelPackage.File = excelFile;
            excelPackage.Save();
        }
    }

    /// <summary>
    /// Writes header texts and user-entered export data into fixed cells of the Basisdaten sheet,
    /// then fills the grid and the two totals.
    /// </summary>
    void FillBasisdaten(ExcelWorksheet worksheet, DataSheetExportDarm dsExportData)
    {
        worksheet.Cells["A2"].Value = _excelDataService.AuditYearText;

        worksheet.Cells["C6"].Value = _excelDataService.RegNr;

        worksheet.Cells["A26"].Value = _excelDataService.VersionWithGenerationDateText;

        // K12 gets today's date, not the XML generation date that appears in the A26 text.
        worksheet.Cells["K12"].Value = DateTime.Today.Date.AsFormattedDate();
        worksheet.Cells["C12"].Value = dsExportData.IKNumber;
        worksheet.Cells["C14"].Value = dsExportData.LocationNumber;
        worksheet.Cells["C16"].Value = dsExportData.ContactPerson;

        worksheet.Cells["G22"].Value = dsExportData.CollaborationKFRG;
        worksheet.Cells["G25"].Value = dsExportData.TudocSystem;

        FillUpperGrid(worksheet);
        // J46 holds the number of operative expertise cases, counted from the collection.
        worksheet.Cells["J46"].Value = _excelDataService.BasicData.OperativeExpertiseKolonCases.Count();
        worksheet.Cells["J48"].Value = _excelDataService.BasicData.NumberSurgicalProceduresKolon;
    }

    /// <summary>
    /// Writes one template row per item, starting at row 30. Each row gets eight values in columns
    /// 4 to 11, in the order Resection, Tve, Emergency, Endoscopic, Palliative, WatchAndWait,
    /// NeoadjuvantPreopSystemic, Gesamt. A null or empty list leaves the grid untouched.
    /// </summary>
    void FillUpperGrid(ExcelWorksheet worksheet)
    {
        var Items = _excelDataService.BasicData.BasicKolonUpperDataBindingList;
        if (Items == null || Items.Count == 0) return;
        var rowIndex = 30;
        var _tmpColumnIndex = 4;
        foreach (var row in Items)
        {
            // Row 32 is skipped, so the first three items land in rows 30, 31 and 33.
            if (rowIndex == 32) rowIndex += 1;
            worksheet.Cells[rowIndex, _tmpColumnIndex].Value = row.Resection.ToNullableInt();
            // The += inside the index moves to the next column before writing, and the column is
            // reset to 4 after each row.
            worksheet.Cells[rowIndex, _tmpColumnIndex += 1].Value = row.Tve.ToNullableInt();
            worksheet.Cells[rowIndex, _tmpColumnIndex += 1].Value = row.Emergency.ToNullableInt();
            worksheet.Cells[rowIndex, _tmpColumnIndex += 1].Value = row.Endoscopic.ToNullableInt();
            worksheet.Cells[rowIndex, _tmpColumnIndex += 1].Value = row.Palliative.ToNullableInt();
            worksheet.Cells[rowIndex, _tmpColumnIndex += 1].Value = row.WatchAndWait.ToNullableInt();
            worksheet.Cells[rowIndex, _tmpColumnIndex += 1].Value = row.NeoadjuvantPreopSystemic.ToNullableInt();
            worksheet.Cells[rowIndex, _tmpColumnIndex += 1].Value = row.Gesamt.ToNullableInt();
            rowIndex++;
            _tmpColumnIndex = 4;
        }
    }

    /// <summary>
    /// Writes the studies of the Kn06 indicator from row 11 down, one row each. The columns are
    /// partner, study name, and the three enrolment counts. Without a Kn06 indicator or study list,
    /// only the audit text is written.
    /// </summary>
    private void FillStudien_Darm(ExcelWorksheet worksheet)
    {
        worksheet.Cells["A2"].Value = _excelDataService.AuditYearText;

        var kn06 = _excelDataService.Indicators.FirstOrDefault(i => i.Indicator is Kn06_StudyParticipationRate);
        if (kn06 == null) return;
        var indicatorKn06 = kn06.Indicator as Kn06_StudyParticipationRate;
        if (indicatorKn06?.Studies == null) return;
        // A study is dropped only when all five fields are empty. One filled field is enough to
        // keep the row.
        var filteredStudies = indicatorKn06.Studies.Where(s => !(
            string.IsNullOrWhiteSpace(s.NameOfStudy) &&
            string.IsNullOrWhiteSpace(s.PartnerName) &&
            !s.PatientsEnrolledAtOwnCenter.HasValue &&
            !s.PatientsEnrolledAfterReferral.HasValue &&
            !s.PatientsEnrolledAtOtherCenter.HasValue))
            .ToList();

        int rowIndex = 11;
        filteredStudies.ForEach(std =>
        {
            worksheet.Cells[rowIndex, 1].Value = std.PartnerName;
            worksheet.Cells[rowIndex, 2].Value = std.NameOfStudy;
            worksheet.Cells[rowIndex, 3].Value = std.PatientsEnrolledAtOwnCenter;
            worksheet.Cells[rowIndex, 4].Value = std.PatientsEnrolledAfterReferral;
            worksheet.Cells[rowIndex, 5].Value = std.PatientsEnrolledAtOtherCenter;
            rowIndex++;
        });
    }

    /// <summary>
    /// Each indicator takes three template rows starting at row 9. The indicator row doubles as the
    /// numerator row, and the denominator row is the one below it.
    /// </summary>
    private void FillKB_Darm(ExcelWorksheet worksheet)
    {
        worksheet.Cells["A2"].Value = _excelDataService.AuditYearText;
        var modelItems = _excelDataService.Indicators;
        int columnIndex = 1;
        var indicatorRowIndex = 9;
        var numeratorRowIndex = 9;
        var denominatorRowIndex = 10;
        /* Statischen Indikatorzeilen haben eine feste Rangfolge.
         Zur Befüllung der Indikatoren gibt es im Model die Sortierung anhand von Key.
         Dynamische Zeilen (Mulitpunkte) können zur Befüllung in die Excel zwar verschoben
         auf Grund von dynamischer Höhe nicht einfach angehängt werden. Lösungsansatz:
         Wird das System aufgebaut, das dynamische und statische Zeilen in der Excel-Datei deckungsgleich sind,
         (Bedeutet: die auswertbaren Zellen befinden sich immer im gleichen Spaltenbereich wie die Beschreibung)
         kann über den Key der Modeldaten in beliebiger Reihenfolge in der Modeldatenliste die Excel-Datei bequem befüllt werden.
        */

        modelItems.ForEach(i =>
        {
            // Values are written only when the key read from column 1 of the current block equals
            // the model key, ignoring case and surrounding spaces. The row still advances on a
            // mismatch, so the list order from GetIndicators must match the sheet's block order.
            if (worksheet.Cells[indicatorRowIndex, columnIndex].Text.ExtractIndicatorKey().Trim().ToLowerInvariant() == i.Key.Trim().ToLowerInvariant())
            {
                // Kn06_StudyParticipationRate needs special treatment: no column "15"!
                if (i.Indicator is not Kn06_StudyParticipationRate)
                {
                    worksheet.Cells[numeratorRowIndex, 15].Value = i.Numerator.ToNullableInt();
                }

                // Numerator and denominator go to column 15, the explanation to column 17 and the
                // planned actions to column 18.
                worksheet.Cells[denominatorRowIndex, 15].Value = i.Denominator.ToNullableInt();
                worksheet.Cells[indicatorRowIndex, 17].Value = i.Explanation;
                worksheet.Cells[indicatorRowIndex, 18].Value = i.PlannedActions;
            }
            // For example, the third indicator in the list uses row 15 for its indicator and
            // numerator and row 16 for its denominator.
            indicatorRowIndex += 3;
            numeratorRowIndex += 3;
            denominatorRowIndex += 3;
        });
    }

    /// <summary>
    /// Writes the EQ performance rows from row 18 down. Columns 12 and 19 are left as the template
    /// has them.
    /// </summary>
    private void FillMatrix(ExcelWorksheet worksheet)
    {
        worksheet.Cells["A2"].Value = _excelDataService.AuditYearText;
        var modelItems = _excelDataService.MatrixEQPerformance;
        int row = 18;
        foreach (var item in modelItems)
        {
            if (row == 28) row++; //Currently empty row to manage visibility
            worksheet.Cells[row, 1].Value = item.RelevanteNachsorgejahr;
            worksheet.Cells[row, 2].Value = item.FalldatumIn;
            worksheet.Cells[row, 3].Value = item.Gesamt.ToNullableInt();
            worksheet.Cells[row, 4].Value = item.PrimaerfaelleGesamt.ToNullableInt();
            worksheet.Cells[row, 5].Value = item.UICC_I.ToNullableInt();
            worksheet.Cells[row, 6].Value = item.UICC_II.ToNullableInt();
            worksheet.Cells[row, 7].Value = item.UICC_III.ToNullableInt();
            worksheet.Cells[row, 8].Value = item.UICC_IV.ToNullableInt();
            worksheet.Cells[row, 9].Value = item.NichtZuzuordnen.ToNullableInt();
            worksheet.Cells[row, 10].Value = item.NichtPrimaerfaelleGesamt.ToNullableInt();
            worksheet.Cells[row, 11].Value = item.GrundgesamtheitFollowUp.ToNullableInt();
            worksheet.Cells[row, 13].Value = item.FollowUpKlinischesRegisterPassiv.ToNullableInt();
            worksheet.Cells[row, 14].Value = item.FollowUpKlinischesRegisterAktiv.ToNullableInt();
            worksheet.Cells[row, 15].Value = item.FollowUpZentrumOderUnbekannt.ToNullableInt();
            worksheet.Cells[row, 16].Value = item.KeineRueckmeldung.ToNullableInt();
            // The follow-up rate is divided by 100 before writing, so a value of 85 becomes 0.85.
            worksheet.Cells[row, 17].Value = item.FollowUpQuote/ 100;
            worksheet.Cells[row, 18].Value = item.FaelleGesamtMitFollowUp.ToNullableInt();
            worksheet.Cells[row, 20].Value = item.DavonPostthTumorfrei.ToNullableInt();
            worksheet.Cells[row, 21].Value = item.DavonPostthNichtTumorfrei.ToNullableInt();
            worksheet.Cells[row, 22].Value = item.MitProgression.ToNullableInt();
            worksheet.Cells[row, 23].Value = item.MindestensEinEreignisXAA.ToNullableInt();
            worksheet.Cells[row, 24].Value = item.Lokalrezidiv.ToNullableInt();
            worksheet.Cells[row, 25].Value = item.Lymphknotenrezidiv.ToNullableInt();
            worksheet.Cells[row, 26].Value = item.NeueFernmetastasen.ToNullableInt();
            worksheet.Cells[row, 27].Value = item.Zweittumor.ToNullableInt();
            worksheet.Cells[row, 28].Value = item.VerstorbenMitEreignis.ToNullableInt();
            worksheet.Cells[row, 29].Value = item.VerstorbenOhneEreignis.ToNullableInt();
            worksheet.Cells[row, 30].Value = 999;
            row++;
        }
    }

    /// <summary>
    /// Maps a corridor name to a year range that starts at 2018. For an audit year A, Nach1Jahr
    /// gives "2018-(A-1)", Nach3Jahren gives "2018-(A-4)" and Nach5Jahren gives "2018-(A-6)".
    /// </summary>
    private string SetFalldatumIn(string followUpStichtagsbetrachtung, int auditYear)
    {
        int initialYear = 2018;
        if (followUpStichtagsbetrachtung == (EQEvaluators.EQCorridor.Nach1Jahr).Name )
        {
            return $"{initialYear}-{auditYear - 1}";
        }
        if (followUpStichtagsbetrachtung == (EQEvaluators.EQCorridor.Nach3Jahren).Name )
        {
            return $"{initialYear}-{auditYear - 4}";
        }
        if (followUpStichtagsbetrachtung == (EQEvaluators.EQCorridor.Nach5Jahren).Name)
        {
            return $"{initialYear}-{auditYear - 6}";
        }
        // Any other corridor name, including null, falls through to "inaktiv".
        return "inaktiv";
    }

    #endregion // methods
}
