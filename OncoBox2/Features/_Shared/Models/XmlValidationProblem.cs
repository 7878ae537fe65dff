using System;

namespace OncoBox2.Features._Shared.Models;

/// <summary>
///     Represents a single XML validation problem with position and description.
/// </summary>
public record XmlValidationProblem
{
    /// <summary>
    /// Line and position are null when the problem carries no location.
    /// </summary>
    public int? LineNumber { get; set; }
    public int? LinePosition { get; set; }
    public required string Message { get; set; } = "";
    public Exception? OriginalError { get; set; }
}
