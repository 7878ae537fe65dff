/*
 * Follow-up corridors, one per horizon. Years is added to the diagnosis date to give the follow-up
 * point. CategoryPT_L accepts follow-ups from Days before to Days after that point, so Nach1Jahr
 * spans one year plus or minus 90 days, and Default collapses to the diagnosis date itself. The
 * second constructor number is the enum value, not the years.
 */
using Ardalis.SmartEnum;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators;

/// <summary>
/// Follow-up windows: Years is the follow-up point, Days the tolerance after it.
/// </summary>
public sealed class EQCorridor : SmartEnum<EQCorridor>
{
    public static readonly EQCorridor Default = new EQCorridor("unbekannt", 0, 0, 0);
    public static readonly EQCorridor Nach1Jahr = new EQCorridor("nach 1 Jahr", 1, 1, 90);
    public static readonly EQCorridor Nach3Jahren = new EQCorridor("nach 3 Jahren", 2, 3, 90);
    public static readonly EQCorridor Nach5Jahren = new EQCorridor("nach 5 Jahren", 3, 5, 180);

    public int Years { get; }
    public int Days { get; }

    private EQCorridor(string name, int value, int years, int days) : base(name, value)
    {
        this.Years = years;
        this.Days = days;
    }
}
