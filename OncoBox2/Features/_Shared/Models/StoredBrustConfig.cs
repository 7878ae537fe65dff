/*
 * Brust part of StoredConfig: an optional procedure count and data sheet export settings.
 */
using OncoBox2.Features.Brust.Export.Models;

namespace OncoBox2.Features._Shared.Models;

public class StoredBrustConfig
{
    public int? NumberSurgicalProcedures { get; set; }
    public DataSheetExportBrust DataSheetExport { get; set; } = new();
}
