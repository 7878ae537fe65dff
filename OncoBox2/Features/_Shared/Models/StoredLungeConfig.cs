/*
 * Lunge part of StoredConfig, holding only data sheet export settings.
 */
using OncoBox2.Features.Lunge.Export.Models;

namespace OncoBox2.Features._Shared.Models;

public class StoredLungeConfig
{
    public DataSheetExportLunge DataSheetExport { get; set; } = new();
}
