using OncoBox2.Features._Shared.Models;

namespace OncoBox2.Features._Shared.LoginWindow.Models;

/// <summary>
/// Outcome of an organ's login activation. LoadErrors null means the file was loaded.
/// </summary>
public sealed record LoginActivationResult
{
	public IReadOnlyCollection<XmlValidationProblem>? LoadErrors { get; init; }
	public Exception? StorageInitError { get; init; }
	public Exception? IndicatorLoadError { get; init; }
}
