/*
 * Holds one row of the upper basic-data table: a description, one text value per treatment column
 * plus a total, case lists grouped by a text key, and a flag for showing only patient IDs. Every
 * text value starts empty rather than null.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm.BasicData.Models
{
    public class BDUpperRow
    {
        public Dictionary<string, List<CaseOverview>> BasicDataUpper { get; set; } = [];

        public string DescriptionText { get; set; } = string.Empty;
        public string Resection { get; set; } = string.Empty;
        public string Tve { get; set; } = string.Empty;
        public string Emergency { get; set; } = string.Empty;
        public string Endoscopic { get; set; } = string.Empty;
        public string Palliative { get; set; } = string.Empty;
        public string WatchAndWait { get; set; } = string.Empty;
        public string NeoadjuvantPreopSystemic { get; set; } = string.Empty;
        public string Gesamt { get; set; } = string.Empty;

        public bool ShowOnlyPatientId { get; set; }
    }
}
