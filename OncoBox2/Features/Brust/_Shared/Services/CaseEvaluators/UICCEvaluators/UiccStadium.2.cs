/*
 * Defines the fixed set of stage values, each with an integer id rising from 0 to IV and a display
 * name, plus Unknown with id -1.
 */
namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators;

using Ardalis.SmartEnum;

public class UICCStadium : SmartEnum<UICCStadium, int>
{
    /// <summary>
    /// Takes the id first but passes the name first to the SmartEnum base, which expects name then
    /// value.
    /// </summary>
    public UICCStadium(int id, string name) : base(name, id)
    {
    }
    
    public static readonly UICCStadium Unknown = new(-1, " ");
    public static readonly UICCStadium _0 = new(0, "0");
    public static readonly UICCStadium IA = new(1, "IA");
    public static readonly UICCStadium IB = new(2, "IB");
    public static readonly UICCStadium IIA = new(3, "IIA");
    public static readonly UICCStadium IIB = new(4, "IIB");
    public static readonly UICCStadium IIIA = new(5, "IIIA");
    public static readonly UICCStadium IIIB = new(6, "IIIB");
    public static readonly UICCStadium IIIC = new(7, "IIIC");
    public static readonly UICCStadium IV = new(8, "IV");
}
