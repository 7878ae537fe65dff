/*
 * Carries the header values typed in for an export, which the export service writes into fixed
 * cells of the basic-data worksheet.
 */
namespace OncoBox2.Features.Brust.Export.Models;

public class DataSheetExport
{
    public string? TumorEntity { get; set; } = string.Empty;
    public string? IKNumber { get; set; } = string.Empty;
    public string? LocationNumber { get; set; } = string.Empty;
    public string? ContactPerson { get; set; } = string.Empty;

    public string? CollaborationKFRG { get; set; } = string.Empty;

    public string? TudocSystem { get; set; } = string.Empty;
}
