namespace OncoBox2.Features.Prostata._Shared.Services.XmlLoading;

/// <summary>
/// Where TdsXmlLoader stands in the file: before the root, in the root, or in Patienten.
/// </summary>
public enum XmlParseState
{
	ExpectRoot,
	InRoot,
	InPatients,
}
