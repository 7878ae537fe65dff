/*
 * Carries the values of a data sheet for export and adds a tumor entity field ahead of the others;
 * every string property starts empty rather than null.
 */
namespace OncoBox2.Features.Lunge.Export.Models
{
    public class DataSheetExportLunge
    {
        public string TumorEntity { get; set; } = string.Empty;
        public string IKNumber { get; set; } = string.Empty;
        public string LocationNumber { get; set; } = string.Empty;
        public string ContactPerson { get; set; } = string.Empty;
        public string CollaborationKFRG { get; set; } = string.Empty;
        public string TudocSystem { get; set; } = string.Empty;
    }
}
