/*
 * Root config document keyed by Id, with each organ section initialised to a new instance.
 */
namespace OncoBox2.Features._Shared.Models;

public class StoredConfig
{
    public Guid Id { get; set; }
    public StoredLungeConfig Lunge { get; set; } = new();
    public StoredBrustConfig Brust { get; set; } = new();
    public StoredDarmConfig Darm { get; set; } = new();
    public StoredProstataConfig Prostata { get; set; } = new();
}
