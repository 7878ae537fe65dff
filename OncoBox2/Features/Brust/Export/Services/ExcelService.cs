/*
 * Produces the breast-center Excel export by filling a template embedded in the assembly. Creating
 * an ExcelService builds an ExcelDataService, so all figures are collected at construction time,
 * not when ExportEBExcelDE runs. The export loads the template and fills the Basisdaten, Studien
 * and Kennzahlenbogen_(KB) sheets from that data and from the passed form values. It then
 * recalculates every sheet's formulas and saves the workbook to the given path. Cell positions are
 * tied to the template's layout, so any change to its rows or columns must be matched here.
 */
using System.Reflection;
using OfficeOpenXml;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust._Shared.Services.Util;
using OncoBox2.Features.Brust.BasicData.Models;
using OncoBox2.Features.Brust.Export.Models;
using OncoBox2.Features.Brust.Indicators.Models;
using OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models;
using OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models;
using Ardalis.SmartEnum;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

namespace OncoBox2.Features.Brust.Export.Services;

public class ExcelService
{
    #region Fields

    // Parameters
    private const string EBBrustTemplateDE = @"OncoBox2.Brust.Data.Templates.eb_brust_de.xlsx";

    /// <summary>
    /// Created once per ExcelService, so repeated exports from the same instance write the same
    /// data snapshot.
    /// </summary>
    private readonly ExcelDataService _excelDataService;
    
    #endregion

    public ExcelService()
    {
        _excelDataService = new ExcelDataService();
    }

    #region public methods

    public void ExportEBExcelDE(string newExcelFileName, DataSheetExportBrust dsExportData)
    {
        FileInfo fileName = new FileInfo(newExcelFileName);
        // The manifest resource name must match the template's embedded name exactly;
        // GetManifestResourceStream returns null when it does not.
        Stream? stream = typeof(ExcelService).Assembly.GetManifestResourceStream(EBBrustTemplateDE);
        if (stream == null)
        {
            // All embedded resource names are put into the message so that a mismatched name can
            // be spotted.
            string resources = string.Join(Environment.NewLine, typeof(ExcelService).Assembly.GetManifestResourceNames());
            throw new FileNotFoundException($"The template resource '{EBBrustTemplateDE}' was not found. Available resources:{Environment.NewLine}{resources}");
        }
        // The package reads the template from the resource stream; the using declaration disposes
        // it at the end of the method, after Save.
        using var excelPackage = new ExcelPackage(stream);
        {
            // ws0 - Basisdaten
            FillBasisdaten(excelPackage.Workbook.Worksheets["Basisdaten"], dsExportData);

            // ws2 - Studien
            FillStudien_Brust(excelPackage.Workbook.Worksheets["Studien"]);

            // ws3 - KB:
            FillKB_Brust(excelPackage.Workbook.Worksheets["Kennzahlenbogen_(KB)"]);

            // Calculate evaluates each sheet's formulas, such as those that build on the
            // numerators and denominators written into the KB sheet, so the saved file carries
            // computed values.
            foreach (var ws in excelPackage.Workbook.Worksheets)
            {
                excelPackage.Workbook.Worksheets[ws.Name].Calculate();
            }

            // Assigning File points Save at the target path; the template stream itself is not
            // written.
            excelPackage.File = fileName;
            excelPackage.Save();
        }
    }

    #endregion

    #region private methods

    /// <summary>
    /// Writes single header and form cells, then two count grids, then three totals in column J.
    /// K12 gets the export day's date, not the import date.
    /// </summary>
    private void FillBasisdaten(ExcelWorksheet worksheet, DataSheetExportBrust dsExportData)
    {
        ((ExcelRangeBase)worksheet.Cells["A2"]).Value = _excelDataService.AuditYearText;
        ((ExcelRangeBase)worksheet.Cells["C6"]).Value = _excelDataService.RegNr;
        ((ExcelRangeBase)worksheet.Cells["A26"]).Value = _excelDataService.VersionWithGenerationDateText;
        ((ExcelRangeBase)worksheet.Cells["K12"]).Value = DateTime.Today.Date.AsFormattedDate();
        ((ExcelRangeBase)worksheet.Cells["C12"]).Value = dsExportData.IKNumber;
        ((ExcelRangeBase)worksheet.Cells["C14"]).Value = dsExportData.LocationNumber;
        ((ExcelRangeBase)worksheet.Cells["C16"]).Value = dsExportData.ContactPerson;
        ((ExcelRangeBase)worksheet.Cells["G22"]).Value = dsExportData.CollaborationKFRG;
        ((ExcelRangeBase)worksheet.Cells["G25"]).Value = dsExportData.TudocSystem;

        FillUpperGrid(worksheet);
        FillMiddleGrid(worksheet);
            
        // Tumorboardentlastung nicht ausfüllen!
            
        // --> Hier müssen 'Basisdaten_Zeile_-_Anzahl_pat' eingetragen werden, siehe GB46_PatientsWithMarkedNewRezidiv
        // neue/progredient Rezidive:
        ((ExcelRangeBase)worksheet.Cells["J44"]).Value = _excelDataService.BasicData.PatientsWithNewRezidiv.Count();

        // Gesamtzahl der Patienten
        ((ExcelRangeBase)worksheet.Cells["J46"]).Value = _excelDataService.BasicData.CenterCases.Count();
            
            
        // ⚠️ Aus der Software Table 'BasicDatas'
        // Gesamtzahl aller chirurgischen Eingriffe an der Brust
        // Darf nicht vergessen werden, hier wird die addierte Zahl benötigt, im Gegensatz zur Datatable.
        ((ExcelRangeBase)worksheet.Cells["J48"]).Value = _excelDataService.BasicData.NumberSurgicalProceduresBrust;
      
        // Each entry fills one row from column D (4) to K (11), in the order Tis, T1 to T4, NPlus,
        // M1, NichtZuzuordnen, starting at row 30.
        void FillUpperGrid(ExcelWorksheet worksheetArgs)
        {
            var basicUpperDataBindingList = _excelDataService.BasicData.BasicUpperDataBindingList;
            // A null or empty list leaves the template's grid unchanged.
            if (basicUpperDataBindingList is null || basicUpperDataBindingList.Count == 0) return;

            int rowIndex = 30;
            int columnIndex = 4;

            foreach (var basicUpperData in basicUpperDataBindingList)
            {
                // hier eine Zeile überspringen, die auf der Originalvorlage fehlen, an dieser Stelle
                if (rowIndex.Equals(32))
                {
                    // Row 32 is passed over once, so entries go to rows 30, 31, 33, 34 and onward;
                    // the third entry lands on row 33.
                    rowIndex += 1;
                }

                worksheetArgs.Cells[rowIndex, columnIndex].Value = basicUpperData.Tis.ToNullableInt();
                // The compound assignment inside the indexer increments before the cell is
                // addressed, so each line writes one column to the right of the previous one.
                worksheetArgs.Cells[rowIndex, columnIndex += 1].Value = basicUpperData.T1.ToNullableInt();
                worksheetArgs.Cells[rowIndex, columnIndex += 1].Value = basicUpperData.T2.ToNullableInt();
                worksheetArgs.Cells[rowIndex, columnIndex += 1].Value = basicUpperData.T3.ToNullableInt();
                worksheetArgs.Cells[rowIndex, columnIndex += 1].Value = basicUpperData.T4.ToNullableInt();
                worksheetArgs.Cells[rowIndex, columnIndex += 1].Value = basicUpperData.NPlus.ToNullableInt();
                worksheetArgs.Cells[rowIndex, columnIndex += 1].Value = basicUpperData.M1.ToNullableInt();
                worksheetArgs.Cells[rowIndex, columnIndex += 1].Value = basicUpperData.NichtZuzuordnen.ToNullableInt();

                rowIndex++;
                // The reset to column D is needed because the increments above leave the index at
                // 11.
                columnIndex = 4;
            }
        }

        // Women go to column D (4) and men to column H (8). A primary-case total goes to column L
        // (12) only on rows 39 and 40.
        void FillMiddleGrid(ExcelWorksheet worksheetArgs)
        {
            var basicMiddleDataBindingList = _excelDataService.BasicData.BasicMiddleDataBindingList;
            if (basicMiddleDataBindingList is null || basicMiddleDataBindingList.Count == 0) return;

            int rowIndex = 39;
            int columnIndex = 4;

            foreach (var basicMiddleData in basicMiddleDataBindingList)
            {
                // hier eine Zeile überspringen, die auf der Originalvorlage fehlen, an dieser Stelle
                if (rowIndex.Equals(41))
                {
                    // Row 41 is skipped once, so the third entry is written to row 42.
                    rowIndex += 1;
                }

                worksheetArgs.Cells[rowIndex, columnIndex].Value = basicMiddleData.PatientsWomen.ToNullableInt();
                columnIndex = columnIndex + 4;

                worksheetArgs.Cells[rowIndex, columnIndex].Value = basicMiddleData.PatientsMen.ToNullableInt();
                // The row test runs after the skip, so only the first two entries get a total; the
                // third entry, on row 42, gets women and men only.
                if (rowIndex.Equals(39) || rowIndex.Equals(40))
                {
                    columnIndex = columnIndex + 4;
                    worksheetArgs.Cells[rowIndex, columnIndex].Value = basicMiddleData.PrimaryCasesTotal.ToNullableInt();
                }

                rowIndex++;
                columnIndex = 4;
            }
        }
    }

    /// <summary>
    /// Writes the audit header and then one row per study of the Kn11 indicator, starting at row
    /// 11, with partner, study name and three enrollment counts in columns A to E.
    /// </summary>
    private void FillStudien_Brust(ExcelWorksheet worksheet)
    {
        ((ExcelRangeBase)worksheet.Cells["A2"]).Value = _excelDataService.AuditYearText;


        // Daten aus der I-Übersicht holen (wird wie bisher nur im Indikator KN11 ausgewertet ohne die global beworben wurden)
        var iUebersicht = _excelDataService.Indicators.FirstOrDefault(i => i.Indicator is Kn11_PatientsEnrolledInAStudy);
        // Without a Kn11 indicator, the sheet keeps only its header text.
        if (iUebersicht is not null)
        {
            var kn11 = iUebersicht.Indicator as Kn11_PatientsEnrolledInAStudy;
            if (kn11 is null) return;
            if (kn11?.Studies is null) return;

            // Studies that are blank in both name and partner are dropped, so they take no row;
            // the rest are written on consecutive rows with no gaps.
            var studies = kn11.Studies
                .Where(s => !string.IsNullOrWhiteSpace(s.NameOfStudy) || !string.IsNullOrWhiteSpace(s.PartnerName))
                .ToList();

            int row = 11;
            studies.ForEach(std =>
            {
                worksheet.Cells[row, 1].Value = std.PartnerName;
                worksheet.Cells[row, 2].Value = std.NameOfStudy;
                worksheet.Cells[row, 3].Value = std.PatientsEnrolledAtOwnCenter;
                worksheet.Cells[row, 4].Value = std.PatientsEnrolledAfterReferral;
                worksheet.Cells[row, 5].Value = std.PatientsEnrolledAtOtherCenter;
                row++;
            });
        }
    }

    /// <summary>
    /// Walks the indicator list in step with the template, where each indicator takes three rows
    /// starting at row 9. The key printed in column A is compared with the indicator's Key,
    /// ignoring case and surrounding spaces. Values are written only on a match, but the row
    /// indices advance either way. The list order must therefore follow the template's order: a
    /// missing or extra indicator shifts every later one out of line and leaves those rows
    /// unfilled.
    /// </summary>
    private void FillKB_Brust(ExcelWorksheet worksheet)
    {
        ((ExcelRangeBase)worksheet.Cells["A2"]).Value = _excelDataService.AuditYearText;

            var allIndicators = _excelDataService.Indicators;

            // Item k, counting from zero, uses row 9 + 3k for the key and numerator and the next
            // row for the denominator; the fourth indicator, k = 3, uses rows 18 and 19.
            int indicatorRowIndex = 9;
            int numeratorRowIndex = 9;
            int denominatorRowIndex = 10;

            // bedeutet: Numerator in Spalte O und Denominator in P (bei allen von hier aus formelbasierten KEINE hardcoded Zahlen)
            allIndicators.ForEach(i =>
            {
                // Text returns the cell's displayed text, and ExtractIndicatorKey takes the key
                // part from it.
                var s = ((ExcelRangeBase)worksheet.Cells[indicatorRowIndex, 1]).Text;
                var excelKeyIndicator = StringUtilities.ExtractIndicatorKey(s).Trim().ToLowerInvariant();
                var softwareKeyIndicator = i.Key.ToLowerInvariant().Trim();

                // Column O (15) takes the numerator and denominator, Q (17) the explanation and R
                // (18) the planned actions. Indicators in neither type group below still get Q and
                // R.
                if (excelKeyIndicator == softwareKeyIndicator)
                {
                        // Schreibe nur numerator
                    if (
                        // === Indikatoren, die numerator d i r e k t ausgewiesen ===
                        // "KN01_PostoperativeTumourBoard" oder
                        // "KN02_PretherapeuticTumourBoard" oder
                        // "KN03_TumourBoardLocalRecurrence" oder
                        // "KN09_PsychooncologicalDistressScreening" oder
                        // "KN10_SocialServiceCounselling" oder
                        // "KN12_PretherapeuticHistologicalConfirmation" oder
                        // "KN19_RevisionSurgeries" oder
                        // "KN20_ApplicationOfTheChecklist"

                        i.Indicator is Kn01_PostoperativeTumourBoard or 
                            Kn02_PretherapeuticTumourBoard or
                            Kn03_TumourBoardLocalRecurrence or
                            Kn09_PsychooncologicalDistressScreening or
                            Kn10_SocialServiceCounselling or
                            Kn12_PretherapeuticHistologicalConfirmation or
                            Kn19_RevisionSurgeries or
                            Kn20_ApplicationOfTheChecklist
                )
                    {
                        ((ExcelRangeBase)worksheet.Cells[numeratorRowIndex, 15]).Value = i.Numerator.ToNullableInt();
                    }

                        // Schreibe numerator und denominator
                    if (
                        // === Indikatoren, die numerator u n d denominator direkt ausweisen ===
                        // "KN04_RadiotherapyAfterBCS" oder
                        // "KN05_RadiotherapyAfterBCSInTheCaseOfDCIS" oder
                        // "KN06_EndocrineTherapy" oder
                        // "KN07_AntiHER2" oder
                        // "KN08_EndocrineTherapyForMetastasis" oder

                        // === Indikatoren, die numerator u n d denominator w e i t e r i n d u z i e r e n ===
                        // "KN14_NumberSurgicalProceduresForR0" oder
                        // "KN15_BreastConservingProcedureForPT1" oder
                        // "KN17_LymphnodeRemovalInTheCaseOfDCIS" oder
                        // KN18_IntraoperativeSampleRadiographySonography"

                        i.Indicator is Kn04_RadiotherapyAfterBCS or
                            Kn05_RadiotherapyAfterBCSInTheCaseOfDCIS or
                            Kn06_EndocrineTherapy or
                            Kn07_AntiHER2 or
                            Kn08_EndocrineTherapyForMetastasis or
                            Kn14_NumberSurgicalProceduresForR0 or
                            Kn15_BreastConservingProcedureForPT1 or
                            Kn17_LymphnodeRemovalInTheCaseOfDCIS or
                            Kn18_IntraoperativeSampleRadiographySonography
                )
                    {
                        ((ExcelRangeBase)worksheet.Cells[numeratorRowIndex, 15]).Value = i.Numerator.ToNullableInt();
                        ((ExcelRangeBase)worksheet.Cells[denominatorRowIndex, 15]).Value = i.Denominator.ToNullableInt();
                    }

                    ((ExcelRangeBase)worksheet.Cells[indicatorRowIndex, 17]).Value = i.Explanation;
                    ((ExcelRangeBase)worksheet.Cells[indicatorRowIndex, 18]).Value = i.PlannedActions;
                }
                // Advancing outside the match check ties the row indices to list position rather
                // than to matches.
                indicatorRowIndex += 3;
                numeratorRowIndex += 3;
                denominatorRowIndex += 3;
            });
    }

    /// <summary>
    /// Writes each EQPerformance row from row 18 onward, one figure per column from A to AD;
    /// columns L (12) and S (19) are not written.
    /// </summary>
    private void FillMatrix(ExcelWorksheet worksheet)
    {
        ((ExcelRangeBase)worksheet.Cells["A2"]).Value = _excelDataService.AuditYearText;

        var matrixData = _excelDataService.MatrixEQPerformance;

        int row = 18;
        foreach (var rowData in matrixData)
        {
            // Only row++ belongs to the if; the block below runs for every row. Row 28 is skipped
            // once, so the eleventh entry goes to row 29.
            if (row.Equals(28)) row++; // in der Excel Vorlage diese Zeile überspringen
            {
                worksheet.Cells[row, 1].Value = rowData.RelevanteNachsorgejahr;
                worksheet.Cells[row, 2].Value = rowData.FalldatumIn;
                worksheet.Cells[row, 3].Value = rowData.Gesamt.ToNullableInt();
                worksheet.Cells[row, 4].Value = rowData.PrimaerfaelleGesamt.ToNullableInt();
                worksheet.Cells[row, 5].Value = rowData.UICC_I.ToNullableInt();
                worksheet.Cells[row, 6].Value = rowData.UICC_II.ToNullableInt();
                worksheet.Cells[row, 7].Value = rowData.UICC_III.ToNullableInt();
                worksheet.Cells[row, 8].Value = rowData.UICC_IV.ToNullableInt();
                worksheet.Cells[row, 9].Value = rowData.NichtZuzuordnen.ToNullableInt();
                worksheet.Cells[row, 10].Value = rowData.NichtPrimaerfaelleGesamt.ToNullableInt();
                worksheet.Cells[row, 11].Value = rowData.GrundgesamtheitFollowUp.ToNullableInt();
                worksheet.Cells[row, 13].Value = rowData.FollowUpKlinischesRegisterPassiv.ToNullableInt();
                worksheet.Cells[row, 14].Value = rowData.FollowUpKlinischesRegisterAktiv.ToNullableInt();
                worksheet.Cells[row, 15].Value = rowData.FollowUpZentrumOderUnbekannt.ToNullableInt();
                worksheet.Cells[row, 16].Value = rowData.KeineRueckmeldung.ToNullableInt();
                // Dividing by 100 turns a quote of 85 into 0.85 in the cell.
                worksheet.Cells[row, 17].Value = rowData.FollowUpQuote / 100M;
                worksheet.Cells[row, 18].Value = rowData.FaelleGesamtMitFollowUp.ToNullableInt();
                worksheet.Cells[row, 20].Value = rowData.DavonPostthTumorfrei.ToNullableInt();
                worksheet.Cells[row, 21].Value = rowData.DavonPostthNichtTumorfrei.ToNullableInt();
                worksheet.Cells[row, 22].Value = rowData.MitProgression.ToNullableInt();
                worksheet.Cells[row, 23].Value = rowData.MindestensEinEreignisXAA.ToNullableInt();
                worksheet.Cells[row, 24].Value = rowData.Lokalrezidiv.ToNullableInt();
                worksheet.Cells[row, 25].Value = rowData.Lymphknotenrezidiv.ToNullableInt();
                worksheet.Cells[row, 26].Value = rowData.NeueFernmetastasen.ToNullableInt();
                worksheet.Cells[row, 27].Value = rowData.Zweittumor.ToNullableInt();
                worksheet.Cells[row, 28].Value = rowData.VerstorbenMitEreignis.ToNullableInt();
                worksheet.Cells[row, 29].Value = rowData.VerstorbenOhneEreignis.ToNullableInt();
                worksheet.Cells[row, 30].Value = 999;

                row++;
            }
        }
    }

    /// <summary>
    /// Builds a year range starting at 2018 whose end depends on the follow-up corridor name. For
    /// an audit year N, Nach1Jahr ends at N-1, Nach3Jahren at N-4 and Nach5Jahren at N-6. Any other
    /// name yields "inaktiv".
    /// </summary>
    private string SetFalldatumIn(string followUpStichtagsbetrachtung, int auditYear)
    {
        int firstCheckedYear = 2018;

        // Corridor names are compared with ordinary, case-sensitive string equality against the
        // SmartEnum Name values.
        if (followUpStichtagsbetrachtung == EQCorridor.Nach1Jahr.Name)
        {
            return $"{firstCheckedYear}-{auditYear - 1}";
        }

        if (followUpStichtagsbetrachtung == EQCorridor.Nach3Jahren.Name)
        {
            return $"{firstCheckedYear}-{auditYear - 4}";
        }

        if (followUpStichtagsbetrachtung == EQCorridor.Nach5Jahren.Name)
        {
            return $"{firstCheckedYear}-{auditYear - 6}";
        }

        return "inaktiv";
    }

    #endregion
}
