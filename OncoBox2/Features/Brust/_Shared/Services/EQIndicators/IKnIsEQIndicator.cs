namespace OncoBox2.Features.Brust._Shared.Services.EQIndicators;

/// <summary>
/// Marks the key indicators of the EQ matrix (EQKn*), which the EQ indicator view lists apart.
/// </summary>
public interface IKnIsEQIndicator
{
}
