/*
 * Exposes a case's identifier and its patient's identifier as read-only strings.
 */
namespace OncoBox2.Features._Shared.Models;

public interface ICaseOverview
{
    string Id { get; }
    string PatientId { get; }
}
