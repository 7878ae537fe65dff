/*
 * Fills an Excel workbook for export from a template embedded in the assembly. Values come from
 * the passed export data and from an ExcelDataService created with the instance. ExportEBExcelDE
 * opens the template and fills four sheets found by name. It then recalculates every sheet and
 * saves the package to the requested file path. If the template resource cannot be found, the
 * method returns and no file is written.
 */
using System.Data;
using System.Reflection;
using OfficeOpenXml;
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Services.Util;
using OncoBox2.Features.Brust.Export.Models;
using OncoBox2.Features.Brust.Indicators.Models;

namespace OncoBox2.Features.Brust.Export.Services;

internal class ExcelService
{
    /// <summary>
    /// Manifest resource name of the template, passed to GetManifestResourceStream when an export
    /// starts.
    /// </summary>
    public static string EBBrustTemplateDE = "OncoBox2.Features.Brust.Export.Templates.eb_brust_de.xlsx";

    private readonly ExcelDataService _excelDataService;

    public ExcelService()
    {
        this._excelDataService = new ExcelDataService();
    }

    /// <summary>
    /// Each sheet is filled before recalculation, so the saved formulas reflect the written values.
    /// </summary>
    public void ExportEBExcelDE(string newExcelFileName, DataSheetExport dsExportData)
    {
        Stream? stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(EBBrustTemplateDE);
        if (stream is null) return;

        FileInfo excelTemplateFile = new FileInfo(newExcelFileName);

        using (ExcelPackage excelPackage = new(stream))
        {
            this.FillBasisdaten(excelPackage.Workbook.Worksheets["Basisdaten_Brust"], dsExportData);
            this.FillExpertiseBrust(excelPackage.Workbook.Worksheets["Expertise_Brust"]);
            this.FillExpertise_TCH(excelPackage.Workbook.Worksheets["Expertise_TCH_mehrst. LZ"]);
            this.FillKB_Brust(excelPackage.Workbook.Worksheets["KB_Brust"]);

            // Every sheet is recalculated so that the stored cell results match the filled inputs
            // when the file is opened.
            foreach (ExcelWorksheet workSheet in excelPackage.Workbook.Worksheets)
            {
                excelPackage.Workbook.Worksheets[workSheet.Name].Calculate();
            }

            // Assigning File makes Save write to newExcelFileName instead of back to the template
            // stream.
            excelPackage.File = excelTemplateFile;
            excelPackage.Save();
        }
    }

    private void FillBasisdaten(ExcelWorksheet worksheet, DataSheetExport dsExportData)
    {
        worksheet.Cells["B5"].Value = dsExportData.TumorEntity;
        worksheet.Cells["B13"].Value = dsExportData.IKNumber;
        worksheet.Cells["B15"].Value = dsExportData.LocationNumber;
        worksheet.Cells["B17"].Value = dsExportData.ContactPerson;
        worksheet.Cells["E25"].Value = dsExportData.CollaborationKFRG;
        worksheet.Cells["E28"].Value = dsExportData.TudocSystem;
        worksheet.Cells["A2"].Value = this._excelDataService.AuditYearText;
        worksheet.Cells["B7"].Value = this._excelDataService.RegNr;
        worksheet.Cells["A29"].Value = this._excelDataService.VersionWithGenerationDateText;
        // Stamps the export date with the local current day.
        worksheet.Cells["I13"].Value = DateTime.Today.Date.AsFormattedDate();

        //
        // Basic Data
        //
        DataTable? basicData = this._excelDataService.BasicData;
        // Sheet columns B through K (2..11) read table columns 1..10, since column i reads index
        // i-1. Table rows 0-2 go to sheet rows 33-35 and table row 3 goes to row 37, leaving row
        // 36 alone. A null table makes every cell 0.
        for (int i = 2; i <= 11; i++)
        {
            worksheet.Cells[33, i].Value = GetIntValue(basicData?.Rows[0][i - 1]);
            worksheet.Cells[34, i].Value = GetIntValue(basicData?.Rows[1][i - 1]);
            worksheet.Cells[35, i].Value = GetIntValue(basicData?.Rows[2][i - 1]);
            worksheet.Cells[37, i].Value = GetIntValue(basicData?.Rows[3][i - 1]);
        }

        // Table row 4, column 12 is written to K39 as text. A null table leaves the cell empty.
        worksheet.Cells[39, 11].Value =
            basicData?.Rows[4][12].ToString();
    }

    private void FillExpertiseBrust(ExcelWorksheet worksheet)
    {
        worksheet.Cells["A2"].Value = this._excelDataService.AuditYearText;
        List<IndicatorModel> indicators = this._excelDataService.Indicators;

        // Visits rows 11, 15, 19, 23 and 27, one indicator block every four rows.
        for (int i = 11; i <= 30; i += 4)
        {
            this.FillSubIndicators(worksheet, indicators, i);
        }
    }

    private void FillExpertise_TCH(ExcelWorksheet worksheet)
    {
        worksheet.Cells["A2"].Value = this._excelDataService.AuditYearText;

        List<IndicatorModel> indicators = this._excelDataService.Indicators;

        // Visits rows 11, 14, ..., 32, eight blocks three rows apart, and looks up the indicator
        // whose key matches column A.
        for (int i = 11; i <= 34; i += 3)
        {
            string knNumberFromExcel = worksheet.Cells[i, 1].Text.ExtractIndicatorKey();
            IndicatorModel? indicator = indicators.FirstOrDefault(i =>
                i.Key.Trim().ToLowerInvariant() == knNumberFromExcel.Trim().ToLowerInvariant());
        }
    }

    private void FillKB_Brust(ExcelWorksheet worksheet)
    {
        worksheet.Cells["A2"].Value = this._excelDataService.AuditYearText;
        List<IndicatorModel> indicators = this._excelDataService.Indicators;
        int indicatorRowIndex = 10;
        int numeratorRowIndex = 10;
        int denominatorRowIndex = 11;

        // The n-th indicator in list order is compared only with row 10+3n. The row indexes
        // advance even when keys differ, so a mismatch leaves that block blank rather than
        // searching further.
        indicators.ForEach(i =>
        {
            string knNumberFromExcel = worksheet.Cells[indicatorRowIndex, 1].Text.ExtractIndicatorKey();
            bool knNumbersAreEqual = knNumberFromExcel.Trim().ToLowerInvariant() == i.Key.Trim().ToLowerInvariant();
            
            if (knNumbersAreEqual)
            {
                // The numerator goes in column O of the block's first row and the denominator in
                // column O of the row below.
                worksheet.Cells[numeratorRowIndex, 15].Value= GetIntValue(i.Numerator);
                worksheet.Cells[denominatorRowIndex, 15].Value = GetIntValue(i.Denominator);
                // Explanation and planned actions go in columns Q and R of the first row.
                worksheet.Cells[indicatorRowIndex, 17].Value = i.Explanation;
                worksheet.Cells[indicatorRowIndex, 18].Value = i.PlannedActions;
            }

            indicatorRowIndex += 3;
            numeratorRowIndex += 3;
            denominatorRowIndex += 3;
        });
    }
    
    /// <summary>
    /// Null or non-integer text yields 0; for example "12a" gives 0 and "12" gives 12.
    /// </summary>
    static int GetIntValue(string? input)
    {
        return int.TryParse(input, out var res) ? res : 0;
    }
    
    /// <summary>
    /// Used for DataTable cells. A DBNull cell turns into empty text and so yields 0.
    /// </summary>
    static int GetIntValue(object? input)
    {
        if(input == null) return 0;
        return int.TryParse(input.ToString(), out var res) ? res : 0;
    }

    #region helpers

    /// <summary>
    /// Reads column A of row i, extracts its key and compares it with each indicator key, trimmed
    /// and without regard to case.
    /// </summary>
    private void FillSubIndicators(ExcelWorksheet e, List<IndicatorModel> indicators, int i)
    {
        string knNumberFromExcel = e.Cells[i, 1].Text.ExtractIndicatorKey();
        IndicatorModel? indicator = indicators.FirstOrDefault(f =>
            f.Key.Trim().ToLowerInvariant() == knNumberFromExcel.Trim().ToLowerInvariant());
    }

    #endregion
}
