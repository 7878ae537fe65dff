/*
 * Wraps DevExpress save-file and folder-browser dialogs so that callers get the chosen path as a
 * string, or an empty string when the user cancels. It also offers file helpers: deleting an
 * existing target, opening a file with its associated application, and building a default file
 * name. SetDefaultFileName relies on GetNumbersFromRegNr to shorten the registration number. The
 * class holds no state, and each dialog method creates its own dialog.
 */
using DevExpress.XtraEditors;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using OncoBox2.Core;
using System.Windows.Forms;

namespace OncoBox2.Features._Shared.Services;

public class FileDialogService
{
    /// <summary>
    /// Shows a modal save dialog limited to .xlsx and prefilled with aFileName; it returns an empty
    /// string unless the dialog closes with OK. The XML, PDF and Zip variants follow the same
    /// pattern with their own extension and filter.
    /// </summary>
    public string SaveExcelFileDialog(string aFileName)
    {
        var fileName = string.Empty;
        var dialog = new XtraSaveFileDialog
        {
            FileName = aFileName,
            DefaultExt = ".xlsx",
            Filter = "Excel Files (*.xlsx)|*.xlsx"
        };

        if (dialog.ShowDialog() == DialogResult.OK)
            fileName = dialog.FileName;

        return fileName;
    }

    public string SaveXmlFileDialog(string aFileName)
    {
        var fileName = string.Empty;
        var dialog = new XtraSaveFileDialog
        {
            FileName = aFileName,
            DefaultExt = ".xml",
            Filter = "Xml Files (*.xml)|*.xml"
        };

        if (dialog.ShowDialog() == DialogResult.OK)
            fileName = dialog.FileName;

        return fileName;
    }

    public string SavePdfFileDialog(string aFileName)
    {
        var fileName = string.Empty;
        var dialog = new XtraSaveFileDialog
        {
            FileName = aFileName,
            DefaultExt = ".pdf",
            Filter = "PDF Files (*.pdf)|*.pdf"
        };

        if (dialog.ShowDialog() == DialogResult.OK)
            fileName = dialog.FileName;

        return fileName;
    }

    /// <summary>
    /// Returns the selected folder, or an empty string when the dialog is not confirmed.
    /// </summary>
    public string ChooseFolderPath()
    {
        var folder = string.Empty;
        var folderBrowser = new XtraFolderBrowserDialog();

        if (folderBrowser.ShowDialog() == DialogResult.OK)
            folder = folderBrowser.SelectedPath;

        return folder;
    }

    public string SaveZipFileDialog(string aFileName)
    {
        var fileName = string.Empty;
        var dialog = new XtraSaveFileDialog
        {
            FileName = aFileName,
            DefaultExt = ".zip",
            Filter = "Zip Files(*.zip)|*.zip"
        };

        if (dialog.ShowDialog() == DialogResult.OK)
            fileName = dialog.FileName;

        return fileName;
    }

    public void StartProcess(string fileName)
    {
        using var process = new Process();
        // A missing path is silently ignored, so the caller gets no error when the file does not
        // exist.
        if (File.Exists(@fileName))
        {
            process.StartInfo.FileName =
                @fileName;
            // Shell execution opens the file with the application associated with its extension
            // rather than running it as an executable.
            process.StartInfo.UseShellExecute = true;
            process.Start();
        }
    }


    /// <summary>
    /// Returns true when no file remains at the path, whether or not one existed before. An
    /// IOException, such as a file locked by another process, yields false; other exceptions like
    /// UnauthorizedAccessException are not caught.
    /// </summary>
    public bool DeleteFileIfItAlreadyExists(string newExcelFilename)
    {
        try
        {
            if (File.Exists(newExcelFilename))
                File.Delete(newExcelFilename);

            return true;
        }
        catch (IOException)
        {
            return false;
        }
    }

    /// <summary>
    /// Example: registration "123-4 abc" and staticName "Export" with the audit year 2026 give
    /// "{ShortName}-123-4-2026_Export (yyMMdd)_HHmmss", using the current date and time.
    /// </summary>
    public string SetDefaultFileName(OrganSystem organSystem, string registrationNumber, string staticName,
        bool includeAuditYear = true, int? auditYear = null)
    {
        // A null auditYear falls back to this fixed year, which only appears in the name when
        // includeAuditYear is true.
        var aAuditYear = auditYear ?? 2026;
        var numbersFromRegNr = GetNumbersFromRegNr(registrationNumber);
        // With no regex match, the full registration number is used unchanged, so "abc" stays
        // "abc".
        var regNr = numbersFromRegNr != string.Empty ? numbersFromRegNr : registrationNumber;
        var organSystemName = organSystem.ShortName;
        var date = DateTime.Now.Date.ToString("yyMMdd");
        var time = DateTime.Now.ToString("HHmmss");
        var dateTime = $"({date})_{time}";

        string fileName;
        // Without the audit year, the number joins staticName with a hyphen instead of an
        // underscore, giving "{ShortName}-123-4-Export (yyMMdd)_HHmmss".
        if (includeAuditYear)
            fileName = $"{organSystemName}-{regNr}-{aAuditYear}_{staticName} {dateTime}";
        else
            fileName = $"{organSystemName}-{regNr}-{staticName} {dateTime}";


        return fileName;
    }

    private string GetNumbersFromRegNr(string longRegNr)
    {
        var cleanRegNr = string.Empty;
        // Matches three digits at a word boundary, optionally followed by a hyphen and more
        // digits. Only the first match counts, so "x 555-12" gives "555-12"; no match gives an
        // empty string.
        const string patternStart = @"\b\d{3}(?:-\d+)?";
        cleanRegNr = Regex.Match(longRegNr, patternStart).Value;

        return cleanRegNr;
    }
}
