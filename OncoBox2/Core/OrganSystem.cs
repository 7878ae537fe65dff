/*
 * Lists organ systems as smart enum values with an id, a name and a short name. CenterInfo hashes
 * the organ's value for centers whose Id is empty.
 */
using Ardalis.SmartEnum;

namespace OncoBox2.Core;

public class OrganSystem(int id, string name, string shortName) : SmartEnum<OrganSystem, int>(name, id)
{
	public string ShortName { get; } = shortName;

	/// <summary>
	/// None, with id 0, is the organ CenterInfo starts with.
	/// </summary>
	public static readonly OrganSystem None = new OrganSystem(0, "None", "_n");
	public static readonly OrganSystem Lunge = new OrganSystem(1, "Lunge", "lz");
	public static readonly OrganSystem Brust = new OrganSystem(2, "Brust", "bz");
	public static readonly OrganSystem Darm = new OrganSystem(3, "Darm", "dz");
	public static readonly OrganSystem Prostata = new OrganSystem(4, "Prostata", "pz");
}
