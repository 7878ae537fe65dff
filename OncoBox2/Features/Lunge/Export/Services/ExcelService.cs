/*
 * Fills an embedded Excel template for the German lung data sheet and saves it as a new workbook.
 * ExportEBExcelDE opens the template from the assembly's resources and hands each named worksheet
 * to one Fill method. It then recalculates every sheet, and only after that writes to the target
 * file. All Fill methods read their values from the one ExcelDataService built in the constructor,
 * and most write the audit year text to cell A2 first. Positions are fixed cell addresses and row
 * blocks of the template, and several methods match rows by the indicator key read from column A
 * rather than by position alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ardalis.SmartEnum;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Features.Lunge._Shared.Services.Util;
using OncoBox2.Features.Lunge.BasicData.Models;
using OncoBox2.Features.Lunge.Export.Models;
using OncoBox2.Features.Lunge.Indicators.Models;
using OncoBox2.Features.Lunge.MatrixEQ.EQClinical.Models;
using OncoBox2.Features.Lunge.MatrixEQ.EQPerformance.Models;

namespace OncoBox2.Features.Lunge.Export.Services
{
    public class ExcelService
    {
        /// <summary>
        /// Manifest resource name of the embedded template; it must match the embedded file's full
        /// resource name exactly, otherwise the export throws before any sheet is touched.
        /// </summary>
        private const string EBLungeTemplateDE = "OncoBox2.Lunge.Data.Templates.eb_lunge_de.xlsx";
        private readonly ExcelDataService _excelDataService;

        public ExcelService()
        {
            // Created once per ExcelService; every Fill method reads the audit year, indicators,
            // basic data and matrix rows from this instance.
            _excelDataService = new ExcelDataService();
        }

        /// <summary>
        /// Writes the filled workbook to newExcelFileName; dsExportData feeds only the Basisdaten
        /// sheet, and all other sheets take their values from the data service.
        /// </summary>
        public void ExportEBExcelDE(string newExcelFileName, DataSheetExportLunge dsExportData)
        {
            var fileInfo = new FileInfo(newExcelFileName);

            // The template is read from the assembly itself, so the export needs no template file
            // on disk.
            var stream = typeof(ExcelService)
                .Assembly
                .GetManifestResourceStream(EBLungeTemplateDE);

            if (stream == null)
            {
                // Listing every embedded resource name in the message shows the exact spelling the
                // constant above must have when the lookup fails.
                var available = string.Join(Environment.NewLine, typeof(ExcelService).Assembly.GetManifestResourceNames());
                throw new FileNotFoundException($"The template resource '{EBLungeTemplateDE}' was not found. Available resources:{Environment.NewLine}{available}");
            }

            // The fills change only the package opened on the template stream; the using
            // declaration disposes the package when the method ends.
            using var package = new ExcelPackage(stream);

            // Sheets are looked up by tab name, so renaming a tab in the template requires
            // changing the matching string here.
            var basisDataSheet = package.Workbook.Worksheets["Basisdaten_Lunge"];
            this.FillBasisdaten(basisDataSheet, dsExportData);

            var expertiseSheet = package.Workbook.Worksheets["Expertise_Lunge"];
            this.FillExpertiseLunge(expertiseSheet);

            var expertiseSheet_TCH = package.Workbook.Worksheets["Expertise_TCH_mehrst. LZ"];
            this.FillExpertise_TCH(expertiseSheet_TCH);

            var studienSheet = package.Workbook.Worksheets["Studien_Lunge"];
            this.FillStudien_Lunge(studienSheet);

            var KBSheet = package.Workbook.Worksheets["KB_Lunge"];
            this.FillKB_Lunge(KBSheet);

            var matrixEQ2ASheet = package.Workbook.Worksheets["Matrix_EQ_2.0"];
            this.FillMatrixEQPerformanceAndEQClinical(matrixEQ2ASheet);

            // Calculation runs after all sheets are filled so that template formulas, including
            // ones referring to other sheets, hold results based on the newly written values;
            // setting File afterwards makes Save write to the target path.
            foreach (var worksheet in package.Workbook.Worksheets)
            {
                var sheet = package.Workbook.Worksheets[worksheet.Name];
                sheet.Calculate();
            }

            package.File = fileInfo;
            package.Save();
        }


        /// <summary>
        /// Header cells take the caller's export data and the service's audit, registration and
        /// version texts; the case table below needs at least five rows in
        /// BasicUpperDataBindingList, otherwise it stays as in the template.
        /// </summary>
        private void FillBasisdaten(ExcelWorksheet worksheet, DataSheetExportLunge dsExportData)
        {
            worksheet.Cells["B5"].Value = dsExportData.TumorEntity;
            worksheet.Cells["B13"].Value = dsExportData.IKNumber;
            worksheet.Cells["B15"].Value = dsExportData.LocationNumber;
            worksheet.Cells["B17"].Value = dsExportData.ContactPerson;
            worksheet.Cells["E25"].Value = dsExportData.CollaborationKFRG;
            worksheet.Cells["E28"].Value = dsExportData.TudocSystem;

            worksheet.Cells["A2"].Value = _excelDataService.AuditYearText;
            worksheet.Cells["B7"].Value = _excelDataService.RegNr;
            worksheet.Cells["A29"].Value = _excelDataService.VersionWithGenerationDateText;
            // The generation date is today's date in the project's date format, written in the
            // same row as the IK number.
            worksheet.Cells["I13"].Value = DateTime.Today.Date.AsFormattedDate();



            // Basic data: Hauptdaten (Diseases of the lungs)
            var data = _excelDataService.BasicData.BasicUpperDataBindingList;
            // Rows 0 to 3 go to rows 33, 34, 35 and 37, and row 4 only supplies its total for K39;
            // a list with more than five rows has its extra rows ignored.
            if (data != null && data.Count >= 5)
            {
                FillBasicDataRow(worksheet, 33, data[0]);
                FillBasicDataRow(worksheet, 34, data[1]);
                FillBasicDataRow(worksheet, 35, data[2]);
                // skip row 36
                FillBasicDataRow(worksheet, 37, data[3]);
                // skip row 38
                worksheet.Cells[39, 11].Value = GetIntValue(data[4].Gesamt);
            }
        }

        /// <summary>
        /// Writes one stage row: columns B to J hold stages IA to IVB in order and column K the
        /// primary total, each run through GetIntValue so a missing or non-numeric value appears as
        /// 0.
        /// </summary>
        private void FillBasicDataRow(ExcelWorksheet c, int rowIndex, BDUpperRow row)
        {
            c.Cells[rowIndex, 2].Value = GetIntValue(row.IA);
            c.Cells[rowIndex, 3].Value = GetIntValue(row.IB);
            c.Cells[rowIndex, 4].Value = GetIntValue(row.IIA);
            c.Cells[rowIndex, 5].Value = GetIntValue(row.IIB);
            c.Cells[rowIndex, 6].Value = GetIntValue(row.IIIA);
            c.Cells[rowIndex, 7].Value = GetIntValue(row.IIIB);
            c.Cells[rowIndex, 8].Value = GetIntValue(row.IIIC);
            c.Cells[rowIndex, 9].Value = GetIntValue(row.IVA);
            c.Cells[rowIndex, 10].Value = GetIntValue(row.IVB);
            c.Cells[rowIndex, 11].Value = GetIntValue(row.PrimaryTotal);
        }



        /// <summary>
        /// Fills the sub-indicator table of the lung expertise sheet, whose blocks start four rows
        /// apart at row 11, so the loop visits rows 11, 15, 19, 23 and 27; row 31 would pass the
        /// limit of 30.
        /// </summary>
        private void FillExpertiseLunge(ExcelWorksheet worksheet)
        {
            worksheet.Cells["A2"].Value = _excelDataService.AuditYearText;
            var indicators = _excelDataService.Indicators;
            // Reads the indicator key printed in column A of the block row and looks it up among
            // the service's indicators, ignoring case and surrounding spaces; rows without a
            // match, or whose indicator is not a KeyExpertiseIndicator, are left unchanged.
            void FillSubIndicators(ExcelWorksheet c, List<IndicatorModel> indicators, int rowIndex)
            {
                var knNumberFromExcel = StringUtilities.ExtractIndicatorKey(c.Cells[rowIndex, 1].Text);

                var matchingIndictor = indicators.FirstOrDefault(o => o.Key.Trim().ToLowerInvariant() == knNumberFromExcel.Trim().ToLowerInvariant());

                // Look if the indicator is of type KeyExpertiseIndicator
                if (matchingIndictor != null && matchingIndictor.Indicator is KeyExpertiseIndicator)
                {
                    var subIndicators = ((KeyExpertiseIndicator)(matchingIndictor.Indicator)).SubIndicators;

                        var startRowIndex = rowIndex;
                        foreach (var subind in subIndicators)
                        {
                            c.Cells[startRowIndex, 9].Value = subind.Clinic;
                            c.Cells[startRowIndex, 10].Value = subind.StreetAndNo;
                            c.Cells[startRowIndex, 11].Value = subind.ZipCode;
                            c.Cells[startRowIndex, 12].Value = subind.Place;
                            c.Cells[startRowIndex, 13].Value = subind.Numerator;

                            c.Cells[startRowIndex, 17].Value = subind.Explanation;
                            c.Cells[startRowIndex, 18].Value = subind.PlannedActions;

                            startRowIndex++;
                        }
                }
            }


            var startRowIndex = 11;
            const int endRowIndex = 30;
            for (var y = startRowIndex; y <= endRowIndex; y += 4)
            {
                FillSubIndicators(worksheet, indicators,y);
            }
        }


        /// <summary>
        /// Same key lookup as the lung expertise sheet, but the TCH blocks are three rows apart:
        /// rows 11, 14, 17, 20, 23, 26, 29 and 32 are checked, and row 35 passes the limit of 34.
        /// </summary>
        private void FillExpertise_TCH(ExcelWorksheet worksheet)
        {
            worksheet.Cells["A2"].Value = _excelDataService.AuditYearText;
            var indicators = _excelDataService.Indicators;

            const int startRowIndex = 11;
            const int endRowIndex = 34;
            for (var rowIndex = startRowIndex; rowIndex <= endRowIndex; rowIndex += 3)
            {
                var knNumberFromExcel = StringUtilities.ExtractIndicatorKey(worksheet.Cells[rowIndex, 1].Text);

                var matchingIndictor = indicators.FirstOrDefault(i => i.Key.Trim().ToLowerInvariant() == knNumberFromExcel.Trim().ToLowerInvariant());

                // Look if the indicator is of type KeyExpertiseIndicator
                if (matchingIndictor != null && matchingIndictor.Indicator is KeyExpertiseIndicator)
                {
                    var subIndicators = ((KeyExpertiseIndicator)(matchingIndictor.Indicator)).SubIndicators;
                    var startRow = rowIndex;
                    // Sub-indicators again fill consecutive rows from the key row, here in columns
                    // K to P including the denominator, with explanation and planned actions in U
                    // and V.
                    foreach (var subind in subIndicators)
                    {
                        worksheet.Cells[startRow, 11].Value = subind.Clinic;
                        worksheet.Cells[startRow, 12].Value = subind.StreetAndNo;
                        worksheet.Cells[startRow, 13].Value = subind.ZipCode;
                        worksheet.Cells[startRow, 14].Value = subind.Place;
                        worksheet.Cells[startRow, 15].Value = subind.Numerator;
                        worksheet.Cells[startRow, 16].Value = subind.Denominator;

                        worksheet.Cells[startRow, 21].Value = subind.Explanation;
                        worksheet.Cells[startRow, 22].Value = subind.PlannedActions;

                        startRow++;
                    }
                }
            }
        }

        /// <summary>
        /// Lists the studies of the first Kn07_ShareOfStudyPatients indicator, one per row from row
        /// 11; without such an indicator, or with a null study list, the sheet gets only the audit
        /// year.
        /// </summary>
        private void FillStudien_Lunge(ExcelWorksheet worksheet)
        {
            worksheet.Cells["A2"].Value = _excelDataService.AuditYearText;

            var indicatorKN07 = _excelDataService.Indicators
                .FirstOrDefault(i => i.Indicator is Kn07_ShareOfStudyPatients);
            if (indicatorKN07 != null)
            {
                if (indicatorKN07.Indicator is Kn07_ShareOfStudyPatients kn07)
                {
                    if (kn07?.Studies == null)
                    {
                        return;
                    }

                    var rowIndex = 11;
                    // Columns A to F take partner, study name and the four inclusion counts; the
                    // list length alone decides how many rows are written.
                    kn07.Studies.ForEach(std =>
                    {
                        worksheet.Cells[rowIndex, 1].Value = std.PartnerName;
                        worksheet.Cells[rowIndex, 2].Value = std.NameOfStudy;
                        worksheet.Cells[rowIndex, 3].Value = std.IncludedAtOwnLocation_col3;
                        worksheet.Cells[rowIndex, 4].Value = std.IncludedAtOtherLocation_col4;
                        worksheet.Cells[rowIndex, 5].Value = std.IncludedFromOtherCenter_col5;
                        worksheet.Cells[rowIndex, 6].Value = std.IncludedAtOtherCenter_col6;
                        rowIndex++;
                    });
                }
            }
        }

        /// <summary>
        /// Fills the key figure sheet, where each indicator takes a three-row block starting at row
        /// 10, with key and numerator on the first row and the denominator on the second. The
        /// service's indicator list is walked in order and the block advances for every indicator,
        /// so the list order must follow the template's row order.
        /// </summary>
        private void FillKB_Lunge(ExcelWorksheet worksheet)
        {
            worksheet.Cells["A2"].Value = _excelDataService.AuditYearText;

            var indicators = _excelDataService.Indicators;

            var indicatorRowIndex = 10;
            var numeratorRowIndex = 10;
            var denominatorRowIndex = 11;
            indicators.ForEach(i =>
            {
                // A value is written only when the key in column A of the current block equals
                // this indicator's key, ignoring case and spaces; on a mismatch the block is still
                // passed, so later indicators keep their positions. Example: the third indicator
                // is compared with row 16 and, on a match, writes its numerator to O16 and its
                // denominator to O17.
                var indicatorKeyFromExcel = StringUtilities.ExtractIndicatorKey(worksheet.Cells[indicatorRowIndex, 1].Text);
                if (indicatorKeyFromExcel.Trim().ToLowerInvariant() == i.Key.Trim().ToLowerInvariant())
                {

                    // Do not fill in the rows 10 in column 15 for the indicators that has no numerator
                    // and the rows 11 in column 15 for the indicators that has no denominator
                    if (i.Indicator is not (Kn07_ShareOfStudyPatients or Kn08a_FlexibleBronchoscopy or Kn08b_EBUSwithTBNA
                        or Kn09_InterventionalBronchoscopy or Kn18_ThoracicRadiotherapy or Kn20_PathologyReports))
                    {
                        worksheet.Cells[numeratorRowIndex, 15].Value = GetIntValue(i.Numerator);
                    }
                    worksheet.Cells[denominatorRowIndex, 15].Value = GetIntValue(i.Denominator);

                    // Do not fill in the indicator cells for the following indicators:
                    if (i.Indicator is not (Kn08a_FlexibleBronchoscopy or Kn08b_EBUSwithTBNA
                        or Kn09_InterventionalBronchoscopy or Kn18_ThoracicRadiotherapy or Kn20_PathologyReports))
                    {
                        // Kn07_ShareOfStudyPatients is absent from this second list, so it
                        // receives explanation and planned actions in columns Q and R even though
                        // its numerator is left out.
                        worksheet.Cells[indicatorRowIndex, 17].Value = i.Explanation;
                        worksheet.Cells[indicatorRowIndex, 18].Value = i.PlannedActions;
                    }
                }

                indicatorRowIndex += 3;
                numeratorRowIndex += 3;
                denominatorRowIndex += 3;
            });
        }

        /// <summary>
        /// Writes the audit year, then the performance matrix from row 26 and the clinical matrix
        /// from row 57; the two local functions differ in start row, row limit, how column C is
        /// filled and the handling of the ten-year corridor.
        /// </summary>
        private void FillMatrixEQPerformanceAndEQClinical(ExcelWorksheet worksheet)
        {
            worksheet.Cells["A2"].Value = _excelDataService.AuditYearText;
            FillMatrixEQPerformance(worksheet);
            FillMatrixEQClinical(worksheet);


            void FillMatrixEQPerformance(ExcelWorksheet c)
            {
                // Rows are written in the order MatrixEQPerformance returns them. rowIndex
                // advances only inside the branch, so once it reaches 33 every further row is
                // skipped: at most seven rows land in rows 26 to 32.
                var data = _excelDataService.MatrixEQPerformance;
                var rowIndex = 26;
                foreach (var row in data)
                {
                    if (rowIndex != 33)
                    {
                        c.Cells[rowIndex, 1].Value = row.FollowUpStichtagsbetrachtung;
                        c.Cells[rowIndex, 2].Value = row.RelevanteNachsorgejahr;
                        // Column C takes the case date range stored in the row, unlike the
                        // clinical matrix, which computes it.
                        c.Cells[rowIndex, 3].Value = row.FalldatumIn;
                        // Counts pass through Util.ToNullableInt before writing; columns L and S
                        // are not written and keep whatever the template holds.
                        c.Cells[rowIndex, 4].Value = Util.ToNullableInt(row.Gesamt);
                        c.Cells[rowIndex, 5].Value = Util.ToNullableInt(row.PrimaerfaelleGesamt);
                        c.Cells[rowIndex, 6].Value = Util.ToNullableInt(row.UICC_I);
                        c.Cells[rowIndex, 7].Value = Util.ToNullableInt(row.UICC_II);
                        c.Cells[rowIndex, 8].Value = Util.ToNullableInt(row.UICC_III);
                        c.Cells[rowIndex, 9].Value = Util.ToNullableInt(row.UICC_IV);
                        c.Cells[rowIndex, 10].Value = Util.ToNullableInt(row.NichtZuzuordnen);
                        c.Cells[rowIndex, 11].Value = Util.ToNullableInt(row.NichtPrimaerfaelleGesamt);
                        // skip zeile 29: F-Jahr OA
                        // skip zeile 30: F-Jahr EQ
                        // skip zeile 31: Eingangsdatum
                        c.Cells[rowIndex, 13].Value = Util.ToNullableInt(row.GrundgesamtheitFollowUp);
                        c.Cells[rowIndex, 14].Value = Util.ToNullableInt(row.FollowUpKlinischesRegisterPassiv);
                        c.Cells[rowIndex, 15].Value = Util.ToNullableInt(row.FollowUpKlinischesRegisterAktiv);
                        c.Cells[rowIndex, 16].Value = Util.ToNullableInt(row.FollowUpZentrumOderUnbekannt);
                        c.Cells[rowIndex, 17].Value = Util.ToNullableInt(row.KeineRueckmeldung);
                        // The quote is divided by 100 before writing; for a non-integer quote of
                        // 85 this writes 0.85.
                        c.Cells[rowIndex, 18].Value = row.FollowUpQuote / 100;
                        // skip zeile 32: F-Quote (Z 18+19 / N 13)
                        c.Cells[rowIndex, 20].Value = Util.ToNullableInt(row.FaelleGesamtMitFollowUp);
                        c.Cells[rowIndex, 21].Value = Util.ToNullableInt(row.DavonPostthTumorfrei);
                        c.Cells[rowIndex, 22].Value = Util.ToNullableInt(row.DavonPostthNichtTumorfrei);
                        // skip zeiel 34: Anz. Fälle leben tumorfrei Z U20 /Z Y20
                        // skip zeile 35: N-Prozess
                        // skip zeile 36: N-PostthRezidiv, N-PostthMetastasen
                        // skip zeile 37: N-OA-Ja, N-OA-Nein
                        c.Cells[rowIndex, 23].Value = Util.ToNullableInt(row.MitProgression);
                        // Columns W to AD carry the progression, event and death counts; nothing
                        // is written beyond column AD.
                        c.Cells[rowIndex, 24].Value = Util.ToNullableInt(row.MindestensEinEreignisXAA);
                        c.Cells[rowIndex, 25].Value = Util.ToNullableInt(row.Lokalrezidiv);
                        c.Cells[rowIndex, 26].Value = Util.ToNullableInt(row.Lymphknotenrezidiv);
                        c.Cells[rowIndex, 27].Value = Util.ToNullableInt(row.NeueFernmetastasen);
                        c.Cells[rowIndex, 28].Value = Util.ToNullableInt(row.Zweittumor);
                        c.Cells[rowIndex, 29].Value = Util.ToNullableInt(row.VerstorbenMitEreignis);
                        c.Cells[rowIndex, 30].Value = Util.ToNullableInt(row.VerstorbenOhneEreignis);
                        rowIndex++;
                    }
                }
            }


            // Every clinical row advances the row counter from 57 with no upper limit, so the list
            // length decides how far down the sheet is written.
            void FillMatrixEQClinical(ExcelWorksheet c)
            {
                var data = _excelDataService.MatrixEQClinical;
                var rowIndex = 57;
                data.ForEach(row =>
                {
                    c.Cells[rowIndex, 1].Value = row.FollowUpStichtagsbetrachtung;
                    c.Cells[rowIndex, 2].Value = row.RelevanteNachsorgejahr;
                    // Column C is derived from the corridor name and the audit year of
                    // MainApp.Instance.DataService via SetFalldatumIn, not taken from the row.
                    c.Cells[rowIndex, 3].Value = SetFalldatumIn(row.FollowUpStichtagsbetrachtung, MainApp.Instance.DataService.AuditYear);
                    // Rows of the ten-year corridor get only columns A to C, where C reads
                    // inaktiv; their counts are left as in the template.
                    if (row.FollowUpStichtagsbetrachtung != EQCorridor.Nach10Jahren.Name)
                    {
                        c.Cells[rowIndex, 4].Value = Util.ToNullableInt(row.Gesamt);
                        c.Cells[rowIndex, 5].Value = Util.ToNullableInt(row.PrimaerfaelleGesamt);
                        c.Cells[rowIndex, 6].Value = Util.ToNullableInt(row.UICC_I);
                        c.Cells[rowIndex, 7].Value = Util.ToNullableInt(row.UICC_II);
                        c.Cells[rowIndex, 8].Value = Util.ToNullableInt(row.UICC_III);
                        c.Cells[rowIndex, 9].Value = Util.ToNullableInt(row.UICC_IV);
                        c.Cells[rowIndex, 10].Value = Util.ToNullableInt(row.NichtZuzuordnen);
                        c.Cells[rowIndex, 11].Value = Util.ToNullableInt(row.NichtPrimaerfaelleGesamt);
                        // skip zeile 29: F-Jahr OA
                        // skip zeile 30: F-Jahr EQ
                        // skip zeile 31: Eingangsdatum

                        c.Cells[rowIndex, 13].Value = Util.ToNullableInt(row.GrundgesamtheitFollowUp);
                        c.Cells[rowIndex, 14].Value = Util.ToNullableInt(row.FollowUpKlinischesRegisterPassiv);
                        c.Cells[rowIndex, 15].Value = Util.ToNullableInt(row.FollowUpKlinischesRegisterAktiv);
                        c.Cells[rowIndex, 16].Value = Util.ToNullableInt(row.FollowUpZentrumOderUnbekannt);
                        c.Cells[rowIndex, 17].Value = Util.ToNullableInt(row.KeineRueckmeldung);
                        c.Cells[rowIndex, 18].Value = row.FollowUpQuote / 100;
                        // skip zeile 32: F-Quote (Z 18+19 / N 13)
                        c.Cells[rowIndex, 20].Value = Util.ToNullableInt(row.FaelleGesamtMitFollowUp);
                        c.Cells[rowIndex, 21].Value = Util.ToNullableInt(row.DavonPostthTumorfrei);
                        c.Cells[rowIndex, 22].Value = Util.ToNullableInt(row.DavonPostthNichtTumorfrei);
                        // skip zeiel 34: Anz. Fälle leben tumorfrei Z U20 /Z Y20
                        // skip zeile 35: N-Prozess
                        // skip zeile 36: N-PostthRezidiv, N-PostthMetastasen
                        // skip zeile 37: N-OA-Ja, N-OA-Nein
                        c.Cells[rowIndex, 23].Value = Util.ToNullableInt(row.MitProgression);
                        c.Cells[rowIndex, 24].Value = Util.ToNullableInt(row.MindestensEinEreignisXAA);
                        c.Cells[rowIndex, 25].Value = Util.ToNullableInt(row.Lokalrezidiv);
                        c.Cells[rowIndex, 26].Value = Util.ToNullableInt(row.Lymphknotenrezidiv);
                        c.Cells[rowIndex, 27].Value = Util.ToNullableInt(row.NeueFernmetastasen);
                        c.Cells[rowIndex, 28].Value = Util.ToNullableInt(row.Zweittumor);
                        c.Cells[rowIndex, 29].Value = Util.ToNullableInt(row.VerstorbenMitEreignis);
                        c.Cells[rowIndex, 30].Value = Util.ToNullableInt(row.VerstorbenOhneEreignis);
                    }

                    rowIndex++;
                });
            }
        }

        /// <summary>
        /// Builds the case date range for a follow-up corridor from its name, always starting at
        /// 2018. With audit year 2024, one year gives 2018-2023, three years 2018-2020 and five
        /// years 2018-2018; every other name, the ten-year corridor included, gives inaktiv.
        /// </summary>
        private string SetFalldatumIn(string followUpStichtagsbetrachtung, int auditYear)
        {
            var startYear = 2018;

            // String comparison is exact and case-sensitive against the corridor names, so text
            // spelled any other way falls through to inaktiv.
            if (followUpStichtagsbetrachtung == EQCorridor.Nach1Jahr.Name)
            { 
                return $"{startYear}-{auditYear - 1}"; 
            }
            else if (followUpStichtagsbetrachtung == EQCorridor.Nach3Jahren.Name)
            { 
                return $"{startYear}-{auditYear - 4}"; 
            }
            else if (followUpStichtagsbetrachtung == EQCorridor.Nach5Jahren.Name)
            { 
                return $"{startYear}-{auditYear - 6}"; 
            }
            else
            { 
                return "inaktiv"; 
            }
        }


        /// <summary>
        /// Parses text to an int, returning 0 for null, empty or non-numeric input; a value with a
        /// fraction such as 12.5 also gives 0, since integer parsing accepts no decimal point.
        /// </summary>
        private static int GetIntValue(string input)
        {
            if (!int.TryParse(input, out var number))
            {
                return 0;
            }

            return number;
        }

        /// <summary>
        /// Used for arguments not typed as string: null gives 0, otherwise the value's ToString
        /// text is parsed the same way, so a boxed 7 gives 7 and a fractional number gives 0.
        /// </summary>
        private static int GetIntValue(object input)
        {
            if (input == null) return 0;
            if (!int.TryParse(input.ToString(), out var number))
            {
                return 0;
            }

            return number;
        }
    }
}
