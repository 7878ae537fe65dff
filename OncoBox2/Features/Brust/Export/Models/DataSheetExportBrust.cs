/*
 * Holds the values of a data sheet for export as settable strings, each starting empty rather than
 * null.
 */
namespace OncoBox2.Features.Brust.Export.Models
{
    public class DataSheetExportBrust
    {
        public string IKNumber { get; set; } = string.Empty;
        public string LocationNumber { get; set; } = string.Empty;
        public string ContactPerson { get; set; } = string.Empty;
        public string CollaborationKFRG { get; set; } = string.Empty;
        public string TudocSystem { get; set; } = string.Empty;
    }
}
