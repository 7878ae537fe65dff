/*
 * Reads a prostate TDS XML file with schema validation and streams it one element at a time
 * instead of deserializing the whole document. A small state machine tracks whether the reader is
 * at the root, inside Patienten, or back at root level. ImportInfo is read at root level and each
 * Patient inside Patienten, each through its own serializer. The results go straight into the
 * shared DataService.
 */
using OncoBox2.Features._Shared.Models;
using OncoBox2.Features._Shared.Services;
using OncoBox2.Xml.Prostata;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace OncoBox2.Features.Prostata._Shared.Services.XmlLoading;

public class TdsXmlLoader : BaseXmlLoader
{
	private readonly DataService _dataService;

	/// <summary>
	/// Takes the singleton's DataService, so loaded patients land in the lists the rest of the
	/// module reads.
	/// </summary>
	public TdsXmlLoader()
	{
		_dataService = MainApp.Instance.DataService;
	}

	protected override void ValidateAndLoadInternal(string xmlFilePath)
	{
		var schemaSet = LoadXmlSchema(typeof(OncoBoxProstataPatient));

		var settings = new XmlReaderSettings();
		settings.Schemas.Add(schemaSet);
		settings.ValidationType = ValidationType.Schema;
		// With a handler attached, schema errors are reported through it instead of thrown, and
		// reading goes on.
		settings.ValidationEventHandler += OnXmlValidationError;

		using var fileStream = OpenFile(xmlFilePath);
		using var validatingReader = XmlReader.Create(fileStream, settings);
		var serializerPatient = new XmlSerializer(typeof(OncoBoxProstataPatient), "");
		var serializerImportInfo = new XmlSerializer(typeof(OncoBoxProstataImportInfo), "");

		var parseState = XmlParseState.ExpectRoot;
		while (validatingReader.Read())
		{
			// The last position is kept so that a failed deserialization can be reported where it
			// happened.
			if (validatingReader is IXmlLineInfo lineInfo && lineInfo.HasLineInfo())
			{
				lineNumber = lineInfo.LineNumber;
				linePosition = lineInfo.LinePosition;
			}

			if (validatingReader.NodeType == XmlNodeType.Element)
			{
				if (parseState == XmlParseState.ExpectRoot && validatingReader.Name == "OncoBoxProstata")
				{
					parseState = XmlParseState.InRoot;
					continue;
				}
				if (parseState == XmlParseState.InRoot && validatingReader.Name == "Patienten")
				{
					parseState = XmlParseState.InPatients;
					continue;
				}
			}
            if (validatingReader.NodeType == XmlNodeType.EndElement && parseState == XmlParseState.InPatients && validatingReader.Name == "Patienten")
            {
	            parseState = XmlParseState.InRoot;
	            continue;
            }

			if (parseState == XmlParseState.InRoot && validatingReader.NodeType == XmlNodeType.Element && validatingReader.Name == "ImportInfo")
			{
				// Disposing the subtree reader leaves the outer reader on the element's end tag,
				// so the next Read continues after this element.
				using var readerImportInfo = validatingReader.ReadSubtree();
				if (serializerImportInfo.Deserialize(readerImportInfo) is not OncoBoxProstataImportInfo importInfo)
				{
					_problems.Add(new XmlValidationProblem
					{
						LineNumber = lineNumber,
						LinePosition = linePosition,
						OriginalError = null,
						Message = $"Failed to read ImportInfo data, please contact RenveRen",
					});
					// A failed read is recorded as a problem and skipped, so the rest of the file
					// still loads.
					continue;
				}

				_dataService.ImportInfoXml = importInfo;
			}

			if (parseState == XmlParseState.InPatients && validatingReader.NodeType == XmlNodeType.Element && validatingReader.Name == "Patient")
			{
				using var reader = validatingReader.ReadSubtree();
				if (serializerPatient.Deserialize(reader) is not OncoBoxProstataPatient tdsPatient)
				{
					_problems.Add(new XmlValidationProblem
					{
						LineNumber = lineNumber,
						LinePosition = linePosition,
						OriginalError = null,
						Message = $"Failed to read patient data, please contact RenveRen",
					});
					continue;
				}

				_dataService.ProcessPatient(tdsPatient);
			}
		}
	}
}
