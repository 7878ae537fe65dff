/*
 * Defines a closed set of EQ horizons as an Ardalis SmartEnum. Each pairs a display name and value
 * with a year count and a day count, from Default at 0 years and 0 days up to 10 years.
 */
using Ardalis.SmartEnum;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators;

public sealed class EQCorridor : SmartEnum<EQCorridor>
{
    public static readonly EQCorridor Default = new EQCorridor("unbekannt", 0, 0, 0);
    public static readonly EQCorridor Nach1Jahr = new EQCorridor("nach 1 Jahr", 1, 1, 90);
    public static readonly EQCorridor Nach3Jahren = new EQCorridor("nach 3 Jahren", 2, 3, 90);
    public static readonly EQCorridor Nach5Jahren = new EQCorridor("nach 5 Jahren", 3, 5, 180);
    public static readonly EQCorridor Nach10Jahren = new EQCorridor("nach 10 Jahren", 4, 10, 180);

    public int Years { get; }
    public int Days { get; }

    /// <summary>
    /// The constructor is private, so these five static instances are the only values.
    /// </summary>
    private EQCorridor(string name, int value, int years, int days) : base(name, value)
    {
        this.Years = years;
        this.Days = days;
    }
}
