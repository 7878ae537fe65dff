namespace OncoBox2.Features.Lunge._Shared.Services.EQIndicators;

/// <summary>
/// Marks the key indicators of the result-quality (EQ) screen; EQIndicatorService lists the
/// indicators that carry it.
/// </summary>
public interface IKnIsEQIndicator
{
}
