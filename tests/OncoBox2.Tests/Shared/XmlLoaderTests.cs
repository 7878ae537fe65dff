/*
 * Drives BaseXmlLoader's error handling with a minimal loader that opens a file, attaches an
 * embedded schema chosen by type and reads to the end. Three failures must each become exactly one
 * ValidationProblem instead of an exception: a missing file, a type whose assembly lacks the
 * schema resource, and a malformed document.
 */
using System.Xml;
using OncoBox2.Features._Shared.Services;
using Xunit;

namespace OncoBox2.Tests.Shared;

public class XmlLoaderTests
{
	/// <summary>Reads a file the way the organ loaders do: schema first, then the elements.</summary>
	private sealed class PlainLoader(Type schemaType) : BaseXmlLoader
	{
		protected override void ValidateAndLoadInternal(string xmlFilePath)
		{
			// OpenFile and LoadXmlSchema come from the base class, and their failures surface as
			// problems.
			using var stream = OpenFile(xmlFilePath);
			var settings = new XmlReaderSettings();
			settings.Schemas.Add(LoadXmlSchema(schemaType));
			using var reader = XmlReader.Create(stream, settings);
			// Reading to the end is what raises the parse errors.
			while (reader.Read())
			{
			}
		}
	}

	[Fact]
	public void ErrorPathsBecomeProblems()
	{
		var missingFile = new PlainLoader(typeof(XmlLoaderTests));
		Assert.False(missingFile.ValidateAndLoadFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")));
		Assert.StartsWith("Cannot open file", missingFile.ValidationProblems.Single().Message);

		var file = Path.GetTempFileName();
		// The unclosed b element makes the document malformed where the a element closes on its
		// third line.
		File.WriteAllText(file, "<a>\n<b>\n</a>");
		var noSchema = new PlainLoader(typeof(string));
		Assert.False(noSchema.ValidateAndLoadFile(file));
		// The schema resource name is built from the type's namespace, so typeof(string) asks for
		// System.schema.xsd, which is not embedded.
		Assert.Contains("Missing embedded schema file 'System.schema.xsd'", noSchema.ValidationProblems.Single().Message);

		var malformed = new PlainLoader(typeof(XmlLoaderTests));
		Assert.False(malformed.ValidateAndLoadFile(file));
		Assert.Equal(3, malformed.ValidationProblems.Single().LineNumber);
		File.Delete(file);
	}
}
