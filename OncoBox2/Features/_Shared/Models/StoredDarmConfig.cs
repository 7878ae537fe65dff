/*
 * Darm part of StoredConfig: optional procedure counts for Kolon and Rektum, plus data sheet
 * export settings.
 */
using OncoBox2.Features.Darm.Export.Models;

namespace OncoBox2.Features._Shared.Models;

public class StoredDarmConfig
{
    public int? NumberSurgicalProceduresKolon { get; set; }
    public int? NumberSurgicalProceduresRektum { get; set; }
    public DataSheetExportDarm DataSheetExport { get; set; } = new();
}
