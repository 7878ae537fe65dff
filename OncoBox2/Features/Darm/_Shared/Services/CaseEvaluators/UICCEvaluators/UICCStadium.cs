/*
 * Defines the UICC stages as a SmartEnum with an integer value and a display name, from Unknown
 * (-1) through IVC (15).
 */
using Ardalis.SmartEnum;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;

public class UICCStadium : SmartEnum<UICCStadium, int>
{
	/// <summary>
	/// Takes the id before the name and passes them to the base constructor in name, value order.
	/// </summary>
	public   UICCStadium(int id, string name) : base(name, id) { }

	/// <summary>
	/// Its name is a single space, so a blank appears wherever the unknown stage's name is shown.
	/// </summary>
	public static readonly UICCStadium Unknown = new(-1, " ");
	public static readonly UICCStadium _0      = new(0, "0");
	public static readonly UICCStadium I       = new(1, "I");
	/// <summary>
	/// Neither UICC evaluator returns IA or IB; UICCUtil.IsUiccI still counts them as stage I.
	/// </summary>
	public static readonly UICCStadium IA      = new(2, "IA");
	public static readonly UICCStadium IB      = new(3, "IB");
	public static readonly UICCStadium II      = new(4, "II");
	public static readonly UICCStadium IIA     = new(5, "IIA");
	public static readonly UICCStadium IIB     = new(6, "IIB");
	public static readonly UICCStadium IIC     = new(7, "IIC");
	public static readonly UICCStadium III     = new(8, "III");
	public static readonly UICCStadium IIIA    = new(9, "IIIA");
	public static readonly UICCStadium IIIB    = new(10, "IIIB");
	public static readonly UICCStadium IIIC    = new(11, "IIIC");
	public static readonly UICCStadium IV      = new(12, "IV");
	public static readonly UICCStadium IVA     = new(13, "IVA");
	public static readonly UICCStadium IVB     = new(14, "IVB");
	public static readonly UICCStadium IVC     = new(15, "IVC");
}
