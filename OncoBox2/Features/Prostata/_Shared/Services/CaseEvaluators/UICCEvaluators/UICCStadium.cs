/*
 * UICC stages 0 to IV valued by their stage number, plus Unknown at -1.
 */
using Ardalis.SmartEnum;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.UICCEvaluators;
public class UICCStadium : SmartEnum<UICCStadium, int>
{
    public static readonly UICCStadium Unknown = new(-1, "nicht zuzuordnen");

    public static readonly UICCStadium _0 = new(0, "0");
    public static readonly UICCStadium I = new(1, nameof(I));
    public static readonly UICCStadium II = new(2, nameof(II));
    public static readonly UICCStadium III = new(3, nameof(III));
    public static readonly UICCStadium IV = new(4, nameof(IV));

    /// <summary>
    /// Takes the value first, but the base constructor expects the name first, so the arguments are
    /// swapped on the way.
    /// </summary>
    public UICCStadium(int id, string name)
        : base(name, id)
    {
    }
}
