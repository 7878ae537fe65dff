namespace OncoBox2.Features.Prostata._Shared.Models;

/// <summary>
/// Typ des festgestellten Problems bei der Plausibilitätsprüfung
/// </summary>
public enum ProblemType
{
    /// <summary>
    /// Datendefizit
    /// </summary>
    Deficit,

    /// <summary>
    /// Warnung
    /// </summary>
    Warning,

    /// <summary>
    /// Nicht auswertbar
    /// </summary>
    NotUsable,

    /// <summary>
    /// Information
    /// </summary>
    Info,
}
