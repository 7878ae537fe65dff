/*
 * Streams a breast XML file under schema validation. Each Patient element goes to
 * DataService.ProcessPatient, and the ImportInfo element is stored as DataService.ImportInfoXml. A
 * three-state loop tracks where the reader is: waiting for the OncoBoxBrust root, inside it
 * looking for Patienten or ImportInfo, or inside Patienten reading patients. Each patient is
 * deserialized from its own subtree, so the whole file is never built as one object graph. A
 * failed deserialization adds a problem at the last seen position, and the loop goes on with the
 * next element.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using OncoBox2.Features._Shared.Models;
using OncoBox2.Features._Shared.Services;
using OncoBoxBrust = OncoBox2.Xml.Brust.OncoBoxBrust;
using OncoBoxBrustImportInfo = OncoBox2.Xml.Brust.OncoBoxBrustImportInfo;
using OncoBoxBrustPatient = OncoBox2.Xml.Brust.OncoBoxBrustPatient;

namespace OncoBox2.Features.Brust._Shared.Services.XmlLoading;

public class TdsXmlLoader : BaseXmlLoader
{
	private readonly DataService _dataService;

	public TdsXmlLoader()
	{
		// Loaded data goes into the application's shared DataService and is added to whatever
		// cases it already holds.
		_dataService = MainApp.Instance.DataService;
	}

	protected override void ValidateAndLoadInternal(string xmlFilePath)
	{
		// Schema violations come in through OnXmlValidationError while the reader advances,
		// separately from the deserialization problems recorded below.
		var schema = LoadXmlSchema(typeof(OncoBoxBrustPatient));

		var settings = new XmlReaderSettings();
		settings.Schemas.Add(schema);
		settings.ValidationType = ValidationType.Schema;
		settings.ValidationEventHandler += OnXmlValidationError;

		using var fs = OpenFile(xmlFilePath);
		using var reader = XmlReader.Create(fs, settings);
		XmlSerializer serPatient = new(typeof(OncoBoxBrustPatient), "");
		XmlSerializer serImportInfo = new(typeof(OncoBoxBrustImportInfo), "");

		// --- State ---
		const int LookingForRoot = 0;
		const int LookingForPatienten = 1;
		const int ReadingPatients = 2;
		var state = LookingForRoot;

		// --- XML processing loop (like a state machine over the stream) ---
		while (reader.Read())
		{
			// Keep last known line info for richer errors (validation handler is separate)
			if (reader is IXmlLineInfo li && li.HasLineInfo())
			{
				lineNumber = li.LineNumber;
				linePosition = li.LinePosition;
			}

			// Enter root <OncoBoxBrust>
			if (reader.NodeType == XmlNodeType.Element && state == LookingForRoot &&
			    reader.Name == nameof(OncoBoxBrust))
			{
				state = LookingForPatienten;
				continue;
			}

			// Enter <Patienten> once we’re inside the root
			if (reader.NodeType == XmlNodeType.Element && state == LookingForPatienten &&
			    reader.Name == "Patienten")
			{
				state = ReadingPatients;
				continue;
			}

			// Exit </Patienten> (single root only)
			if (reader.NodeType == XmlNodeType.EndElement && state == ReadingPatients &&
			    reader.Name == "Patienten")
			{
				// After </Patienten>, an ImportInfo element at root level can still be read.
				state = LookingForPatienten;
				continue;
			}

			if (state == LookingForPatienten && //
			    reader.NodeType == XmlNodeType.Element && reader.Name == "ImportInfo")
			{
				// Disposing the subtree reader leaves the main reader on the element's end tag, so
				// the next Read continues after ImportInfo.
				using var importInfoReader = reader.ReadSubtree();
				if (serImportInfo.Deserialize(importInfoReader) is not OncoBoxBrustImportInfo importInfo)
				{
					_problems.Add(new XmlValidationProblem
					{
						LineNumber = lineNumber, //
						LinePosition = linePosition, //
						OriginalError = null, //
						Message = "Failed to read ImportInfo data, please contact RenveRen" //
					});

					continue;
				}

				_dataService.ImportInfoXml = importInfo;
			}

			// Handle each <Patient> element: stream it as a subtree and deserialize
			if (state == ReadingPatients && //
			    reader.NodeType == XmlNodeType.Element && reader.Name == "Patient")
			{
				// ReadSubtree gives a reader positioned at <Patient> .. </Patient> (bounded slice)
				using var patientReader = reader.ReadSubtree();
				// A patient that fails to deserialize is skipped, and the patients after it still
				// load.
				if (serPatient.Deserialize(patientReader) is not OncoBoxBrustPatient patient)
				{
					_problems.Add(new XmlValidationProblem
					{
						LineNumber = lineNumber, //
						LinePosition = linePosition, //
						OriginalError = null, //
						Message = "Failed to read patient data, please contact RenveRen" //
					});

					continue;
				}

				// Each patient becomes case overviews right away, so Cases follows file order.
				_dataService.ProcessPatient(patient);
			}

			// Ignore other elements (MdsVersion, StudienTeilnahme, etc.)
		}
	}
}
