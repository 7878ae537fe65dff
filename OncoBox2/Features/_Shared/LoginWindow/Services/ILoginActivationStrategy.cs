/*
 * Receives an organ system through SetOrgan and asynchronously turns a login activation request
 * into a result.
 */
namespace OncoBox2.Features._Shared.LoginWindow.Services;

using System.Threading.Tasks;
using OncoBox2.Core;

/// <summary>
/// Organ-specific login activation logic.
/// </summary>
public interface ILoginActivationStrategy
{
    void SetOrgan(OrganSystem organ);

    Task<LoginActivationResult> ActivateAsync(LoginActivationRequest request);
}
