/*
 * Prostata section of StoredConfig, with no stored settings of its own.
 */
namespace OncoBox2.Features._Shared.Models;

public class StoredProstataConfig
{
}
