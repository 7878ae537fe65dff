/*
 * Lists the known modules as smart enum values, each with an integer id and a display name.
 */
using Ardalis.SmartEnum;

namespace OncoBox2.Core;

public class ModuleInfo : SmartEnum<ModuleInfo, int>
{
	public ModuleInfo(int id, string name) : base(name, id)
	{
	}

	/// <summary>
	/// None uses -1, which keeps it apart from the real modules, since they start at 0.
	/// </summary>
	public static readonly ModuleInfo None = new ModuleInfo(-1, "None");
	public static readonly ModuleInfo ALVARELZert = new ModuleInfo(0, "ALVAREL-Zert");
	public static readonly ModuleInfo DigiNet = new ModuleInfo(1, "DigiNet");
	public static readonly ModuleInfo EDIUM = new ModuleInfo(2, "EDIUM");
	public static readonly ModuleInfo PCO = new ModuleInfo(3, "PCO");
}
