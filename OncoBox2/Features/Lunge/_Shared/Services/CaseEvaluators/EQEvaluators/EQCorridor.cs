/*
 * Defines the follow-up points as a smart enum. Each point has a display name, a numeric value, a
 * year offset from diagnosis, and a tolerance in days around that date.
 */
using Ardalis.SmartEnum;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators;

public sealed class EQCorridor : SmartEnum<EQCorridor>
{
    /// <summary>
    /// Zero years and zero days, so this corridor adds no offset.
    /// </summary>
    public static readonly EQCorridor Default = new("unbekannt", 0, 0, 0);
    public static readonly EQCorridor Nach1Jahr = new("nach 1 Jahr", 1, 1, 90);
    public static readonly EQCorridor Nach3Jahren = new("nach 3 Jahren", 2, 3, 90);
    /// <summary>
    /// The 5- and 10-year points allow 180 days either side, where the earlier points allow 90.
    /// </summary>
    public static readonly EQCorridor Nach5Jahren = new("nach 5 Jahren", 3, 5, 180);
    public static readonly EQCorridor Nach10Jahren = new("nach 10 Jahren", 4, 10, 180);

    private EQCorridor(string name, int value, int years, int days) : base(name, value)
    {
        Years = years;
        Days = days;
    }

    public int Years { get; }
    public int Days { get; }
}
