/*
 * One stored indicator: its Id and a free-form key-value map.
 */
namespace OncoBox2.Features._Shared.Models;

public class StoredIndicator
{
    public Guid Id { get; set; }
    public Dictionary<string, object?> Data { get; set; } = new();
}
